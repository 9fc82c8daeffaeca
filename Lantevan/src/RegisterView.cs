/*
 * Holds the account, password and nickname inputs and a register button; Update calls
 * SceneController.Back whenever the Escape key is released.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class RegisterView : MonoBehaviour
{
	[SerializeField]
	UITextInput account;
	[SerializeField]
	UITextInput password;
	[SerializeField]
	UITextInput nickname;

	[SerializeField]
	Sprite btnRegister;

	void Awake()
	{
        btnRegister.touchableObject.SetClickEvent(delegate()
        {
    
        });
	}

    void OnSuccess()
    {

    }

    void OnFailed(int reason)
    {

    }

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SceneController.Back();
		}
	}
}
