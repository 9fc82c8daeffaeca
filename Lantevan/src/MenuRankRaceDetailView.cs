using Lantevan.JallaBex.Protocol.Common;
using System;
using UnityEngine;

/// <summary>
/// Detail panel of a ranked race card, stretching horizontally from zero to full width;
/// eventOnScaleChange reports the x scale so the card can widen with it. It lists the rewards by
/// rank (the player's rank highlighted) and the player's own reward, picks the car and starts the
/// race, which is possible only while the race runs.
/// </summary>
public class MenuRankRaceDetailView : MonoBehaviour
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
	private RankRewardItemView[] _rewardList;
	[SerializeField]
	private RankRewardItemView _myReward;
	[SerializeField]
	private MenuSelectCarItemView _currentSelectCar;
	[SerializeField]
	private GameObject _arrow;
	[SerializeField]
	private CommonButtonWithMask _raceBtn;
	[SerializeField]
	private NativeTextSprite _oilCost;
	[SerializeField]
	private Sprite _oilIcon;
	[SerializeField]
	private TouchableObject _helpButton;
	[SerializeField]
	private TouchableObject _viewButton;
	[SerializeField]
	private GameObject _description;

	public Action<float> eventOnScaleChange;

	private MenuSelectCarListView _selectCarListView;
	private MenuRaceTipsView _tipsView;
	private bool _isListShow;
	private bool _isDown;

	public MenuSelectCarListView selectCarListView {
		get {
			if (_selectCarListView == null) {
				_selectCarListView = ((GameObject)Instantiate(_PrefabselectCarListView)).GetComponent<MenuSelectCarListView>();
				_selectCarListView.transform.parent = _contentWrapper.transform;
				_selectCarListView.transform.localPosition = new Vector3(129f, 0f, -30f);
				_selectCarListView.Hide();
			}
			return _selectCarListView;
		}
	}

	MenuRaceTipsView tipsView {
		get {
			if (_tipsView == null) {
				_tipsView = ((GameObject)Instantiate(_PrefabRaceTipsView)).GetComponent<MenuRaceTipsView>();
				_tipsView.transform.parent = _middleUIWrapper.transform;
				_tipsView.transform.localPosition = new Vector3(23f, 90f, -2f);
			}
			return _tipsView;
		}
	}

	public RankRewardItemView[] rewardList {
		get {
			return _rewardList;
		}
	}

	void Awake()
	{
		selectCarListView.Hide();
		_raceBtn.delegateOnDown += () => {
			_isDown = true;
		};
		_raceBtn.delegateOnUp += () => {
			_isDown = false;
		};
		_helpButton.SetDownEvent(() => {
			_isDown = true;
		});
		_helpButton.SetUpEvent(() => {
			_isDown = false;
		});
		_viewButton.SetDownEvent(() => {
			_isDown = true;
		});
		_viewButton.SetUpEvent(() => {
			_isDown = false;
		});
		_currentSelectCar.SetClickEvent(() => {
			_isListShow = !_isListShow;
			RefreshViewState();
		});
	}

	void NotifyTouchUp(TouchWrapper w)
	{
		HideSelectCarList();
		if (_isDown) {
			_helpButton.NotifyUp(w);
			_viewButton.NotifyUp(w);
			_raceBtn.touchableObject.NotifyUp(w);
		}
	}

	public void HideSelectCarList()
	{
		_isListShow = false;
		RefreshViewState();
	}

	void RefreshViewState()
	{
		// The car list and the middle UI share the same space; the arrow flips while the list is open.
		_middleUIWrapper.SetActive(!_isListShow);
		_arrow.transform.localScale = new Vector3(1f, _isListShow ? -1f : 1f, 1f);
		if (_isListShow)
			selectCarListView.Show();
		else
			selectCarListView.Hide();
	}

	public void SetSelectCarInfo(CarProfile profile)
	{
		_currentSelectCar.SetCarInfo(profile);
	}

	public void SetRaceTips(bool isHalfMile, bool noPrompt, bool noNitrous)
	{
		// The plain description shows only when no special rule applies.
		if (!isHalfMile && !noPrompt && !noNitrous) {
			_description.SetActive(true);
			if (_tipsView != null)
				_tipsView.gameObject.SetActive(false);
		} else {
			_description.SetActive(false);
			tipsView.gameObject.SetActive(true);
			tipsView.SetRaceTips(isHalfMile, noPrompt, noNitrous);
		}
	}

	/// <summary>
	/// Highlights the reward row of the player's rank (1-based); 0 or a rank past the list
	/// highlights none.
	/// </summary>
	public int currentRank {
		set {
			for (int i = 0; i < _rewardList.Length; i++)
				_rewardList[i].isSelect = i == value - 1;
		}
	}

	public void SetMyReward(AwardType type, int amount, ChestType chestType, int starsLevel)
	{
		_myReward.award.awardType = type;
		_myReward.award.chestType = chestType;
		_myReward.award.awardValue = amount;
		// Chest icons are drawn at half the scale of other awards and show their stars.
		if (type == AwardType.Chest) {
			_myReward.award.icon.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
			_myReward.starsView.Show();
			_myReward.starsView.type = chestType;
			_myReward.starsView.count = starsLevel;
		} else {
			_myReward.starsView.Hide();
			_myReward.award.icon.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		}
	}

	public int raceLevel {
		set {
			_title.text = StringConfig.GetString("RankEntranceLevel") + " " + value;
		}
	}

	public void SetGloryRange(int tier, int min, int max)
	{
		_gloryView.showLevel = false;
		_gloryView.currentTier = tier;
		// A negative max marks an open-ended top band.
		_gloryText.text = max < 0 ? min + "+ )" : min + " - " + max + " )";
	}

	public int oilCost {
		set {
			_oilCost.text = "-" + value;
		}
	}

	/// <summary>
	/// Racing is possible only while the race runs; in any other state the button, the oil icon and
	/// the car picker are greyed and locked.
	/// </summary>
	public RankRaceState state {
		set {
			bool canRace = value == RankRaceState.Racing;
			_raceBtn.touchableObject.isTouchAble = canRace;
			_raceBtn.GetComponent<Sprite9>().ChangeShaderTo(canRace ? "Lantevan2D/TransColorZGreater" : "DragRacing/GreyScaleZGreater");
			_oilIcon.ChangeShaderTo(canRace ? "Lantevan2D/TransColorZGreater" : "DragRacing/GreyScaleZGreater");
			_currentSelectCar.isTouchable = canRace;
			_arrow.SetActive(canRace);
			if (!canRace)
				HideSelectCarList();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		transform.localScale = new Vector3(0f, 1f, 1f);
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.linear, "onupdate", "OnScaleChange", "oncomplete", "OnShowEnd"));
	}

	void OnShowEnd()
	{
		eventOnScaleChange(1f);
	}

	void OnScaleChange()
	{
		eventOnScaleChange(transform.localScale.x);
	}

	public void Hide()
	{
		HideSelectCarList();
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 1f, 1f), "time", 0.3f, "easetype", iTween.EaseType.linear, "onupdate", "OnScaleChange", "oncomplete", "OnHideEnd"));
	}

	void OnHideEnd()
	{
		// Deactivated only after the collapse, then 0 is reported so the card narrows again.
		gameObject.SetActive(false);
		eventOnScaleChange(0f);
	}

	public void SetRaceEvent(Action action)
	{
		_raceBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void SetViewEvent(Action action)
	{
		_viewButton.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void SetHelpEvent(Action action)
	{
		_helpButton.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}
}
