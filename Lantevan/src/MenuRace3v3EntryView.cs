/*
 * Drives one 3v3 race entry card on the menu: Awake turns the card's touch presses into a
 * selection highlight, and the Set* methods pass callers' handlers through to the card and
 * lock-mask touch areas. Assigning racingStatus picks the card's look. It sets the tag or
 * completion title, the time bar colour, the status text and, through the private isLocked setter,
 * whether the lock mask and greyscale shader are used. The reward, countdown and rank setters fill
 * in the rest of the card independently of the status.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;

public class MenuRace3v3EntryView : MonoBehaviour
{
	[SerializeField]
	private GameObject _tag;
	[SerializeField]
	private GameObject _timeWrapper;
	
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private NativeTextSprite _tagTitle;
	[SerializeField]
	private CommonTimeView _timeLeft;
	[SerializeField]
	private AwardView _awardFirst;
	
	[SerializeField]
	private RGBARectangle _textBar;
	[SerializeField]
	private TouchableObject _lockBar;
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private GameObject _selectedLight;
	
	[SerializeField]
	private GameObject _completeTitle;
	[SerializeField]
	private GameObject _tagWrapper;
	[SerializeField]
	private RGBARectangle _timeBg;
	
	[SerializeField]
	private NativeTextSprite _timeTitle;
	
	[SerializeField]
	private NativeTextSprite _currentRank;
	
	/// <summary>
	/// True between a press and a release on the card's touch area; NotifyTouchUp relies on it to
	/// decide whether there is a press to cancel.
	/// </summary>
	private bool _isDown;
	
	/// <summary>
	/// Time bar colours by status: index 0 is used for Joining and Racing, 1 for ToAward, and 2 for
	/// any other (locked) status.
	/// </summary>
	private Color[] _timeBarColor = new Color[]{new Color(81/255.0f, 128/255.0f, 82/255.0f),new Color(58/255.0f, 74/255.0f, 92/255.0f),new Color(61/255.0f, 61/255.0f, 61/255.0f)};
	
	void Awake()
	{
		_touch.SetDownEvent(()=>{
			_selectedLight.SetActive(true);
			_isDown = true;
		});
		_touch.SetUpEvent(()=>{
			_selectedLight.SetActive(false);
			_isDown = false;
		});
		// Picks the countdown's display format once, before any StartNormalTimeCount call uses it.
		_timeLeft.SetTimeFormat(_timeLeft.TimeFormatFunction1,string.Empty);
	}
	
	public void SetCardClickEvent(Action action)
	{
		_touch.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}
	
	/// <summary>
	/// The race list broadcasts NotifyTouchUp to every entry when a drag starts. Forwarding only
	/// while pressed releases this card's highlight so a scroll does not leave it lit, and leaves
	/// cards that were never pressed alone.
	/// </summary>
	public void NotifyTouchUp (TouchWrapper w)
	{
		if (_isDown) 
		{
			_touch.NotifyUp (w);
		} 
	}
	
	public void SetLockMaskDownEvent(Action<TouchWrapper> action)
	{
		_lockBar.SetDownEvent((w)=>{
			if(action != null)
				action(w);
		});
	}
	public void SetLockMaskUpEvent(Action action)
	{
		_lockBar.SetUpEvent(()=>{
			if(action != null)
				action();
		});
	}
	
	public void SetFirstReward(RaceRewardWrapper rewardData)
	{
		_awardFirst.awardType = rewardData.type;
		_awardFirst.awardValue = rewardData.amount;
		_awardFirst.chestType = rewardData.chestType;
		// Chest icons get half the scale of other reward icons: 0.15 instead of 0.3 on X and Y.
		if(rewardData.type == AwardType.Chest)
		{
			_awardFirst.icon.transform.localScale = new Vector3(0.15f,0.15f,1);
		}else{
			_awardFirst.icon.transform.localScale = new Vector3(0.3f,0.3f,1);
		}
	}
	public void StartNormalTimeCount(TimeSpan time,Action onDone = null)
	{
		_timeLeft.StartTimeCount(time,onDone);
	}
	
	/// <summary>
	/// Write-only: a locked card shows the lock mask in place of the rank text. BroadcastMessage
	/// sends ChangeShaderTo to this object and every child, and DontRequireReceiver lets children
	/// without that method ignore it.
	/// </summary>
	private bool isLocked
	{
		set
		{
			_lockBar.gameObject.SetActive(value);
			_currentRank.gameObject.SetActive(!value);
			
			if(value)
			{
				BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScaleZGreater", SendMessageOptions.DontRequireReceiver);
				_tagTitle.textMesh.Color = Color.white;
			}else{
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
				_tagTitle.textMesh.Color = new Color(254/255.0f,235/255.0f,71/255.0f);
			}
		}
	}
	
	private RacingStatus _racingStatus;
	public RacingStatus racingStatus
	{
		get
		{
			return _racingStatus;
		}
		set
		{
			_racingStatus = value;
			
			// Only ToAward shows the completion title; every other status shows the tag instead.
			_tagWrapper.SetActive((_racingStatus != RacingStatus.ToAward));
			_completeTitle.SetActive((_racingStatus == RacingStatus.ToAward));
			
			switch(_racingStatus)
			{
				case RacingStatus.Joining:
				{
					isLocked = false;
					
					_timeBg.meshWrapper.Color = _timeBarColor[0];
					
					_timeTitle.text = StringConfig.GetString("RankEntranceHoldOn");
					_timeTitle.GetComponent<TextScaleFit>().Fit();
					break;
				}
				case RacingStatus.Racing:
				{
					isLocked = false;
					_timeBg.meshWrapper.Color = _timeBarColor[0];
					
					_timeTitle.text = StringConfig.GetString("RankEntranceTakePart");
					_timeTitle.GetComponent<TextScaleFit>().Fit();
					break;
				}
				
				case RacingStatus.ToAward:
				{
					isLocked = false;
					_timeBg.meshWrapper.Color = _timeBarColor[1];
					
					_timeTitle.text = StringConfig.GetString("RankEntranceOver");
					_timeTitle.GetComponent<TextScaleFit>().Fit();
					break;
				}
				// Any status that is not Joining, Racing or ToAward ends up here and is the only
				// branch that locks the card.
				default://锁定  CLOSED
				{
					isLocked = true;
					_timeBg.meshWrapper.Color = _timeBarColor[2];
					
					_timeTitle.text = StringConfig.GetString("RankEntranceClose");
					_timeTitle.GetComponent<TextScaleFit>().Fit();
					break;
				}
			}	
		}
	}
	
	public int currentRank
	{
		set
		{
			// A positive rank is appended to the localised label, so 3 gives the "Ranking" string
			// followed by "3"; zero or a negative value shows "----" after the label.
			if(value > 0)
			{
				_currentRank.text = StringConfig.GetString("Ranking")+value;
			}else{	
				_currentRank.text = StringConfig.GetString("Ranking")+"----";
			}
			_currentRank.GetComponent<TextScaleFit>().Fit();
		}
	}
}
