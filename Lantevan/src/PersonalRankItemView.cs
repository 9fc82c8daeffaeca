/*
 * A single row of the rank list. Its setters push rank, club, points, name and avatar values into
 * sprites, text fields and a point bar. The avatar and flag views are created from prefabs on
 * first access and parented to the row, and Awake triggers that creation and places them. Touch
 * down and up events keep a pressed flag that decides whether a touch-up is passed to the touch
 * area.
 */
using UnityEngine;
using AwardType=Lantevan.JallaBex.Protocol.Common.AwardType;

public class PersonalRankItemView : MonoBehaviour
{
	// rank number
	[SerializeField] private Sprite _rankNumberBg;

	[SerializeField] private NativeTextSprite _rankNumberText;

	/// <summary>
	/// Ranks 1 to 3 show a background region taken from _clubNumberBgTexture[value - 1], so rank 2
	/// uses index 1. Other ranks show the text. The text is set for every rank, and a rank of 0 or
	/// less reads "----".
	/// </summary>
	public int rankNumber
	{
		set
		{
			switch(value)
			{
			case 1:
			case 2:
			case 3:
				_rankNumberBg.SetImageRegion(_clubNumberBgTexture[value - 1]);
				_rankNumberBg.gameObject.SetActive(true);
				_rankNumberText.gameObject.SetActive(false);
				break;
			default:
				_rankNumberBg.gameObject.SetActive(false);
				_rankNumberText.gameObject.SetActive(true);
				break;
			}
			if(value <= 0)
			{
				_rankNumberText.text = "----";
			}
			else
			{
				_rankNumberText.text = value.ToString();
			}
			_rankNumberText.GetComponent<TextScaleFit>().Fit();
		}
	}

	/// <summary>
	/// Holds the three regions for ranks 1 to 3, in rank order.
	/// </summary>
	[SerializeField] private TextureRegion[] _clubNumberBgTexture = new TextureRegion[3];

	// club icon and name 
	[SerializeField] private Sprite _clubIcon;

	[SerializeField] private NativeTextSprite _clubName;

	public string clubName
	{
		set
		{
			// Text wider than 100 units is clipped.
			_clubName.SetClipTextWithLimitWidth(value, 100f);
		}
	}

	public int playerID{ get; set;}
	
	public TextureRegion clubIcon{ set{ _clubIcon.SetImageRegion(value); } }

	// point 
	[SerializeField] private AwardView _pointBar;

	public int playerPoint 
	{
		set
		{
			_pointBar.awardType = AwardType.Point;
			_pointBar.awardValue = value;
		}
	}

	// avatar
	[SerializeField] private GameObject PrefabAvatarView;
	private AvatarView _avatar;
	/// <summary>
	/// Created on first access with clipping and a frame turned on. PersonalRankDailyControl turns
	/// clipping off for the self row.
	/// </summary>
	public AvatarView playerAvatar
	{
		get{
			if(_avatar == null)
			{
				_avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent = transform;
				_avatar.clip = true;
				_avatar.hasFrame = true;
			}
			return _avatar;
		}
	}
	
	// flag 
	[SerializeField] private GameObject PrefabFlagView;
	private FlagView _flagView;
	
	public FlagView flagView
	{
		get{
			if(_flagView == null)
			{
				_flagView = (Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
				_flagView.transform.parent = transform;
				_flagView.clip = true;
			}
			return _flagView;
		}
	}

	// player name 
	[SerializeField] private NativeTextSprite _playerName;

	public string playerName
	{
		set
		{
			_playerName.SetClipTextWithLimitWidth(value, 100f);
		}
	}

	public void SetClickEvent(System.Action delegateOnClick)
	{
		_touchPlace.SetClickEvent(() =>{
			AudioController.PlayButtonClick();
			if(delegateOnClick != null)
			{
				delegateOnClick();
			}
		});
	}

	// touch obj
	[SerializeField] private TouchableObject _touchPlace;
	/// <summary>
	/// Set on touch down and cleared on touch up. NotifyTouchUp reads it.
	/// </summary>
	private bool _isDown;
	[SerializeField] private Sprite9 _highLight;

	private void Awake()
	{
		isSelected = false;
		_touchPlace.SetDownEvent(()=>{
			_isDown = true;
		});
		_touchPlace.SetUpEvent(()=>{
			_isDown = false;
		});

		// Reading playerAvatar and flagView here creates both views, so they exist before any
		// setter uses them.
		playerAvatar.transform.localScale = new Vector3(0.35f, 0.35f, 1);
		playerAvatar.transform.localPosition = new Vector3(-187.9f, -2f, -1);

		flagView.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		flagView.transform.localPosition = new Vector3(-33.5f, 0f, -1);
	}

	
	private void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown)
		{
			_touchPlace.NotifyUp(w);
		}
	}
	
	/// <summary>
	/// A row with a child named "IsMeBG" never shows the highlight. On other rows the highlight
	/// follows the value.
	/// </summary>
	public bool isSelected
	{
		set
		{
			if(transform.Find("IsMeBG") != null)
			{
				_highLight.gameObject.SetActive(false);
			}
			else
			{
				_highLight.gameObject.SetActive(value);
			}
		}
	}
}
