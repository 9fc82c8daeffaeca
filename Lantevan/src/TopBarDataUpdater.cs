/*
 * Keeps the top bar's gold, dollar and black-coin labels, experience bar and glory number in step
 * with UserProfile. Awake subscribes to UserProfile's static events and seeds every label, and
 * OnDestroy removes the same handlers. Each currency update stores a pending target: rises roll up
 * over one second through a named iTween value tween with a particle effect, while drops or equal
 * values are written at once. When manualTriggerAnimation is set and the static tutorial flag is
 * not, updates only store the target, and the caller later starts the roll through the public
 * Ani…Number methods.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class TopBarDataUpdater : MonoBehaviour 
{
	public NativeTextSprite goldValue;
	public NativeTextSprite dollorValue;
	public NativeTextSprite blackCoinValue;
	
	[SerializeField] private GameObject PrefabGloryView;
	private GloryView _gloryView;
	
	[SerializeField] private TopBarExpVIew _expBar;
	
	[SerializeField] private NativeTextSprite _gloryNumber;
	
	
	[SerializeField] private ParticleSystem _goldEffect;
	[SerializeField] private ParticleSystem _dollarEffect;
	[SerializeField] private ParticleSystem _blackCoinEffect;
	
	[SerializeField] private Sprite _gloryArrow;
	[SerializeField] private TextureRegion TextureArrowUp;
	[SerializeField] private TextureRegion TextureArrowDown;
	
	/// <summary>
	/// When true, currency and experience updates only record their targets; the display changes
	/// only after an explicit Ani…Number or ApplyWithAnimation call.
	/// </summary>
	private bool _manualTriggerAnimation = false;
	
	[SerializeField] private GameObject _blackCoinBar;
	
	int _targetGoldNumber;
	/// <summary>
	/// Set by each update and cleared once the label is written or a roll starts, so an Ani…Number
	/// call with no new update in between does nothing.
	/// </summary>
	bool _hasSetTargetGoldNumber;
	
	int _targetDollarNumber;
	bool _hasSetTargetDollarNumber;
	
	int _targetBlackCoinNumber;
	bool _hasSetTargetBlackCoinNumber;

	int _gloryValue = 0;
	/// <summary>
	/// _gloryValue is the number on screen; _targetGloryValue is where AniGloryNumber will roll it
	/// to.
	/// </summary>
	int _targetGloryValue = 0;
	
	/// <summary>
	/// Static, so it applies to every instance; when true it overrides manualTriggerAnimation for
	/// currency updates.
	/// </summary>
	private static bool _showCurrencyAniForTutorialTask = false;
	
	
	public bool manualTriggerAnimation
	{
		get{return _manualTriggerAnimation;}
		set{_manualTriggerAnimation = value;}
	}
	
	private void Awake() 
	{
		UserProfile.delegateGoldUpdated += OnGoldUpdate;
		UserProfile.delegateDollorUpdated += OnDollorUpdate;
		UserProfile.delegateOnBlackCoinUpdate += OnBlackCoinUpdate;
		UserProfile.delegateOnExpUpdate += OnExpUpdate;
		UserProfile.onReputationLevelUpdate += OnReputationLevelUpdate;
		
		UserProfile.delegateOnLevelInit += OnLevelInit;
		UserProfile.delegateOnExpInit += OnExpInit;
		
		
		
		goldValue.text = UserProfile.gold.ToString();
		dollorValue.text = UserProfile.dollor.ToString();
		blackCoinValue.text = UserProfile.blackCoin.ToString();
		
		// Reading gloryView here instantiates the glory prefab.
		gloryView.reputationLevel = UserProfile.bestReputationLevel; 
		// The setter also sets the target, so no glory animation is pending after start-up.
		gloryNumber = UserProfile.currentTierReputation;
		
		_gloryArrow.gameObject.SetActive(false);
		
		_expBar.Setup();
	}
	
	/// <summary>
	/// The events are static members of UserProfile, so without removal they would keep a reference
	/// to this component and keep invoking its handlers.
	/// </summary>
	private void OnDestroy()
	{
		UserProfile.delegateGoldUpdated -= OnGoldUpdate;
		UserProfile.delegateDollorUpdated -= OnDollorUpdate;
		UserProfile.delegateOnBlackCoinUpdate -= OnBlackCoinUpdate;
		UserProfile.delegateOnExpUpdate -= OnExpUpdate;
		UserProfile.onReputationLevelUpdate -= OnReputationLevelUpdate;
		
		UserProfile.delegateOnLevelInit -= OnLevelInit;
		UserProfile.delegateOnExpInit -= OnExpInit;
	}
	
	
	/// <summary>
	/// Hides the glory arrow whenever the bar is disabled, including mid-flash.
	/// </summary>
	private void OnDisable()
	{
		_gloryArrow.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Both branches cancel any running black-coin roll, stop its effect and write
	/// UserProfile.blackCoin straight to the label; they differ only in whether the bar ends up
	/// active.
	/// </summary>
	public bool showBlackCoinBar
	{
		set
		{
			if(value)
			{
				//show black
				_blackCoinBar.SetActive(true);
				iTween.StopByName(blackCoinValue.gameObject, "TopBarAniBlackCoinNumber");
				_blackCoinEffect.Stop();
				_blackCoinEffect.gameObject.SetActive(false);
				blackCoinValue.text = UserProfile.blackCoin.ToString();
			}
			else
			{
				//hide black
				iTween.StopByName(blackCoinValue.gameObject, "TopBarAniBlackCoinNumber");
				_blackCoinEffect.Stop();
				_blackCoinEffect.gameObject.SetActive(false);
				blackCoinValue.text = UserProfile.blackCoin.ToString();
				_blackCoinBar.SetActive(false);
			}
		}
	}
	
	public TopBarExpVIew expBarView
	{
		get{return _expBar;}
	}

	private GloryView gloryView
	{
		get
		{
			if(_gloryView == null)
			{
				_gloryView = ((GameObject)GameObject.Instantiate(PrefabGloryView)).GetComponent<GloryView>();
				_gloryView.transform.parent = transform;
				_gloryView.transform.localScale = new Vector3(1,1,1);
				_gloryView.transform.localPosition = new Vector3(-332,-47,-1);
			}
			return _gloryView;
		}
	}

	private void OnGoldUpdate(int amount) 
	{
		bool playSound = true;
		
		// Reads the current value back from the label, which this class only ever fills with
		// integers through ToString.
		int shownAmount = int.Parse(goldValue.text);
		
		
		_targetGoldNumber = amount;
		_hasSetTargetGoldNumber = true;
		
		// Example: label 100 and amount 250 rolls from 100 to 250 over a second; amount 80 cancels
		// any roll, plays the pay sound and shows 80 at once; amount 100 just rewrites the label
		// silently.
		if(!manualTriggerAnimation || showCurrencyAniForTutorialTask)
		{
			if(shownAmount < amount)
			{
				AniGoldNumber(shownAmount, playSound);
			}
			else
			{
				iTween.StopByName(goldValue.gameObject, "TopBarAniGoldNumber");
				
				if(shownAmount != amount)
				{
					if(playSound)
					{
						AudioController.PlayPay();
					}
				}
				
				goldValue.text = amount.ToString();
				
				_hasSetTargetGoldNumber = false;
				
				_goldEffect.Stop();
				_goldEffect.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Public entry point for deferred rolls, which returns unless an update left a pending target.
	/// A start value at or above the target snaps the label to it; otherwise it cancels the
	/// previous roll by name, starts the effect and tweens from the start value to the target over
	/// one second, with OnRollGold writing each value and OnRollGoldComplete stopping the effect.
	/// </summary>
	public void AniGoldNumber(int currentGoldNumber, bool playSound)
	{
		if(!_hasSetTargetGoldNumber)
			return;
		
		if(currentGoldNumber >= _targetGoldNumber)
		{
			iTween.StopByName(goldValue.gameObject, "TopBarAniGoldNumber");
			
			if(currentGoldNumber != _targetGoldNumber)
			{
				if(playSound)
				{
					AudioController.PlayPay();
				}
			}
				
			goldValue.text = _targetGoldNumber.ToString();
			
			_hasSetTargetGoldNumber = false;
			
			_goldEffect.Stop();
			_goldEffect.gameObject.SetActive(false);
			
			return;
		}
		
		iTween.StopByName(goldValue.gameObject, "TopBarAniGoldNumber");
		
		if(currentGoldNumber != _targetGoldNumber)
		{
			if(playSound)
			{
				AudioController.PlayPay();
			}
		}
		
		_goldEffect.gameObject.SetActive(true);
		_goldEffect.Play();
		
		iTween.ValueTo(goldValue.gameObject, iTween.Hash(
			"name", "TopBarAniGoldNumber",
			"from", currentGoldNumber,
			"to", _targetGoldNumber,
			"time", 1,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnRollGold",
			"onupdatetarget", gameObject,
			"oncomplete", "OnRollGoldComplete",
			"oncompletetarget", gameObject
		));
		
		// Clearing the flag here means each update rolls the label only once, even if
		// AniGoldNumber is called again before the next update.
		_hasSetTargetGoldNumber = false;
	}
	
	private void OnRollGold(int n)
	{
		goldValue.text = n.ToString();
	}
	
	private void OnRollGoldComplete()
	{
		_goldEffect.Stop();
		_goldEffect.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Same flow as OnGoldUpdate, applied to the dollar label, its effect and the
	/// TopBarAniDollarNumber tween.
	/// </summary>
	private void OnDollorUpdate(int amount)
	{
		bool playSound = true;
		
		int shownAmount = int.Parse(dollorValue.text);
		
		
		_targetDollarNumber = amount;
		_hasSetTargetDollarNumber = true;
		
		if(!manualTriggerAnimation || showCurrencyAniForTutorialTask)
		{
			if(shownAmount < amount)
			{
				AniDollarNumber(shownAmount, playSound);
			}
			else
			{
				iTween.StopByName(dollorValue.gameObject, "TopBarAniDollarNumber");
				
				if(shownAmount != amount)
				{
					if(playSound)
					{
						AudioController.PlayPay();
					}
				}
				
				dollorValue.text = amount.ToString();
				
				_hasSetTargetDollarNumber = false;
				
				_dollarEffect.Stop();
				_dollarEffect.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Mirrors AniGoldNumber for dollars.
	/// </summary>
	public void AniDollarNumber(int currentDollarNumber, bool playSound)
	{
		if(!_hasSetTargetDollarNumber)
			return;
		
		if(currentDollarNumber >= _targetDollarNumber)
		{
			iTween.StopByName(dollorValue.gameObject, "TopBarAniDollarNumber");
			
			if(currentDollarNumber != _targetDollarNumber)
			{
				if(playSound)
				{
					AudioController.PlayPay();
				}
			}
				
			dollorValue.text = _targetDollarNumber.ToString();
			
			_hasSetTargetDollarNumber = false;
			
			_dollarEffect.Stop();
			_dollarEffect.gameObject.SetActive(false);
			
			return;
		}
		
		iTween.StopByName(dollorValue.gameObject, "TopBarAniDollarNumber");
		
		if(currentDollarNumber != _targetDollarNumber)
		{
			if(playSound)
			{
				AudioController.PlayPay();
			}
		}
		
		_dollarEffect.gameObject.SetActive(true);
		_dollarEffect.Play();
		
		iTween.ValueTo(dollorValue.gameObject, iTween.Hash(
			"name", "TopBarAniDollarNumber",
			"from", currentDollarNumber,
			"to", _targetDollarNumber,
			"time", 1,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnRollDollar",
			"onupdatetarget", gameObject,
			"oncomplete", "OnRollDollarComplete",
			"oncompletetarget", gameObject
		));
		
		_hasSetTargetDollarNumber = false;
	}
	
	private void OnRollDollar(int n)
	{
		dollorValue.text = n.ToString();
	}
	
	private void OnRollDollarComplete()
	{
		_dollarEffect.Stop();
		_dollarEffect.gameObject.SetActive(false);
	}
	
	private void OnBlackCoinUpdate(int amount)
	{
		// Black-coin updates are ignored while the bar is hidden; showBlackCoinBar resyncs the
		// label from UserProfile when the bar is shown.
		if(!_blackCoinBar.activeInHierarchy)
			return;
		
		bool playSound = true;
		
		int shownAmount = int.Parse(blackCoinValue.text);
		
		
		_targetBlackCoinNumber = amount;
		_hasSetTargetBlackCoinNumber = true;
		
		if(!manualTriggerAnimation || showCurrencyAniForTutorialTask)
		{
			if(shownAmount < amount)
			{
				AniBlackCoinNumber(shownAmount, playSound);
			}
			else
			{
				iTween.StopByName(blackCoinValue.gameObject, "TopBarAniBlackCoinNumber");
				
				if(shownAmount != amount)
				{
					if(playSound)
					{
						AudioController.PlayPay();
					}
				}
				
				blackCoinValue.text = amount.ToString();
				
				_hasSetTargetBlackCoinNumber = false;
				
				_blackCoinEffect.Stop();
				_blackCoinEffect.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Mirrors AniGoldNumber for black coins.
	/// </summary>
	public void AniBlackCoinNumber(int currentBlackCoinNumber, bool playSound)
	{
		if(!_hasSetTargetBlackCoinNumber)
			return;
		
		if(currentBlackCoinNumber >= _targetBlackCoinNumber)
		{
			iTween.StopByName(blackCoinValue.gameObject, "TopBarAniBlackCoinNumber");
			
			if(currentBlackCoinNumber != _targetBlackCoinNumber)
			{
				if(playSound)
				{
					AudioController.PlayPay();
				}
			}
				
			blackCoinValue.text = _targetBlackCoinNumber.ToString();
			
			_hasSetTargetBlackCoinNumber = false;
			
			_blackCoinEffect.Stop();
			_blackCoinEffect.gameObject.SetActive(false);
			
			return;
		}
		
		iTween.StopByName(blackCoinValue.gameObject, "TopBarAniBlackCoinNumber");
		
		if(currentBlackCoinNumber != _targetBlackCoinNumber)
		{
			if(playSound)
			{
				AudioController.PlayPay();
			}
		}
		
		_blackCoinEffect.gameObject.SetActive(true);
		_blackCoinEffect.Play();
		
		iTween.ValueTo(blackCoinValue.gameObject, iTween.Hash(
			"name", "TopBarAniBlackCoinNumber",
			"from", currentBlackCoinNumber,
			"to", _targetBlackCoinNumber,
			"time", 1,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnRollBlackCoin",
			"onupdatetarget", gameObject,
			"oncomplete", "OnRollBlackCoinComplete",
			"oncompletetarget", gameObject
		));
		
		_hasSetTargetBlackCoinNumber = false;
	}
	
	private void OnRollBlackCoin(int n)
	{
		blackCoinValue.text = n.ToString();
	}
	
	private void OnRollBlackCoinComplete()
	{
		_blackCoinEffect.Stop();
		_blackCoinEffect.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The target is always stored; with manual triggering, the caller runs
	/// expBarView.ApplyWithAnimation later, and the tutorial flag has no effect here.
	/// </summary>
	private void OnExpUpdate(int exp)
	{
		_expBar.Set(exp);
		
		if(!manualTriggerAnimation)
			_expBar.ApplyWithAnimation();
	}


	
	/// <summary>
	/// Rolls the shown glory number to targetGloryNumber over one second, with a flashing green up
	/// arrow for a rise or red down arrow for a fall; returns at once when the two already match.
	/// </summary>
	public void AniGloryNumber()
	{
		if( gloryNumber == targetGloryNumber )
			return;
		
		if(gloryNumber < targetGloryNumber)
		{
			_gloryArrow.gameObject.SetActive(true);
			
			_gloryArrow.SetImageRegion(TextureArrowUp);
			
			_gloryArrow.meshWrapper.Color = Color.green;
		}
		else
		{
			_gloryArrow.gameObject.SetActive(true);
			
			_gloryArrow.SetImageRegion(TextureArrowDown);
			
			_gloryArrow.meshWrapper.Color = Color.red;
		}
			
		// Two parallel one-second tweens run on this object: a 0 to 5 counter for the arrow flash,
		// and the number roll itself.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 5,
			"time", 1,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnFlashUpdate",
			"oncomplete", "OnFlashComplete"
		));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", gloryNumber,
			"to", targetGloryNumber,
			"time", 1,
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnRollGlory"
		));
	}

	/// <summary>
	/// Folding value % 2 through |v - 1| turns the 0..5 sweep into a triangle wave: alpha is 1 at
	/// 0, 0 at 1, 1 at 2, 0.5 at 2.5, and ends at 0 when value reaches 5.
	/// </summary>
	void OnFlashUpdate(float value)
	{
		value = value % 2.0f;
		_gloryArrow.meshWrapper.alpha = Mathf.Abs(value - 1);
	}

	/// <summary>
	/// Restores full alpha before hiding, so the next flash starts visible.
	/// </summary>
	void OnFlashComplete()
	{
		_gloryArrow.meshWrapper.alpha = 1f;
		_gloryArrow.gameObject.SetActive(false);
	}

	/// <summary>
	/// Updates only the shown value and leaves the target alone, so after the roll gloryNumber
	/// equals targetGloryNumber.
	/// </summary>
	void OnRollGlory(int n)
	{
		_gloryValue = n;
		_gloryNumber.text = n.ToString();
	}

	/// <summary>
	/// Setting it jumps the display and also resets the target, cancelling any pending difference;
	/// to animate instead, set targetGloryNumber and call AniGloryNumber.
	/// </summary>
	int gloryNumber
	{
		get
		{
			return _gloryValue;
		}
		set
		{
			_gloryValue = value;
			_gloryNumber.text = value.ToString();
			_targetGloryValue = value;
		}
	}
	
	public int targetGloryNumber
	{
		get
		{
			return _targetGloryValue;
		}
		set
		{
			_targetGloryValue = value;
		}
	}

	void OnReputationLevelUpdate(ReputationLevel level)
	{
		gloryView.reputationLevel = level;
	}
	
	
	public static bool showCurrencyAniForTutorialTask
	{
		get{return _showCurrencyAniForTutorialTask;}
		set{_showCurrencyAniForTutorialTask = value;}
	}

	void OnLevelInit(int level)
	{
		_expBar.level = level;
	}

	/// <summary>
	/// Sets current and target together so ApplyPercentNow draws the fill at once and no animated
	/// gap is left over.
	/// </summary>
	void OnExpInit(int exp)
	{
		_expBar.current = exp;
		_expBar.target = exp;
		_expBar.ApplyPercentNow();
	}
}
