/*
 * Top-bar player panel with an avatar, a name, a level and an experience bar. Setup reads the
 * level and experience from UserProfile and draws the bar at once. Callers can instead Set a
 * higher target and call ApplyWithAnimation, which fills the bar over time and raises the level
 * each time a threshold is crossed. The fill is the share of the current level's experience span,
 * taken from LevelAndGloryData.
 */
using UnityEngine;
using System.Collections;
using System;

public class TopBarPlayerInfoItemView : MonoBehaviour
{
	[SerializeField]
	GameObject PrefabAvatar;
	AvatarView _avatar;
	
	[SerializeField]
	NativeTextSprite _playerName;

	[SerializeField]
	TouchableObject _touch;
	
	[SerializeField]
	NativeTextSprite _levelSprite;
	[SerializeField]
	Sprite _expScroll;
	
	float _currentValue;
	float _targetValue;
	float _capacity;
	int _level;
	
	bool _canDoClickEvent = true;
	
	void Awake()
	{
		// Reading avatar here creates it on first use, so the avatar exists and is placed as soon
		// as the component wakes.
		avatar.transform.localPosition = new Vector3(-47.7f, -0.8f, -1.0f);
	}

	public void SetOpenEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (action != null && canDoClickEvent)
			{
				action();
			}
		});
	}
	
	public AvatarView avatar
	{
		get
		{
			if (_avatar == null)
			{
				_avatar = ((GameObject)GameObject.Instantiate(PrefabAvatar)).GetComponent<AvatarView>();
				_avatar.transform.parent = transform;
				_avatar.transform.localScale = new Vector3(0.37f, 0.37f, 1.0f);
				_avatar.showLevelBar = false;
			}

			return _avatar;
		}
	}

	public string playerName
	{
		set
		{
			// Names are clipped to 135 units wide.
			_playerName.SetClipTextWithLimitWidth(value, 135.0f);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Setup()
	{
		int lv = UserProfile.level;
		_currentValue = UserProfile.exp;
		_targetValue = _currentValue;
		level = lv;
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
			_levelSprite.text = "Lv " + value;
			_levelSprite.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	public void ApplyPercentNow()
	{
		_expScroll.meshWrapper.Part = new Rect(0.0f, 0.0f, CalculatePercent(), 1.0f);
	}

	float CalculatePercent()
	{
		// A span of zero or less gives an empty bar instead of a division by zero or a negative
		// fill.
		if (LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level - 1) <= 0)
		{
			return 0.0f;
		}
		
		// With 100 as the previous level's threshold and 300 as this level's, experience 150 gives
		// (150-100)/200 = 0.25.
		return (_currentValue - LevelAndGloryData.GetUpgradeExp(level - 1)) / (LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level - 1));
	}
	
	public void ApplyWithAnimation()
	{
		StartCoroutine(RoutineApplyWithAnimation());
	}
	
	IEnumerator RoutineApplyWithAnimation()
	{
		float startTime = Time.time;
		float leveupExp = LevelAndGloryData.GetUpgradeExp(level);
		// The speed is one full level span per second, so each level takes about a second to fill
		// whatever its size.
		float speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level - 1);
		while(_currentValue < _targetValue)
		{
			_currentValue += Time.deltaTime * speed;
			if (_currentValue > _targetValue)
			{
				_currentValue = _targetValue;
			}
			if (_currentValue >= leveupExp)
			{
				// At the maximum level the loop stops, and the bar stays as it was last drawn.
				if (LevelAndGloryData.isLevelMax(level, (int)_currentValue))
				{
					break;
				}
				++level;
				leveupExp = LevelAndGloryData.GetUpgradeExp(level);
				speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level - 1);
			}
			ApplyPercentNow();
			yield return 0;
		}
		// Pads the routine so that it lasts at least half a second.
		float deltaTime = Time.time - startTime;
		if (deltaTime > 0.5f)
		{
			
		}
		else 
		{
			yield return new WaitForSeconds(0.5f - deltaTime);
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
	
	public bool canDoClickEvent
	{
		get
		{
			return _canDoClickEvent;
		}
		set
		{
			_canDoClickEvent = value;
		}
	}
}
