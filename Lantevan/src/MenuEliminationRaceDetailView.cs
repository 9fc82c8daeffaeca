/*
 * Drives the detail panel that expands beside an elimination race card. It shows the level, glory
 * range, first reward, oil cost, race tips and the selected car. The car list and tips views are
 * created lazily from prefabs. Show and Hide tween the panel's x scale between 0 and 1 and report
 * each step through eventOnScaleChange, which the entry view uses to resize the card. _isListShow
 * switches the middle area between the tips/details and the car list. _isDown records whether a
 * press started on one of the panel's buttons.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using UnityEngine;
public class MenuEliminationRaceDetailView : MonoBehaviour
{
	[SerializeField]
	private GameObject _PrefabselectCarListView;
	[SerializeField]
	private GameObject _PrefabRaceTipsView;
	[SerializeField]
	private GameObject _contentWrapper;
	[SerializeField]
	private GameObject _middleUIWrapper;
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private GloryView _gloryView;
	[SerializeField]
	private NativeTextSprite _gloryText;
	[SerializeField]
	private RankRewardItemView _firstReward;
	[SerializeField]
	private MenuSelectCarItemView _currentSelectCar;
	[SerializeField]
	private GameObject _arrow;
	[SerializeField]
	public GameObject _lockIcon;
	[SerializeField]
	private CommonButtonWithMask _raceBtn;
	[SerializeField]
	private NativeTextSprite _oilCost;
	[SerializeField]
	private Sprite _oilIcon;
	[SerializeField]
	private TouchableObject _helpButton;
	[SerializeField]
	private GameObject _selectCarLight;
	[SerializeField]
	private TouchableObject _bottomTouch;
	[SerializeField]
	private GameObject _description;
	/// <summary>
	/// Created on first access of selectCarListView; Awake accesses it, so the list exists once
	/// Awake has run.
	/// </summary>
	private MenuSelectCarListView _selectCarListView;

	public MenuSelectCarListView selectCarListView
	{
		get
		{
			if (this._selectCarListView == null)
			{
				// The list is parented under the content wrapper, so it fades and hides along with
				// the rest of the content, and it starts hidden.
				this._selectCarListView = ((GameObject)UnityEngine.Object.Instantiate(this._PrefabselectCarListView)).GetComponent<MenuSelectCarListView>();
				this._selectCarListView.transform.parent = this._contentWrapper.transform;
				this._selectCarListView.Hide();
			}
			return this._selectCarListView;
		}
	}

	private MenuRaceTipsView tipsView
	{
		get
		{
			if (this._tipsView == null)
			{
				this._tipsView = ((GameObject)UnityEngine.Object.Instantiate(this._PrefabRaceTipsView)).GetComponent<MenuRaceTipsView>();
				this._tipsView.transform.parent = this._middleUIWrapper.transform;
				// Created only when SetRaceTips has something to show.
				this._tipsView.transform.localPosition = new Vector3(23f, 90f, -2f);
			}
			return this._tipsView;
		}
	}

	private void Awake()
	{
		// Touching the property here forces the list to be created and places it.
		this.selectCarListView.transform.localPosition = new Vector3(129f, 0f, -30f);
		this._bottomTouch.SetDownEvent(delegate
		{
			this._selectCarLight.SetActive(true);
			this._isDown = true;
		});
		this._bottomTouch.SetUpEvent(delegate
		{
			this._selectCarLight.SetActive(false);
			this._isDown = false;
		});
		// += keeps any handlers already on the button. When racing is disabled,
		// pressing shows why and releasing hides the tip.
		this._raceBtn.delegateOnDown += delegate
		{
			if (!this._isRaceEnable)
			{
				HelpTip.Show(this._raceBtn.transform, StringConfig.GetString("TipsKonckoutRaceTimes"), this._raceBtn.transform.position);
			}
			this._isDown = true;
		};
		this._raceBtn.delegateOnUp += delegate
		{
			if (!this._isRaceEnable)
			{
				HelpTip.Hide();
			}
			this._isDown = false;
		};
		this._helpButton.SetDownEvent(delegate
		{
			this._isDown = true;
		});
		this._helpButton.SetUpEvent(delegate
		{
			this._isDown = false;
		});
		this._currentSelectCar.SetClickEvent(delegate
		{
			// Tapping the current car toggles the car list.
			this._isListShow = !this._isListShow;
			this.RefreshViewState();
		});
	}

	private void NotifyTouchUp(TouchWrapper w)
	{
		// Any release closes the car list. The release is forwarded to the buttons only if a press
		// began on one of them.
		this._isListShow = false;
		this.RefreshViewState();
		if (this._isDown)
		{
			this._bottomTouch.NotifyUp(w);
			this._helpButton.NotifyUp(w);
			this._raceBtn.touchableObject.NotifyUp(w);
		}
	}

	private void RefreshViewState()
	{
		// The car list and the middle UI are never visible together, and the arrow flips
		// vertically while the list is open.
		this._middleUIWrapper.SetActive(!this._isListShow);
		if (this._isListShow)
		{
			this._arrow.transform.localScale = new Vector3(1f, -1f, 1f);
			this.selectCarListView.Show();
		}
		else
		{
			this._arrow.transform.localScale = new Vector3(1f, 1f, 1f);
			this.selectCarListView.Hide();
		}
	}

	public void SetSelectCarInfo(CarProfile profile)
	{
		this._currentSelectCar.SetCarInfo(profile);
	}

	public void SetRaceTips(bool isHalfMile, bool noPrompt, bool noNitrous)
	{
		// The plain description shows only when no special rule applies. Any flag set hides it and
		// shows the tips view instead.
		if (!isHalfMile && !noPrompt && !noNitrous)
		{
			this._description.SetActive(true);
		}
		else
		{
			this._description.SetActive(false);
			this.tipsView.SetRaceTips(isHalfMile, noPrompt, noNitrous);
		}
	}

	public void SetFirstReward(AwardType type, int amount, ChestType chestType, int starLevel)
	{
		this._firstReward.award.awardType = type;
		this._firstReward.award.chestType = chestType;
		this._firstReward.award.awardValue = amount;
		// Chest rewards use half the icon scale of other rewards and show the star view with the
		// chest type and star level.
		if (type == AwardType.Chest)
		{
			this._firstReward.award.icon.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
			this._firstReward.starsView.Show();
			this._firstReward.starsView.type = chestType;
			this._firstReward.starsView.count = starLevel;
		}
		else
		{
			this._firstReward.starsView.Hide();
			this._firstReward.award.icon.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		}
	}

	public int raceLevel
	{
		set
		{
			// For example, 3 gives the "RankEntranceLevel" string followed by " 3".
			this._title.text = StringConfig.GetString("RankEntranceLevel") + " " + value.ToString();
		}
	}

	public void SetGloryRange(int tier, int min, int max)
	{
		this._gloryView.showLevel = false;
		this._gloryView.currentTier = tier;
		// A negative max means there is no upper bound: min 500 with max -1 gives "500+ )", and
		// max 800 gives "500 - 800 )".
		if (max < 0)
		{
			this._gloryText.text = min + "+ )";
		}
		else
		{
			this._gloryText.text = min + " - " + max + " )";
		}
	}

	public int oilCost
	{
		set
		{
			// Shown as a deduction, e.g. 5 becomes "-5".
			this._oilCost.text = "-" + value.ToString();
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		// Starts collapsed to zero width with the content hidden. Stopping any running tween keeps
		// an unfinished Hide from fighting this Show.
		base.transform.localScale = new Vector3(0f, 1f, 1f);
		this._contentWrapper.SetActive(false);
		iTween.Stop(base.gameObject);
		base.StartCoroutine(AnimationUtils.RectMeshFadeIn(this._contentWrapper.transform, 0.2f, 0f, 1f, 0.1f));
		// iTween sends the onupdate and oncomplete names as messages to this GameObject, which
		// reach OnScaleChange and OnShowEnd below.
		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(1f, 1f, 1f),
			"time",
			0.3f,
			"easetype",
			iTween.EaseType.linear,
			"onupdate",
			"OnScaleChange",
			"oncomplete",
			"OnShowEnd"
		}));
	}

	private void OnShowEnd()
	{
		// Reports exactly 1 at the end, so listeners settle on the full layout even if the last
		// update fell short of it.
		this.eventOnScaleChange(1f);
	}

	private void OnScaleChange()
	{
		this.eventOnScaleChange(base.transform.localScale.x);
	}

	public void Hide()
	{
		// Closes the car list first. Content is faded out only if it is currently visible.
		this._isListShow = false;
		this.RefreshViewState();
		if (this._contentWrapper.activeInHierarchy)
		{
			base.StartCoroutine(AnimationUtils.RectMeshFadeOut(this._contentWrapper.transform, 0.1f, 1f, 0f, 0f));
		}
		iTween.Stop(base.gameObject);
		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(0f, 1f, 1f),
			"time",
			0.3f,
			"easetype",
			iTween.EaseType.linear,
			"onupdate",
			"OnScaleChange",
			"oncomplete",
			"OnHideEnd"
		}));
	}

	private void OnHideEnd()
	{
		// Deactivates only after the collapse finishes, then reports 0 so the card returns to its
		// narrow layout.
		base.gameObject.SetActive(false);
		this.eventOnScaleChange(0f);
	}

	public void SetRaceEvent(Action action)
	{
		this._raceBtn.touchableObject.SetClickEvent(delegate
		{
			// A null action leaves the button clickable but doing nothing.
			if (action != null)
			{
				action();
			}
		});
	}

	public void SetHelpEvent(Action action)
	{
		this._helpButton.touchableObject.SetClickEvent(delegate
		{
			if (action != null)
			{
				action();
			}
		});
	}

	public void SetRaceState(bool isEnable)
	{
		// Stored for the race button's down and up handlers, which show and hide the "no races
		// left" tip only while racing is disabled.
		this._isRaceEnable = isEnable;
		if (isEnable)
		{
			this._raceBtn.touchableObject.isTouchAble = true;
			this._raceBtn.GetComponent<Sprite9>().ChangeShaderTo("Lantevan2D/TransColorZGreater");
			this._oilIcon.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			this._currentSelectCar.isTouchable = true;
			this._arrow.SetActive(true);
			this._lockIcon.SetActive(false);
		}
		else
		{
			this._raceBtn.touchableObject.isTouchAble = true;
			// The disabled state greys the button and oil icon, blocks the car selector, hides the
			// arrow and shows the lock icon.
			this._raceBtn.GetComponent<Sprite9>().ChangeShaderTo("DragRacing/GreyScaleZGreater");
			this._oilIcon.ChangeShaderTo("DragRacing/GreyScaleZGreater");
			this._currentSelectCar.isTouchable = false;
			this._arrow.SetActive(false);
			this._lockIcon.SetActive(true);
		}
	}

	/// <summary>
	/// Invoked without a null check by OnScaleChange, OnShowEnd and OnHideEnd, so it must be
	/// assigned before Show or Hide runs; the entry view assigns it in Awake.
	/// </summary>
	public Action<float> eventOnScaleChange;

	private MenuRaceTipsView _tipsView;

	private bool _isRaceEnable = true;

	private bool _isDown;

	private bool _isListShow;
}
