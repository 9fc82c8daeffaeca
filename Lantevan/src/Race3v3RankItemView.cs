/*
 * A row in a 3v3 race ranking list that shows a rank badge or number, club icon and name, score,
 * player name, an avatar and a flag. Awake records touch-down and touch-up on the touch area in
 * _isDown, clears the highlight, and reads the avatar and flag properties, which builds both
 * children from their prefabs before placing them. After that, callers only use the setters, which
 * pass each value straight to its sprite, text or award view.
 */
using UnityEngine;
using System;
public class Race3v3RankItemView : MonoBehaviour
{
	[SerializeField] private Sprite _rankNumberBg;
	[SerializeField] private NativeTextSprite _rankNumberText;
	[SerializeField] private Sprite _clubIcon;
	[SerializeField] private NativeTextSprite _clubName;
	[SerializeField] private AwardView _scoreBar;
    [SerializeField] private TextureRegion[] _clubNumberBgTexture = new TextureRegion[3];
	[SerializeField] private TouchableObject _touchPlace;
	private bool _isDown = false;
	[SerializeField] private Sprite9 _highLight;

	[SerializeField] private GameObject PrefabAvatarView;
	private AvatarView _avatar = null;

	[SerializeField] private GameObject PrefabFlagView;
	private FlagView _flagView = null;

	[SerializeField] private NativeTextSprite _playerName;

	private void Awake()
	{
		this.isSelected = false;
		_touchPlace.SetDownEvent (delegate {
			this._isDown = true;
		});
		_touchPlace.SetUpEvent (delegate {
			this._isDown = false;
		});
		// Reading playerAvatar here creates the avatar on first access, so this line and the flag
		// lines below always run on fresh children.
		playerAvatar.transform.localScale	= new Vector3 (0.35f, 0.35f, 1.0f);
		playerAvatar.transform.localPosition= new Vector3(-187.9f, -2.0f, -1);

		flagView.transform.localScale		= new Vector3 (0.7f, 0.7f, 1.0f);
		flagView.transform.localPosition	= new Vector3 (-33.5f, 0.0f, -1.0f);
	}

	private void NotifyTouchUp(TouchWrapper w)
	{
		// Release is forwarded only if a press began on this row, so a drag that started elsewhere
		// does not count as a touch-up.
		if (_isDown){
			_touchPlace.NotifyUp(w);
		}
	}

	public int rankNumber{
		set{
			// Ranks 1 to 3 show a badge from _clubNumberBgTexture[value - 1] and hide the number
			// text. For example, 2 uses the second region, while 7 hides the badge and shows "7".
			// A value of zero or less shows "----".
			switch (value){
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
			if (value <= 0){
				_rankNumberText.text = "----";
			}else{
				_rankNumberText.text = value.ToString();
			}
            _rankNumberText.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string clubName{
		set{
			_clubName.SetClipTextWithLimitWidth(value, 100);
		}
	}

    public int playerID { get; set; }

	public TextureRegion clubIcon{
		set{
			_clubIcon.SetImageRegion(value);
		}
	}

	public int playerScore{
		set{
			_scoreBar.awardValue = value;
		}
	}

	public void SetClickEvent(Action delegateOnClick)
	{
		this._touchPlace.SetClickEvent(delegate {
			AudioController.PlayButtonClick();
			if (delegateOnClick != null)
			{
				delegateOnClick();
			}
		});
	}

	public bool isSelected{
		set{
			// If a child named "IsMeBG" exists, the highlight stays off whatever value is given.
			if (this.transform.Find("IsMeBG") != null){
				_highLight.gameObject.SetActive(false);
				return;
			}
			_highLight.gameObject.SetActive(value);
		}
	}

	public AvatarView playerAvatar
	{
		get
		{
			if (_avatar == null)
			{
				// The avatar is created once and parented to this row, so it moves with the row.
				_avatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_avatar.transform.parent = this.transform;
				_avatar.clip = true;
				_avatar.hasFrame = true;
			}
			return _avatar;
		}
	}

	public FlagView flagView
	{
		get
		{
			if (_flagView == null)
			{
				_flagView = (Instantiate(PrefabFlagView) as GameObject).GetComponent<FlagView>();
				_flagView.transform.parent = this.transform;
				_flagView.clip = true;
			}
			return _flagView;
		}
	}

	public string playerName
	{
		set
		{
			_playerName.SetClipTextWithLimitWidth(value, 100);
		}
	}
}
