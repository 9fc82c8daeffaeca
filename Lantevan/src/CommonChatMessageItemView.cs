/*
 * Lays out one chat message row: a stretchable Sprite9 background, a left wrapper holding an
 * avatar that is built on first use, and a right wrapper holding a translate button that is also
 * built on first use. Row width comes from SetItemWidth and height from the message setter, which
 * measures the wrapped text. Set the width first, because the name and message wrap limits derive
 * from _width. _isDown tracks the avatar's touch state so NotifyTouchUp can pass a release on to
 * the avatar.
 */
using System;
using UnityEngine;
using XLayouts;

public class CommonChatMessageItemView : UIContainerItem
{
	//background
	[SerializeField]
	private Sprite9 _background;
	
	//wrappers
	[SerializeField]
	private GameObject _leftWrapper;
	[SerializeField]
	private GameObject _rightWrapper;
	
	//data display
	[SerializeField]
	private NativeTextSprite _name;
	[SerializeField]
	private NativeTextSprite _message;

	[SerializeField]
	private GameObject PrefabAvatarView;
	private AvatarView _avatarView;
	
	public GameObject PrefabGloryView;

	[SerializeField]
	private GameObject PrefabTranslateBtn;
	private TranslateBtnView _translateBtn;

	[SerializeField]
	private GameObject _blackBG;

	[SerializeField]
	private Sprite9 _devideLine;

	[SerializeField]
	private TimeStampView timeStamp;

	/// <summary>
	/// Defaults used until SetItemWidth or the message setter runs; SetItemHeight never stores a
	/// height below 80.
	/// </summary>
	private float _width = 540;
	private float _height = 80;
	private bool _isDown;
	
	private void Awake()
	{
		isBlackBG = false;
	}

	/// <summary>
	/// Only the avatar's own touch handlers set _isDown, so when it is true the avatar already
	/// exists.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper w)
	{
		if (_isDown)
			_avatarView.touchableObject.NotifyUp(w);
	}
	
	public TranslateBtnView translateBtn
	{
		get
		{
			if (_translateBtn==null)
			{
				_translateBtn = (Instantiate(PrefabTranslateBtn) as GameObject).GetComponent<TranslateBtnView>();

				_translateBtn.transform.parent = _rightWrapper.transform;
				_translateBtn.transform.localPosition = new Vector3(0, 5, -1);
				_translateBtn.transform.localScale = new Vector3(1, 1, 1);
				translateBtn.Hide();
			}
			return _translateBtn;
		}
	}

	public long messageID
	{ get; set ;}
	
	public bool changeBG 
	{
		set 
		{
			if (value)
			{
			}
		}
	}

	public Color textColor
	{
		set
		{
			_message.textMesh.Color = value;
		}
	}

	public bool isBlackBG 
	{
		set
		{
		}
	}

	/// <summary>
	/// Example with w=540: background x scale is (540-88)/28 ≈ 16.14, background x is 452/2-339 =
	/// -113, and right wrapper x is 540-480 = 60.
	/// </summary>
	public void SetItemWidth(float w)
	{
		_width = w;
		_background.meshWrapper.ScaleFactor = new Vector2((_width - 88)/28.0f, _background.meshWrapper.ScaleFactor.y);
		_background.LocalPosition = new Vector2((_width - 88) / 2 - 339, _background.LocalPosition.y);

		_rightWrapper.transform.localPosition = new Vector3(_width - 427-53, _background.LocalPosition.y, 0);
	}
	
	/// <summary>
	/// Clamps to 80. For example, h=120 gives a background y scale of 1.5, a left wrapper y of 20
	/// and a right wrapper y of -20.
	/// </summary>
	private void SetItemHeight(float h)
	{
		if (h<80)
			h = 80;
		_height = h;
		GetComponent<XItem>().localSize = new Vector2(854, _height);
		_background.meshWrapper.ScaleFactor = new Vector2(_background.meshWrapper.ScaleFactor.x, _height / 80);

		Utils.SetLocalPosition(_leftWrapper, new Vector3(-427, _height / 2 - 40));
		Utils.SetLocalPosition(_rightWrapper, new Vector3(_rightWrapper.transform.localPosition.x, -_height / 2 + 40));
	}
	

	public void SetNameAndClub(string userName, string clubName)
	{
		string fullName;
		
		if (string.IsNullOrEmpty(clubName))
			fullName = userName;
		else
			fullName = userName + "【" + clubName + "】";
		
		// With the default width of 540 the clip limit is (540-255.6)/0.7 ≈ 406.3.
		_name.SetClipTextWithLimitWidth(fullName, (_width - 255.6f)/0.7f);
	}

	public AvatarView avatarView
	{
		get
		{
			if (_avatarView == null)
			{
				_avatarView = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatarView.transform.parent = _leftWrapper.transform;
				_avatarView.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				_avatarView.transform.localPosition = new Vector3(47, -5, -1);
				_avatarView.clip = true;
				_avatarView.hasFrame = true;
				_avatarView.gameObject.AddComponent<TouchableObject>();
				_avatarView.touchableObject.SetDownEvent(()=>{ _isDown = true;});
				_avatarView.touchableObject.SetUpEvent(()=>{ _isDown = false;});
			}
			return _avatarView;
		}
	}

	public DateTime timestamp
	{
		set
		{
			timeStamp.localTime = value;
		}
	}

	public string message
	{
		set 
		{
			_message.text = value;
			_message.SetTextWithLimitWidth(value, (_width - 260)/0.7f);

			// Row height is the wrapped text's scaled height plus 45, which SetItemHeight then
			// raises to at least 80.
			this.SetItemHeight(_message.textMesh.LocalSize.y * _message.transform.localScale.y + 45);
		}
	}

	public override Vector2 size
	{
		get { return new Vector2(854, _height); }
	}
}
