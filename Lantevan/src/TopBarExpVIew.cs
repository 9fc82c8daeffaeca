/*
 * Experience bar for the current level. Setup and the Init handlers place the fill immediately.
 * Set stores a new target, and ApplyWithAnimation runs a coroutine that advances the current value
 * toward it, raising the level and firing delegateOnLevelUp at each threshold and redrawing the
 * fill every frame.
 */
using System;
using UnityEngine;
public class TopBarExpVIew : MonoBehaviour
{
	Action _onLevelUp;
	
	[SerializeField] private NativeTextSprite _levelSprite;
	
	
	[SerializeField] private Sprite _expScroll;
	[SerializeField] private ParticleSystem _dot;
	[SerializeField] private ParticleSystem _full;

	float _currentValue;
	float _targetValue;
	
	float _capacity;
	
	int _level;

	/// <summary>
	/// The explicit accessors store subscribers in _onLevelUp, which the animation coroutine
	/// invokes directly.
	/// </summary>
	public event Action delegateOnLevelUp
	{
		add
		{
			_onLevelUp = (Action)System.Delegate.Combine(_onLevelUp, value);
		}

		remove
		{
			_onLevelUp = (Action)System.Delegate.Remove(_onLevelUp, value);
		}
	}

	void Awake () 
	{
	}
	
	public void Setup()
	{
		int currentLevel = UserProfile.level;
		_currentValue = UserProfile.exp;
		_targetValue = _currentValue;
		
		level = currentLevel;
		
		ApplyPercentNow();
	}

	public int level
	{
		get
		{
			return _level;
		}

		set
		{
			_level = value;
			_levelSprite.text = "LV" + value;
		}
	}
	
	public void ApplyPercentNow()
	{
		_expScroll.meshWrapper.Part = new Rect(0, 0, CalculatePercent(), 1);
		
		// The dot follows the fill's edge: a percent of 0.25 gives x = -45 + 25 - 2.38 = -22.38.
		_dot.transform.localPosition = new Vector3(-45 + 100 * CalculatePercent() - 2.38f, 0, 0);   
	}

	/// <summary>
	/// Returns the fraction of the current level's span: with GetUpgradeExp(level-1) = 100,
	/// GetUpgradeExp(level) = 300 and current at 150, it returns 0.25. A span of zero or less
	/// returns 0.
	/// </summary>
	float CalculatePercent()
	{
		if(LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level-1) <= 0)
			return 0;
		return (_currentValue - LevelAndGloryData.GetUpgradeExp(level-1)) / (LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level-1)); 
	}
	
	public void ApplyWithAnimation()
	{
		StartCoroutine(RoutineApplyWithAnimation());
	}

	System.Collections.IEnumerator RoutineApplyWithAnimation()
	{
		_dot.Play();
		float startTime = Time.time;
		
		
		float leveupExp = LevelAndGloryData.GetUpgradeExp(level);
		// Speed is one level's span per second, so each level takes about a second to fill
		// whatever its size.
		float speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level-1); //per second
		
		while(_currentValue < _targetValue)
		{
			_currentValue += Time.deltaTime * speed;
			if(_currentValue > _targetValue)
				_currentValue = _targetValue;
				
			if(_currentValue >= leveupExp)
			{
				// At the maximum level the loop stops without drawing this frame's value.
				if(LevelAndGloryData.isLevelMax(level,(int)_currentValue))
					break;
				level++;
				if(_onLevelUp != null)
					_onLevelUp();
				
				_full.Play();
				
				leveupExp = LevelAndGloryData.GetUpgradeExp(level);
				speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level-1);
			}
			
			ApplyPercentNow();
			
			yield return 0;
		}
		
		// Keeps the dot effect playing for at least half a second after the coroutine started.
		float deltaTime = Time.time - startTime;
		if(deltaTime > 0.5f)
			_dot.Stop ();
		else
		{
			yield return new WaitForSeconds(0.5f - deltaTime);
			_dot.Stop ();
		}
			
	}
	
	public void Set(float targetValue)
	{
		_targetValue = targetValue;
	}

	public float current
	{
		get
		{
			return _currentValue;
		}

		set
		{
			_currentValue = value;
		}
	}

	public float target
	{
		get
		{
			return _targetValue;
		}

		set
		{
			_targetValue = value;
		}
	}
}
