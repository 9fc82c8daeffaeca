/*
 * Builds a list entry with name, level, glory, avatar and flag, plus three pressable buttons.
 * Awake looks up the level text and the home, add and fight buttons by child name. It creates the
 * glory, avatar and flag views from prefabs under itself. It also wires press feedback that
 * enlarges a button and sets a shared pressed flag. Callers attach click actions through the
 * Set...Event methods, feed values through the setters, and route touch releases in through
 * NotifyTouchUp.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class RandomItemView : MonoBehaviour
{
	[SerializeField]
	PlayerNameView playerName;
	
	NativeTextSprite level;
	
	[SerializeField]
	GameObject prefabAvatar;
	AvatarView avatar;
	
	Sprite homeBtn;
	Sprite addBtn;
	Sprite fightBtn;

	/// <summary>
	/// Shared by all three buttons: any press sets it and any release clears it, so it only records
	/// that some button is held.
	/// </summary>
	bool isTouchDown;

	public GameObject PrefabGloryView;
	GloryView gloryView;

	[SerializeField]
	GameObject prefabFlag;
	FlagView flagView;
	
	void Awake()
	{
		// Find returns null when no child has the given name, so a missing Level, HomeBtn, AddBtn
		// or FightBtn child fails here with a null reference.
		level = (NativeTextSprite)transform.Find("Level").GetComponent<NativeTextSprite>();
		homeBtn = transform.Find("HomeBtn").GetComponent<Sprite>();
		addBtn = transform.Find("AddBtn").GetComponent<Sprite>();
		fightBtn = transform.Find("FightBtn").GetComponent<Sprite>();

		var obj = (GameObject)Instantiate(PrefabGloryView);
		gloryView = obj.GetComponent<GloryView>();
		gloryView.transform.parent = this.transform;
		gloryView.transform.localPosition = new Vector3(6f, -3f, -1f);

		homeBtn.touchableObject.SetDownEvent(delegate()
		{
			homeBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			isTouchDown = true;
		});
		
		homeBtn.touchableObject.SetUpEvent(delegate()
		{
			homeBtn.transform.localScale = Vector3.one;
			isTouchDown = false;
		});
		
		addBtn.touchableObject.SetDownEvent(delegate()
		{
			addBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			isTouchDown = true;
		});
		
		addBtn.touchableObject.SetUpEvent(delegate()
		{
			addBtn.transform.localScale = Vector3.one;
			isTouchDown = false;
		});
		
		fightBtn.touchableObject.SetDownEvent(delegate()
		{
			fightBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
			isTouchDown = true;
		});
		
		fightBtn.touchableObject.SetUpEvent(delegate()
		{
			fightBtn.transform.localScale = Vector3.one;
			isTouchDown = false;
		});


		GameObject avatarObj = (GameObject)Instantiate(prefabAvatar);
		avatar = avatarObj.GetComponent<AvatarView>();
		avatar.transform.parent = this.transform;
		avatar.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		avatar.transform.localPosition = new Vector3(-60.5f, 20f, -2.0f);
		avatar.clip = true;
		avatar.gameObject.AddComponent<TouchableObject>();

		GameObject flagGameObject = (GameObject)Instantiate(prefabFlag);
		flagView = flagGameObject.GetComponent<FlagView>();
		flagView.transform.parent = this.transform;
		flagView.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		flagView.transform.localPosition = new Vector3(50f, -3f, -1f);
		flagView.clip = true;
	}

	public void NotifyTouchUp(TouchWrapper touch)
	{
		// Passes the release to every button's touchable object only while some button is held, so
		// a touch that ends elsewhere still reaches the button that was pressed.
		if (isTouchDown)
		{
			homeBtn.touchableObject.NotifyUp(touch);
			addBtn.touchableObject.NotifyUp(touch);
			fightBtn.touchableObject.NotifyUp(touch);
		}
	}
	
	public PlayerNameView PlayerName
	{
		get { return playerName; }
	}

	public int Level
	{
		// For example, a value of 12 shows as LEVEL 12.
		set { level.text = "LEVEL " + value; }
	}

	public AvatarView Avatar
	{
		get { return avatar; }
	}

	public void SetHomeEvent(System.Action eventHandler)
	{
		homeBtn.touchableObject.SetClickEvent(eventHandler);
	}
	
	public void SetAddEvent(System.Action eventHandler)
	{
		addBtn.touchableObject.SetClickEvent(eventHandler);
	}
	
	public void SetFightEvent(System.Action eventHandler)
	{
		fightBtn.touchableObject.SetClickEvent(eventHandler);
	}

	public int RandomItemGlory
	{
		set { gloryView.GloryLevel = value; }
	}

	public FlagView RandomItemFlag
	{
		get { return flagView; }
	}

	public void DestroySelf()
	{
		// Removes the object at once, rather than at the end of the frame as Destroy would.
		DestroyImmediate(base.gameObject);
	}
}
