/*
 * Shows a user or NPC avatar: the picture comes from the sibling AvatarLoader, with an optional
 * VIP frame, an online/offline indicator and a level label layered on top. Awake builds the frame
 * when hasFrame is set and hides the indicators; callers then drive the view through setters. The
 * avatar ID, user ID and URL are held by the loader, and this view passes them through.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(AvatarLoader))]
public class AvatarView : BaseMonoBehaviour
{
	public GameObject PrefabAvatarFrame;
	/// <summary>
	/// Stays null when hasFrame is false, so every use of the frame checks for null.
	/// </summary>
	private AvatarFrameView _frameView;
	public bool hasFrame = true;
	
	[SerializeField]
	private GameObject _onlineBar;
	
	[SerializeField]
	private Sprite _onlineIcon;
	
	[SerializeField]
	private Sprite _offlineIcon;
	
	[SerializeField]
	private GameObject _levelBar;
	
	[SerializeField]
	private NativeTextSprite _level;
	
	private bool _isClip = false;
	
	/// <summary>
	/// Looked up on every access rather than cached.
	/// </summary>
	AvatarLoader loader { get { return GetComponent<AvatarLoader>(); } }
	
	void Awake()
	{
		if(hasFrame)
		{
			_frameView = (Instantiate(PrefabAvatarFrame) as GameObject).GetComponent<AvatarFrameView>();
			_frameView.transform.parent = transform;
			_frameView.transform.localScale = new Vector3(1, 1, 1);
			// Set after parenting so the setter can place the frame at its level-0 position.
			vipLevel = 0;
		}
		showOnlineBar = false;
		isOnline = false;
		showLevelBar = false;
	}
	
	public bool isGray
	{
		set
		{
			loader.isGray = value;
		}
	}
	
	public bool clip
	{
		get { return _isClip; }
		set
		{
			// Switches the frame, the loader and every child that answers ChangeShaderTo to the
			// Z-greater shader, and the level text to the matching material; false restores the
			// GUI variants.
			if(value)
			{
				if(_frameView != null)
					_frameView.isClip = true;
				loader.clip = true;
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
				_level.ChangeMaterialTo("AdobeHeitiStd-Regular_ZGreater");
			}
			else
			{
				if(_frameView != null)
					_frameView.isClip = false;
				loader.clip = false;
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				_level.ChangeMaterialTo("AdobeHeitiStd-Regular_GUI");
			}
			_isClip = value;
		}
	}
	
	public void SetAvatarID(int avatarID,int userID, string avatarURL, bool isNPC = false)
	{
		// For non-NPCs, any ID from 0 to 254 becomes 101, so 37 becomes 101 while 300 or -1 pass
		// through unchanged; NPC IDs are never rewritten.
		if(!isNPC && (avatarID >= 0 && avatarID < 255))
		{
			avatarID = 101;
		}
		
		loader.SetAvatarID(avatarID,userID,avatarURL);
	}
	
	int _vipLevel;
	public int vipLevel
	{
		get
		{
			return _vipLevel;
		}
		set
		{
			_vipLevel = value;
			if(_frameView != null)
			{
				_frameView.vipLevel = value;
				// Level 0 keeps the frame centred; any other value, negatives included, raises it
				// 6 units.
				if(value == 0)
				{
					_frameView.transform.localPosition = new Vector3(0, 0, -1);
				}
				else
				{
					_frameView.transform.localPosition = new Vector3(0, 6, -1);
				}
			}
		}
	}
	
	public void ShowLoadingCircle()
	{
		loader.loadingCircle.Show();	
	}
	
	public void HideLoadingCircle()
	{
		loader.loadingCircle.Hide();
	}
	
	public void SetAvatarID(int avatarID)
	{
		// Takes the user ID and URL from UserProfile, so the avatar is loaded with the local
		// profile's details.
		SetAvatarID(avatarID,UserProfile.userId,UserProfile.avatarURL);
	}
	
	public void SetToNull()
	{
		loader.SetToNull();
	}
	
	public int avatarID
	{
		get { return loader.avatarID; }
	}
	
	public int userID
	{
		get { return loader.userID; }
	}
	
	public string avatarURL
	{
		get {return loader.avatarURL; }
	}
	
	public bool showOnlineBar
	{
		set
		{
			_onlineBar.SetActive(value);
		}
	}
	
	public bool isOnline
	{
		set
		{
			// Exactly one of the two icons is active at a time.
			_onlineIcon.gameObject.SetActive(value);
			_offlineIcon.gameObject.SetActive(!value);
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
	
	public bool showLevelBar
	{
		set { _levelBar.SetActive(value); }
	}
	
	public int level
	{
		set { _level.text = value.ToString(); }
	}
}
