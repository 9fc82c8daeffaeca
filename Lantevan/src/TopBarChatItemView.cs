/*
 * Shows the two most recent chat lines in the top bar, each clipped to a 400-unit width, with each
 * new message pushing the previous newest line up. It also holds a swappable icon and a tip marker
 * that is created on first use. Clicks are gated the same way as the other top-bar items.
 */
using UnityEngine;
using System;

public class TopBarChatItemView : MonoBehaviour
{
    [SerializeField]
    NativeTextSprite _message0;

    [SerializeField]
    NativeTextSprite _message1;

    [SerializeField]
    TouchableObject _touch;

	[SerializeField]
	TextureRegion[] TextureIcons;

	[SerializeField]
	Sprite _icon;

	TipPointView _tip;
    
    private bool _canDoClickEvent = true;

    public bool canDoClickEvent
    {
        get { return _canDoClickEvent; }
        set { _canDoClickEvent = value; }
    }
    

    void Awake()
    {
        // Placeholders fill both lines until real messages arrive; setting hasTip here creates the
        // tip marker at startup.
        message0 = "---- : --------";
        message1 = "---- : --------";
		hasTip = false;
    }

    public void SetOpenEvent(Action action)
    {
        _touch.SetClickEvent(() =>
        {
            if (action != null && canDoClickEvent)
            {
                action();
            }
        });
    }

    public void AddMessage(string messageSenderName, string message)
    {
        // Copies the current second line up before overwriting it; this reads the already clipped
        // text, not the original message.
        message0 = _message1.text;
        message1 = messageSenderName + " : " + message;
    }

    string message0
    {
        set
        {
            _message0.SetClipTextWithLimitWidth(value, 400f);
        }
    }

    string message1
    {
        set
        {
            _message1.SetClipTextWithLimitWidth(value, 400f);
        }
    }
    
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

	public int iconIndex
	{
		// The value must be a valid index into TextureIcons.
		set{ _icon.SetImageRegion(TextureIcons[value]); }
	}
	
	TipPointView tip
	{
		get
		{
			// Built once, then parented, scaled and placed relative to this view; later calls
			// reuse it.
			if(_tip == null)
			{
				_tip = TipPointView.Load();
				_tip.transform.parent = transform;
				_tip.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
				_tip.transform.localPosition = new Vector3(-131.5f, 9f, -2f);
			}
			
			return _tip;
		}
	}
	
	public bool hasTip
	{
		set{ tip.isVisible = value; }
	}
}
