/*
 * Renders an elimination race card in the menu and owns its detail panel, which is created lazily
 * under _mainUI and starts inactive. Most setters either write the card's own labels or forward to
 * the detail panel. As the panel animates, its scale widens the card's layout item and slides the
 * main UI left, so the card grows to make room. Touch down and up on the card toggle a highlight,
 * and clicks run the action supplied by the controller.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using UnityEngine;
public class MenuEliminationRaceEntryView : MonoBehaviour
{
	[SerializeField]
	private GameObject detailViewPrefab;
	[SerializeField]
	private GameObject _mainUI;
	[SerializeField]
	private GameObject _countWrapper;
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private NativeTextSprite _description;
	[SerializeField]
	private NativeTextSprite _raceCount;
	[SerializeField]
	private AwardView _awardFirst;
	[SerializeField]
	private RGBARectangle _textBar;
	[SerializeField]
	private TouchableObject _lockBar;
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private Sprite _imageBG;
	[SerializeField]
	private GameObject _selectedLight;
	private MenuEliminationRaceDetailView _detailView;
	private bool _isDetailShow;
	private bool _isDown;

	public MenuEliminationRaceDetailView detailView
	{
		get
		{
			if (this._detailView == null)
			{
				// Created inactive; the panel's Show activates it.
				this._detailView = ((GameObject)UnityEngine.Object.Instantiate(this.detailViewPrefab)).GetComponent<MenuEliminationRaceDetailView>();
				this._detailView.transform.parent = this._mainUI.transform;
				this._detailView.gameObject.SetActive(false);
			}
			return this._detailView;
		}
	}

	public bool isDetaiShow
	{
		get
		{
			return this._isDetailShow;
		}
	}

	private void Awake()
	{
		// Accessing detailView here creates the panel and subscribes to its scale changes before
		// any Show or Hide can run.
		this.detailView.transform.localPosition = new Vector3(95f, 0f, 0f);
		this.detailView.eventOnScaleChange = delegate(float scale)
		{
			// For example, scale 0 gives size 186×266 with main UI at x 0, 0.5 gives 386 and -100,
			// and 1 gives 586 and -200.
			base.GetComponent<XLayouts.XItem>().SetSize(new Vector2(186f + 400f * scale, 266f));
			this._mainUI.transform.localPosition = new Vector3(-200f * scale, 0f, 0f);
		};
		this._touch.SetDownEvent(delegate
		{
			this._selectedLight.SetActive(true);
			this._isDown = true;
		});
		this._touch.SetUpEvent(delegate
		{
			this._selectedLight.SetActive(false);
			this._isDown = false;
		});
	}

	public void SetCardClickEvent(Action action)
	{
		this._touch.SetClickEvent(delegate
		{
			if (action != null)
			{
				action();
			}
		});
	}

	private void MoveDetailWhenClick()
	{
		// Toggles the panel. OpenDetailView and HideDetail act only when the state actually
		// changes.
		this._isDetailShow = !this._isDetailShow;
		if (this._isDetailShow)
		{
			this.detailView.Show();
		}
		else
		{
			this.detailView.Hide();
		}
	}

	private void OpenDetailView()
	{
		if (!this.isDetaiShow)
		{
			this._isDetailShow = true;
			this.detailView.Show();
		}
	}

	private void HideDetail()
	{
		if (this._isDetailShow)
		{
			this._isDetailShow = false;
			this.detailView.Hide();
		}
	}

	public TextureRegion imageBG
	{
		set
		{
			this._imageBG.SetImageRegion(value);
			this._imageBG.ChangeShaderTo("Lantevan2D/TransColorZGreater");
		}
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		// The release is forwarded only if the press began on this card, so the card's up handler
		// clears its highlight.
		if (this._isDown)
		{
			this._touch.NotifyUp(w);
		}
	}

	public void SetLockMaskDownEvent(Action<TouchWrapper> action)
	{
		this._lockBar.SetDownEvent(delegate(TouchWrapper w)
		{
			if (action != null)
			{
				action(w);
			}
		});
	}

	public void SetLockMaskUpEvent(Action action)
	{
		this._lockBar.SetUpEvent(delegate
		{
			if (action != null)
			{
				action();
			}
		});
	}

	public void SetRaceTips(bool isHalfMile, bool noPrompt, bool noNitrous)
	{
		this.detailView.SetRaceTips(isHalfMile, noPrompt, noNitrous);
	}

	public string title
	{
		set
		{
			// Uppercases the title, then shrinks it to fit its box.
			this._title.text = value.ToUpperInvariant();
			this._title.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void SetFirstReward(RaceRewardWrapper rewardData)
	{
		this._awardFirst.awardType = rewardData.type;
		this._awardFirst.awardValue = rewardData.amount;
		this._awardFirst.chestType = rewardData.chestType;
		if (rewardData.type == AwardType.Chest)
		{
			// Chest icons are drawn at half the scale of other rewards. The same reward is also
			// passed to the detail panel.
			this._awardFirst.icon.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
		}
		else
		{
			this._awardFirst.icon.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
		}
		this.detailView.SetFirstReward(rewardData.type, rewardData.amount, rewardData.chestType, rewardData.starsLevel);
	}

	public void SetRaceCount(int leftCount, int max)
	{
		// For example, "0/3" colors the bar with the first color and disables racing in the detail
		// panel. "2/3" uses the second, 0.7-alpha color and enables racing.
		this._raceCount.text = leftCount + "/" + max;
		if (leftCount <= 0)
		{
			this._hasChance = false;
			this._textBar.meshWrapper.Color = new Color(0.6313726f, 0.26666668f, 0.25490198f, 1f);
			this.detailView.SetRaceState(false);
		}
		else
		{
			this._hasChance = true;
			this._textBar.meshWrapper.Color = new Color(0.2627451f, 0.34901962f, 0.41568628f, 0.7f);
			this.detailView.SetRaceState(true);
		}
		this._raceCount.GetComponent<TextScaleFit>().Fit();
	}

	public void AddCarItem(CarProfile profile, Action<int> clickEvent)
	{
		this.detailView.selectCarListView.AddItem(profile, clickEvent);
	}

	public void SelectCar(CarProfile profile)
	{
		if (profile != null)
		{
			this.detailView.SetSelectCarInfo(profile);
			// The list's selection is keyed by the car's typeID.
			this.detailView.selectCarListView.selectCarId = profile.typeID;
		}
	}

	public void SetDetailTitle(int level, int min, int max)
	{
		this.detailView.raceLevel = level;
		// The glory range is drawn for the user's current tier.
		this.detailView.SetGloryRange(UserProfile.currentTier, min, max);
	}

	public bool isLocked
	{
		set
		{
			// Locked shows the lock bar and hides the race count. The shader change is broadcast
			// to every child, and DontRequireReceiver means children without ChangeShaderTo are
			// skipped without error.
			this._lockBar.gameObject.SetActive(value);
			this._countWrapper.gameObject.SetActive(!value);
			if (value)
			{
				base.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				base.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void SetRaceEvent(Action action)
	{
		this.detailView.SetRaceEvent(action);
	}

	public void SetHelpEvent(Action action)
	{
		this.detailView.SetHelpEvent(action);
	}

	private string _eliminationTimePrefix;

	private bool _hasChance;
}
