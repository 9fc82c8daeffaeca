/*
 * One row of the club chat list. It has a background, a user name, message text and a time stamp,
 * plus avatar, glory and translate views that Awake creates under centerTrans. Setting Message
 * resizes the background to the text height and repositions the children. size reports the row as
 * 560 wide and as tall as the background, which the list uses for layout. The avatar records
 * whether a touch began on it, so NotifyTouchUp, sent when the list starts scrolling, can release
 * that touch.
 */
using UnityEngine;
using System;

public class ClubChatMessageItemView : UIContainerItem {

    [SerializeField]
	private TextureRegion textureRegionBlueBg;
	[SerializeField]
	private TextureRegion textureRegionGreyBg;
	[SerializeField]
	private Sprite bgSprite;
	[SerializeField]
	private NativeTextSprite userName;
	[SerializeField]
	private NativeTextSprite messageSprite;
	[SerializeField]
	private TimeStampView timeStamp;
	[SerializeField]
	private Transform userInfoTrans;
	[SerializeField]
	private Transform centerTrans;

	[SerializeField]
	private GameObject avatarViewPrefab;

	public GameObject gloryViewPrefab;
	private GloryView _gloryView;

	[SerializeField]
	private GameObject translateBtnPrefab;
	private TranslateBtnView _translateBtnView;
	
	private AvatarView avatarView;
	public AvatarView Avatar
	{
		get
		{
			return avatarView;
		}
	}

	/// <summary>
	/// Prefab children are placed at fixed local offsets. The translate button starts hidden.
	/// </summary>
	void Awake()
	{
		_gloryView = (Instantiate(gloryViewPrefab) as GameObject).GetComponent<GloryView>();
        _gloryView.transform.parent = centerTrans;
        _gloryView.transform.localPosition = new Vector3(-188f, -8.5f, -1);
        _gloryView.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        
        avatarView = (Instantiate(avatarViewPrefab) as GameObject).GetComponent<AvatarView>();
        avatarView.transform.parent = centerTrans;
		avatarView.transform.localScale = new Vector3(0.38f, 0.38f, 1);
		avatarView.transform.localPosition = new Vector3(-230f, -8.5f, -1f);
		avatarView.hasFrame = true;
		avatarView.clip = true;
		// The added TouchableObject lets touch-down and touch-up on the avatar toggle
		// scrollByList.
		avatarView.gameObject.AddComponent<TouchableObject>();
		avatarView.touchableObject.SetDownEvent(delegate()
		{
			scrollByList = true;
		});
		avatarView.touchableObject.SetUpEvent(delegate()
		{
			scrollByList = false;
		});

		_translateBtnView = (Instantiate(translateBtnPrefab) as GameObject).GetComponent<TranslateBtnView>();
		_translateBtnView.transform.parent = centerTrans;
		_translateBtnView.transform.localPosition = new Vector3(235, -38.5f, -1);
		_translateBtnView.transform.localScale = new Vector3(1, 1, 1);

		translateBtn.Hide();
	}

	/// <summary>
	/// True between touch-down and touch-up on the avatar.
	/// </summary>
	bool scrollByList = false;

	public void NotifyTouchUp(TouchWrapper wrapper)
	{
		if(scrollByList)
		{
			avatarView.touchableObject.NotifyUp(wrapper);
		}
	}

	public TranslateBtnView translateBtn
	{
		get
		{
			return _translateBtnView;
		}
	}

	long _id;
	public long ID
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	/// <summary>
	/// Chooses the blue or grey background region; the panel alternates it for each new row.
	/// </summary>
	public bool Roller
	{
		set
		{
			if (value)
			{
				bgSprite.sprite.SetImageRegion(textureRegionBlueBg);
				messageSprite.textMesh.Color = new Color(0.74509805f, 0.7764706f, 0.79607844f);
			}
			else
			{
				bgSprite.sprite.SetImageRegion(textureRegionGreyBg);
				messageSprite.textMesh.Color = new Color(0.74509805f, 0.7764706f, 0.79607844f);
			}
		}
	}

	public GloryView gloryView
	{
		get
		{
			return _gloryView;
		}
	}
	
	/// <summary>
	/// The name is limited to width 150, and userInfoTrans is placed 15 units past its end. For
	/// example, a name at x -200 that is 120 wide puts it at -65.
	/// </summary>
	public string UserName
	{
		set
		{
			userName.SetTextWithLimitWidth(value, 150);
			float messageX = userName.transform.localPosition.x + userName.textMesh.LocalSize.x + 15;
			userInfoTrans.localPosition = new Vector3(messageX,
			                                  userInfoTrans.localPosition.y,
			                                  userInfoTrans.localPosition.z);
		}
	}

	string _messageString;
	/// <summary>
	/// Text wraps at width 425. The background's y scale stays 0.79 up to a text height of 80 and
	/// grows beyond that; a height of 120 gives 0.79 × 141 / 101 ≈ 1.10. The centre and the text
	/// are then placed from half the new height.
	/// </summary>
	public string Message
	{
		get
		{
			return _messageString;
		}
		set
		{
			_messageString = value;
			messageSprite.text = value;
			messageSprite.SetTextWithLimitWidth(value, 425);
			float up = 0.79f;
			if (messageSprite.textMesh.LocalSize.y > 80)
			{
				up = 0.79f * (101 + (messageSprite.textMesh.LocalSize.y - 80))/101f;
			}
			bgSprite.transform.localScale = new Vector3(1f, up, 1f);

			float height = bgSprite.rectangle.LossyBounds.height;
			centerTrans.transform.localPosition = new Vector3(0, height/2 - 20, -1);
			messageSprite.transform.localPosition = new Vector3(-145, height/2 - 10, -1);
		}
	}

	public DateTime Time
	{
		set
		{
			timeStamp.localTime = value;
		}
	}

	/// <summary>
	/// Reads the current background bounds, so the height follows the last Message that was set.
	/// </summary>
	public override Vector2 size
	{
		get
		{
			return new Vector2(560,bgSprite.rectangle.LossyBounds.height);
		}
	}

}
