/*
 * Shows a level-up dialog whose experience bar fills from the start of the current level up to a
 * target, stepping through levels as it crosses thresholds. Setup sets the level and places
 * _currentExp at that level's starting threshold from LevelAndGloryData. It then stores _targetExp
 * and draws the empty bar. OnShow fades the mask and drops the dialog in, and when the dialog
 * arrives ApplyWithAnimation spins the level bar and starts the fill coroutine. Each threshold
 * crossed raises the level, stops the spin, plays the level-up effect and shakes the camera.
 * ApplyPercentNow redraws the bar from _currentExp on every frame.
 */
using UnityEngine;
using System.Collections;

public class LevelUpDialog : IDialog
{
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private Sprite _dialog;

	[SerializeField]
	private NativeTextSprite _levelText;

	[SerializeField]
	private Sprite _scroll;

	[SerializeField]
	private Sprite _scrollTop;

	[SerializeField]
	private Sprite _dollarBar;

	[SerializeField]
	private NativeTextSprite _dollar;

	[SerializeField]
	private Sprite _goldBar;

	[SerializeField]
	private NativeTextSprite _gold;

	[SerializeField]
	private CommonButton _okBtn;

	[SerializeField]
	private NativeTextSprite _description;

	[SerializeField]
	private GameObject _levelBar;

	[SerializeField]
	private GameObject _circleLeft;

	/// <summary>
	/// Cached in Awake for ShakeCamera.
	/// </summary>
	private Camera2D _camera;

	[SerializeField]
	private ParticleSystem _effectExp;

	[SerializeField]
	private GameObject _effectCircleBar;

	[SerializeField]
	private ParticleSystem _effectCircle;

	[SerializeField]
	private ParticleSystem _effectLevelUp;
	
	/// <summary>
	/// Set only through the level property, so the label always matches it.
	/// </summary>
	private int _level;
	
	/// <summary>
	/// Stored as floats so the per-frame increments in the fill routine can be fractional.
	/// </summary>
	private float _currentExp;
	private float _targetExp;

	
	private void Awake()
	{
		_mask.touchableObject.SetDownEvent(() => true);
		_description.text = StringConfig.GetString("textLevelUp");

		_camera = Camera2D.instance;

		// The effects start stopped; only the fill and level-up steps play them.
		_effectExp.Stop();
		_effectCircle.Stop();
		_effectLevelUp.Stop();
	}
	
	
	public void Setup(LevelUpDialogSetting setting)
	{
		level = setting.currentLevel;
		// Starting at the previous level's threshold makes CalculatePercent return 0, so the bar
		// opens empty.
		_currentExp = LevelAndGloryData.GetUpgradeExp(level - 1);
		_targetExp = setting.targetExp;

		SetReward(setting.dollar, setting.gold);

		SetOKEvent(setting.onOK);
		
		ApplyPercentNow();
	}
	
	// --------------------------------------------------- life cycle

	private int level
	{
		set
		{
			_level = value;
			_levelText.text = value.ToString();
		}
		get
		{
			return _level;
		}
	}
	
	private void ApplyPercentNow()
	{
		float d = CalculatePercent();
		// Part clips the bar sprite to the fraction d of its width.
		_scroll.meshWrapper.Part = new Rect(0, 0, d, 1);

		// The tip marker moves 240 units per full bar below 90% and 120 units above it. Both
		// formulas give x = 68 at d = 0.9, and d = 1 gives 80; below the switch, d = 0.5 gives
		// -28.
		if (d >= 0.9f) {
			_scrollTop.transform.localPosition = new Vector3(68 + 120 * (d - 0.9f), 0.5f, -2);
			_effectExp.transform.localPosition = new Vector3(123 + 120 * (d - 0.9f), 0f, 0f);
		} else {
			_scrollTop.transform.localPosition = new Vector3(-148 + 240 * (d), 0.5f, -2);
			_effectExp.transform.localPosition = new Vector3(-93 + 240 * (d), 0f, 0f);
		}
	}
	
	private float CalculatePercent()
	{
		// The fraction of the current level's span covered; for example, thresholds 100 and 300
		// with 250 exp give 150 / 200 = 0.75.
		return (_currentExp - LevelAndGloryData.GetUpgradeExp(level - 1)) / 
			(LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level -1 ));
	}
	
	private void ApplyWithAnimation()
	{
		// Stops any earlier fill routine so that only one of them moves _currentExp.
		StopAllCoroutines();
		StartCoroutine(RoutineApplyWithAnimation());

		AniLevelBar();
		AudioController.Play("levelupBar");
	}
	
	IEnumerator RoutineApplyWithAnimation()
	{

		_effectExp.Play();

		float leveupExp = LevelAndGloryData.GetUpgradeExp(level);
		// speed equals one level's span per second, so each level takes about one second to fill
		// whatever its size.
		float speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level - 1);

		while(_currentExp < _targetExp)
		{
			_currentExp += Time.deltaTime * speed;
			// Clamped so the last frame lands exactly on the target.
			if(_currentExp > _targetExp)
			{
				_currentExp = _targetExp;
			}

			if(_currentExp >= leveupExp)
			{
				// At max level the loop ends and the bar is not advanced any further.
				if(LevelAndGloryData.isLevelMax(level, (int)_currentExp))
				{
					break;
				}

				// After the increment, leveupExp and speed are recomputed for the new level, so
				// the next span also fills in about a second.
				level++;

				StopLevelBar();
				ShakeCamera();

				leveupExp = LevelAndGloryData.GetUpgradeExp(level);
				speed = leveupExp - LevelAndGloryData.GetUpgradeExp(level - 1);
			}
			ApplyPercentNow();

			// Each pass of the loop waits one frame.
			yield return 0;
		}

		_effectExp.Stop();
	}

	private void SetReward(int dollar, int gold)
	{
		// The amount texts are written even when their bar is hidden for a zero or negative value.
		_dollarBar.gameObject.SetActive(dollar > 0);
		_dollar.text = dollar.ToString();
		_goldBar.gameObject.SetActive(gold > 0);
		_gold.text = gold.ToString();

		// The dollar bar takes the left slot when shown; otherwise gold moves left, so dollar 0
		// and gold 20 puts gold at -45.
		if(dollar > 0)
		{
			_dollarBar.transform.localPosition = new Vector3(-45f, -12f, -1f);
			_goldBar.transform.localPosition = new Vector3(60f, -12f, -1f);
		}
		else
		{
			_goldBar.transform.localPosition = new Vector3(-45f, -12f, -1f);
			_dollarBar.transform.localPosition = new Vector3(60f, -12f, -1f);
		}
	}
	
	private void SetOKEvent(System.Action action)
	{
		_okBtn.touchableObject.SetClickEvent(() => 
		                                     {
			if(action != null)
				action();
			Hide();
		}
		                                     );
	}
	
	// --------------------------------------------------- show
	
	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);

		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 500, -1));
		_dialog.transform.localPosition = pos;
		
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", (int)0,
			"to", (float)0.902f,
			"time", (float)0.5f,
			"onupdate", "OnMaskUpdate",
			"oncomplete", "AniDialog"
			));
	}
	
	private void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	private void AniDialog()
	{
		AudioController.Play("appearDown");

		Vector3 pos = Camera2D.instance.FitPosition(new Vector3(0, 0, -1));
		// When the dialog arrives, ApplyWithAnimation starts the fill.
		iTween.MoveTo(_dialog.gameObject, iTween.Hash(
			"position", pos,
			"islocal", true,
			"time", (float)0.5f,
			"easetype", iTween.EaseType.easeOutElastic,
			"oncompletetarget", gameObject,
			"oncomplete", "ApplyWithAnimation"
			));
	}
	
	private void AniLevelBar()
	{
		iTween.Stop(_levelBar);
		iTween.Stop(_effectCircleBar);
		
		_effectCircle.Play();
		
		// Spins the bar toward -36000 degrees; StopLevelBar halts it at the first level-up.
		iTween.RotateTo(_levelBar, iTween.Hash(
			"islocal", true,
			"z", -36000,
			"speed", 10000,
			"EaseType", iTween.EaseType.easeInCirc
			));
	}
	
	private void StopLevelBar()
	{
		iTween.Stop(_levelBar);
		iTween.Stop(_effectCircleBar);
		
		_effectCircle.Stop();
		_effectLevelUp.Play();
		
		AudioController.Play("explosion");
	}
	
	private void ShakeCamera()
	{
		
		// MoveFrom starts the camera 35 units off on y and lets it spring back to its place over
		// 0.35 seconds.
		iTween.MoveFrom(_camera.gameObject, iTween.Hash(
			"y", 35,
			"time", 0.35f,
			"easetype", iTween.EaseType.easeOutElastic
			));
	}
	
	// --------------------------------------------------- hide
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		iTween.Stop(_levelBar);
		iTween.Stop(_effectCircleBar);
		// Also stops the mask tween running on this object.
		iTween.Stop(gameObject);
		
		_effectExp.Stop();
		_effectCircle.Stop();
		_effectLevelUp.Stop();
		// Deactivating the object also ends the fill coroutine.
		gameObject.SetActive(false);
	}
	
	// --------------------------------------------------- interface
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
