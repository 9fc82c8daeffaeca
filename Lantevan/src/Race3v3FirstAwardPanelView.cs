/*
 * Shows the first-place reward panel for a 3v3 race: reward amounts, a car discount, rank and
 * scores, and a shield timer. The caller pushes values in through write-only properties and
 * registers button callbacks through the Set…Event methods; each stored callback is null-checked
 * when the button is clicked. Show raises onShow and then slides the panel up into place. The
 * highlight methods attach and remove TutorialBehaviour components on the race and more buttons.
 */
using UnityEngine;
using System;
using XLayouts;

public class Race3v3FirstAwardPanelView : MonoBehaviour {
	
	[SerializeField] private GameObject _discountWrapper;
	[SerializeField] private XGridLayout _layout;
	[SerializeField] private XItem[] _rewardWrappers;
	
	[SerializeField] private NativeTextSprite _carDiscount;
	
	[SerializeField] private NativeTextSprite _dollorAwardValue;
	[SerializeField] private NativeTextSprite _goldAwardValue;
	[SerializeField] private NativeTextSprite _blackCoinAwardValue;

	[SerializeField] private CommonButtonWithMask _moreButton;
	[SerializeField] private CommonButtonWithMask _raceButton;
	[SerializeField] private TouchableObject _helpButton;

	[SerializeField] private NativeTextSprite _rankNum;
	[SerializeField] private NativeTextSprite _currScore;
	[SerializeField] private NativeTextSprite _nextScore;
	[SerializeField] private AwardView _nextReward;
	
	[SerializeField] private CommonTimeView _protectTime;
	[SerializeField] private GameObject _shiledIcon;
	[SerializeField] private GameObject _shiledLightIcon;
	
	[SerializeField] private TouchableObject _shieldTouchPlace;
	
	public event Action onShow;
	
	private void Awake(){
		// Sets the timer's display format once, before any StartTimeCount call from shiledTime.
		_protectTime.SetTimeFormat(_protectTime.TimeFormatFunction1, string.Empty);
	}
	
	public void SetShieldClickEvent(Action action){
		_shieldTouchPlace.SetClickEvent(() =>{
			if(action != null) action();
		});
	}
	public float carDiscount{
		// A value of 100 or more hides the discount badge. Below that, the value is truncated:
		// 75.9 shows "75%", then a newline, then the localized label.
		set{
			
			if(value >= 100){
				_discountWrapper.SetActive(false);
			}
			else{
				_discountWrapper.SetActive(true);
			    _carDiscount.text = (int)value + "%\n" + StringConfig.GetString("3V3BuyCar");
			}
		}
	}
		
	public TimeSpan shiledTime{
		set{
			// Zero or negative time shows the plain shield icon, and any positive time shows the
			// light one. The timer is started with the value in both cases.
			if(value <= TimeSpan.Zero){
				_shiledIcon.SetActive(true);
			    _shiledLightIcon.SetActive(false);
			}
			else{
				_shiledLightIcon.SetActive(true);
				_shiledIcon.SetActive(false);
			}
			_protectTime.StartTimeCount(value, null);
		}
	}
	
	void OnEnable(){
		// Runs on every reactivation, for example Show after Hide, so the timer is restarted each
		// time the panel reappears.
		_protectTime.ReStartTimeCount();
	}
	
	public void SetFirstReward(int cash, int gold, int blackCoin){
		_dollorAwardValue.text = cash.ToString();
		_goldAwardValue.text = gold.ToString();
		_blackCoinAwardValue.text = blackCoin.ToString();
		
		_dollorAwardValue.GetComponent<TextScaleFit>().Fit();
		_goldAwardValue.GetComponent<TextScaleFit>().Fit();
		_blackCoinAwardValue.GetComponent<TextScaleFit>().Fit();
		
		// The layout is rebuilt with only the positive amounts, in the order black coin, gold,
		// cash. For example, cash 500, gold 0 and blackCoin 3 give two items: black coin, then
		// cash.
		_layout.Clear();
		
		_rewardWrappers[0].gameObject.SetActive(cash > 0);
		_rewardWrappers[1].gameObject.SetActive(gold > 0);
		_rewardWrappers[2].gameObject.SetActive(blackCoin > 0);
		
		if(blackCoin > 0) _layout.AddItem(_rewardWrappers[2]);
		if(gold > 0) _layout.AddItem(_rewardWrappers[1]);
		if(cash > 0) _layout.AddItem(_rewardWrappers[0]);
		
		_layout.Layout();
	}
	
	public void SetHelpEvent(Action action){
		_helpButton.SetClickEvent(() =>{
			if(action != null) action();
		});
	}
	
	public void SetRaceEvent(Action action){
		_raceButton.touchableObject.SetClickEvent(() =>{
			if(action != null) action();
		});
	}
	
	public void SetMoreEvent(Action action){
		_moreButton.touchableObject.SetClickEvent(() =>{
			if(action != null) action();
		});
	}
	
	
	public int rankNum{
		set{
			// Zero or negative shows "--" and skips the scale fit.
			if(value <= 0){
				_rankNum.text = "--";
				
			}
			else{
			    _rankNum.text = value.ToString();
				_rankNum.GetComponent<TextScaleFit>().Fit();
			}
		}
	}
	
	public int currentScore{
		set{
			_currScore.text = value.ToString();
			_currScore.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	public int nextScore{
		set{
			_nextScore.text = value.ToString();
			_nextScore.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	/// <summary>
	/// Returns the AwardView itself so the caller can fill in the next reward directly.
	/// </summary>
	public AwardView nextReward{
		get{
		    return _nextReward;
		}
	}
	
	public void Show(){
		
		gameObject.SetActive(true);
		// onShow fires before the position reset. The panel then jumps to y -605 and moves to y 5
		// over 0.47 seconds.
		if(onShow != null) onShow();
		transform.localPosition = new Vector3(16, -605, -1);
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true, 
			"position", new Vector3(16, 5, -1),
			"time", 0.47f
		));
	}
	
	public void Hide(){
		gameObject.SetActive(false);
	}
	
	public void QuickHide(){
		gameObject.SetActive(false);
	}
	
	public void HighLightRaceBt(){
		// Each call adds another TutorialBehaviour. HideHighLightRank destroys only the one
		// GetComponent finds.
		_raceButton.gameObject.AddComponent<TutorialBehaviour> ().isFlash = true;
	}
	
	public void HighLightRank(){
		_moreButton.gameObject.AddComponent<TutorialBehaviour> ().isFlash = true;
	}
	
	public void HideHighLightRank(){
		// Clears the highlight from both the more button and the race button.
		if(_moreButton.gameObject.GetComponent<TutorialBehaviour>() != null)
			_moreButton.gameObject.GetComponent<TutorialBehaviour>().DestroySelf();
		if(_raceButton.gameObject.GetComponent<TutorialBehaviour>() != null)
			_raceButton.gameObject.GetComponent<TutorialBehaviour>().DestroySelf();
	}
}
