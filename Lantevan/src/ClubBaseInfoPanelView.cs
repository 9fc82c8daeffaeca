using UnityEngine;
using System;

/// <summary>
/// The club's base info: logo, name, ID, leader, members, rank and its weekly change, bulletin,
/// and the club gift bar with the number of gifts and the time to the next one. The leader gets an
/// edit button.
/// </summary>
public class ClubBaseInfoPanelView : MonoBehaviour
{
	[SerializeField] private ClubLogoView _logo;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private NativeTextSprite _id;
	[SerializeField] private NativeTextSprite _leaderName;
	[SerializeField] private TouchableObject _leaderTouch;
	[SerializeField] private CommonButtonWithMask _leaderEditBtn;
	[SerializeField] private NativeTextSprite _members;
	[SerializeField] private NativeTextSprite _rank;
	[SerializeField] private NativeTextSprite _rankRise;
	[SerializeField] private Sprite _rankRiseArrow;
	[SerializeField] private NativeTextSprite _bulletin;
	[SerializeField] private GameObject _giftBar;
	[SerializeField] private TouchableObject _giftBarTouch;
	[SerializeField] private NativeTextSprite _giftCount;
	[SerializeField] private GameObject _giftAvailableMark;
	[SerializeField] private CommonTimeView _giftTime;
	[SerializeField] private NativeTextSprite _leftTime;
	[SerializeField] private NativeTextSprite _leftNumber;
	[SerializeField] private Sprite _background;

	[SerializeField] private float occupySizeY;

	private int _leaderId;
	private bool _isLeader;

	void Awake()
	{
		_giftTime.SetTimeFormat(_giftTime.TimeFormatFunction1, string.Empty);
		// Tapping the leader's name opens the leader's profile.
		_leaderTouch.SetClickEvent(() =>
		{
			if (_leaderId > 0)
				ProfileViewController.LoadPlayerProfileDialog(_leaderId);
		});
	}

	void OnEnable()
	{
		_giftTime.ReStartTimeCount();
	}

	public string clubName
	{
		set { _name.SetClipTextWithLimitWidth(value, 220); }
	}

	public string clubID
	{
		set { _id.text = "ID: " + value; }
	}

	public int clubLogoID
	{
		set { _logo.clubLogoID = value; }
	}

	public string clubLeaderName
	{
		set { _leaderName.SetClipTextWithLimitWidth(value, 180); }
	}

	public int LeaderId
	{
		set { _leaderId = value; }
	}

	public void setClubMember(int count, int capacity)
	{
		_members.text = count + "/" + capacity;
	}

	/// <summary>
	/// Zero or below means the club has no rank yet.
	/// </summary>
	public int clubRank
	{
		set { _rank.text = value > 0 ? value.ToString() : "--"; }
	}

	/// <summary>
	/// A rise shows a green arrow up, a fall a red arrow down, no change hides both.
	/// </summary>
	public int clubRankRiseCount
	{
		set
		{
			_rankRise.gameObject.SetActive(value != 0);
			_rankRiseArrow.gameObject.SetActive(value != 0);
			_rankRise.text = Mathf.Abs(value).ToString();
			Color color = value > 0 ? new Color(21f / 255f, 236f / 255f, 77f / 255f) : new Color(249f / 255f, 83f / 255f, 83f / 255f);
			_rankRise.textMesh.Color = color;
			_rankRiseArrow.meshWrapper.Color = color;
			_rankRiseArrow.transform.localScale = new Vector3(1, value > 0 ? 1 : -1, 1);
		}
	}

	public string clubBulletinContent
	{
		set { _bulletin.SetTextWithLimitWidth(value, 300); }
	}

	/// <summary>
	/// Only the leader may edit the club.
	/// </summary>
	public bool isLeader
	{
		set
		{
			_isLeader = value;
			_leaderEditBtn.gameObject.SetActive(value);
		}
	}

	public bool LeaderInteractive
	{
		set { _leaderEditBtn.buttonEnabled = value && _isLeader; }
	}

	public void SetClubLeaderEditEvent(Action action)
	{
		_leaderEditBtn.touchableObject.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	public bool showClubGiftBar
	{
		set { _giftBar.SetActive(value); }
	}

	public bool GiftBarInteractive
	{
		set { _giftBarTouch.isTouchAble = value; }
	}

	public void SetClubGiftBarEvent(Action action)
	{
		_giftBarTouch.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	public int clubGiftCount
	{
		set { _giftCount.text = value.ToString(); }
	}

	public bool isClubGiftAvailable
	{
		set
		{
			_giftAvailableMark.SetActive(value);
			_giftTime.gameObject.SetActive(value);
		}
	}

	public bool GiftTimerVisable
	{
		set { _giftTime.gameObject.SetActive(value); }
	}

	/// <summary>
	/// Counts down to the expiry of the oldest gift; a past time shows zero.
	/// </summary>
	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_giftTime.StartTimeCount(time < TimeSpan.Zero ? TimeSpan.Zero : time, onDone);
	}

	public string LeftTime
	{
		set { _leftTime.text = value; }
	}

	public int LeftNumber
	{
		set { _leftNumber.text = value.ToString(); }
	}

	/// <summary>
	/// Stretches the background to the screen height left over by occupySizeY.
	/// </summary>
	public void UIBackgroundFit()
	{
		float height = Camera2D.instance.camera.orthographicSize * 2 - occupySizeY;
		if (_background.rectangle.Size.y <= 0)
			return;
		Vector3 scale = _background.transform.localScale;
		_background.transform.localScale = new Vector3(scale.x, height / _background.rectangle.Size.y, scale.z);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
