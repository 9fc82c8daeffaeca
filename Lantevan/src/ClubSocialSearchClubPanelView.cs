/*
 * Shows a club search popup with the player's own club id, an input box that filters what is typed
 * and cuts it to the club id length, and a search button. Tapping the surrounding mask closes the
 * popup.
 */
using System;
using UnityEngine;

public class ClubSocialSearchClubPanelView : MonoBehaviour 
{
    [SerializeField]
    private NativeTextSprite _myClubID;

    [SerializeField]
    private UITextInput _inputBox;

    [SerializeField]
    private CommonButtonWithMask _searchBtn;

    [SerializeField]
    private TouchableObject _mask;

	// Use this for initialization
	void Awake () 
    {
        _mask.SetDownEvent(delegate()
        {
            return true;
        });

        _mask.SetClickEvent(delegate()
        {
            Hide();
        });

        // Each text change passes through OnTextFilter, and its return value becomes the input's
        // content.
        _inputBox.delegateOnTextFilte += OnTextFilter;
	}

    void OnDestroy()
    {
        _inputBox.delegateOnTextFilte -= OnTextFilter;
    }

    public string myClubID 
    {
        set 
        {
            _myClubID.text = value;
        }
    }

    public void SetSearchEvent(Action action)
    {
        _searchBtn.touchableObject.SetClickEvent(delegate()
        {
            if (action != null)
            {
                action.Invoke();
            }
        });
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Cuts the filtered text to GameConstant.ClubIDLength. For example, with a limit of 8, ten
    /// remaining characters are reduced to the first eight.
    /// </summary>
    private string OnTextFilter(string text)
    {
        string filteText = StringFilterUtil.FilterString(text);

        if (filteText.Length > GameConstant.ClubIDLength)
        {
            filteText = filteText.Substring(0, GameConstant.ClubIDLength);
        }


        return filteText;
    }

    public string inputedClubID
    {
        get
        {
            return _inputBox.text;
        }
    }
}
