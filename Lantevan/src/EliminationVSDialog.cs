/*
 * Drives a head-to-head knockout match screen with a round banner, a status bar and two player
 * panels, each panel showing an avatar, a name, a time score and a greyed-out look. Callers set
 * round and status. Both setters turn child objects on and off, and the status setter also moves
 * the mask. StartTimeCount stores an absolute target time and starts a coroutine that rewrites the
 * countdown once per second, then calls the done callback when time runs out. OnShow scales the
 * dialog in and fades the mask, and its completion handler resumes a running countdown from the
 * stored target and slides the player bars in. The auto-hide logic and OnShow both call
 * StopAllCoroutines, which also halts any countdown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class EliminationVSDialog : IDialog
{
	[SerializeField]
	private Sprite _highLight;

	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private GameObject _roundBar;
	[SerializeField]
	private NativeTextSprite _round;

	[SerializeField]
	private GameObject _roundFinalBar;
	[SerializeField]
	private Sprite _roundFinalIcon;
	[SerializeField]
	private NativeTextSprite _roundFinalTitle;

	[SerializeField]
	private GameObject _statusBar;
	[SerializeField]
	private Sprite _statusBarBG;
	[SerializeField]
	private NativeTextSprite _startingSoon;
	[SerializeField]
	private NativeTextSprite _timeCount;
	[SerializeField]
	private NativeTextSprite _waitingOpponent;
	[SerializeField]
	private GameObject _statusWinBar;
	[SerializeField]
	private NativeTextSprite _youWin;
	[SerializeField]
	private NativeTextSprite _champion;
	[SerializeField]
	private GameObject _statusLoseBar;	
	[SerializeField]
	private NativeTextSprite _youLose;
	[SerializeField]
	private NativeTextSprite _RunnerUp;

	private Action _onDone;
	private DateTime _targetTime;

	[SerializeField]
	private GameObject _touchBar;
	[SerializeField]
	private TouchableObject _touch;

	[SerializeField]
	private GameObject _playerBar;

	[SerializeField]
	private GameObject _leftBar;
	[SerializeField]
	private Sprite _leftBarBG;

	[SerializeField]
	private GameObject _leftAvatarBar;

	[SerializeField]
	private GameObject _leftTimeScoreBar;
	[SerializeField]
	private Sprite _leftTimeScoreBarBG;
	[SerializeField]
	private NativeTextSprite _leftTimeScore;

	[SerializeField]
	private GameObject _leftNameBar;
	[SerializeField]
	private RGBARectangle _leftNameBarBG;
	[SerializeField]
	private NativeTextSprite _leftName;

	[SerializeField]
	private Sprite _leftX;

	[SerializeField]
	private GameObject _rightBar;
	[SerializeField]
	private Sprite _rightBarBG;

	[SerializeField]
	private GameObject _rightAvatarBar;

	[SerializeField]
	private GameObject _rightTimeScoreBar;
	[SerializeField]
	private Sprite _rightTimeScoreBarBG;
	[SerializeField]
	private NativeTextSprite _rightTimeScore;

	[SerializeField]
	private GameObject _rightNameBar;
	[SerializeField]
	private RGBARectangle _rightNameBarBG;
	[SerializeField]
	private NativeTextSprite _rightName;

	[SerializeField]
	private Sprite _rightX;

	[SerializeField]
	private GameObject PrefabAvatarView;
	private AvatarView _leftAvatar;
	private AvatarView _rightAvatar;


	private int _roundCount = 1;

	void Awake()
	{
		// The down handler returns true for every press on the mask, and the same is done for
		// _touch below.
		_mask.touchableObject.SetDownEvent(()=>{
			return true;
		});

		// The final-round title is laid out here, before round is set, so the final banner is
		// already positioned when a round of 3 or more shows it.
		SetRoundFinalTitle();

		// These go through the property setters rather than the fields, so the child objects'
		// visibility matches round 1 and StartingSoon from the start.
		round = 1;
		status = Status.StartingSoon;

		// Starting the target at now means a ReStartTimeCount before any StartTimeCount gets a
		// span of zero or less and stops at once, with _onDone still null.
		_targetTime = DateTime.Now;

		_touch.SetDownEvent(()=>{
			return true;
		});

		// SetPlayerBar reads leftAvatar and rightAvatar, so both avatars are instantiated during
		// Awake.
		SetPlayerBar();
	}

	/// <summary>
	/// Moves the avatars to their panel offsets, overriding the 0,0 position set by the lazy
	/// getters. Also hides and zeroes both time scores (shown as "0.000 s"), clears the grey state
	/// and places the player and status bars.
	/// </summary>
	private void SetPlayerBar()
	{
		leftAvatar.transform.localScale = new Vector3(1.0f, 1.0f, 1f);
		leftAvatar.transform.localPosition = new Vector3(61f, 0f, -1f);
		rightAvatar.transform.localScale = new Vector3(1.0f, 1.0f, 1f);
		rightAvatar.transform.localPosition = new Vector3(-27f, 0f, -1f);


		isLeftTimeScoreVisible = false;
		isRightTimeScoreVisible = false;
		leftTimeScore = 0f;
		rightTimeScore = 0f;

		isLeftGray = false;
		isRightGray = false;

		_playerBar.transform.localPosition = new Vector3(0f, 0f, -3f);
		_statusBar.transform.localPosition = new Vector3(0f, 125f, -1.5f);
	}

	private void SetRoundFinalTitle()
	{
		_roundFinalTitle.text = StringConfig.GetString("KnockoutPrepareFinalRound");

		// The length is the title's rendered width in parent units plus 40 of padding, and the
		// icon goes at minus half of it. For example, a local width of 200 at scale 0.5 gives a
		// length of 140, so the icon sits at x = -70.
		float len = _roundFinalTitle.textMesh.LocalSize.x * _roundFinalTitle.transform.localScale.x + 40f;
		float x = - len / 2f;

		_roundFinalIcon.transform.localPosition = new Vector3(x, 11.85f, -1f);
		_roundFinalBar.transform.localPosition = new Vector3(20f, 0f, 0f);
	}

	/// <summary>
	/// Values below 3 show the numbered round label with You Win / You Lose, and 3 or more show the
	/// final banner with Champion / Runner Up. The label text is formatted with the value even
	/// while it is hidden.
	/// </summary>
	public int round
	{
		get
		{
			return _roundCount;
		}
		set
		{
			_roundCount = value;

			_round.gameObject.SetActive(value < 3);
			_roundFinalBar.gameObject.SetActive(value >= 3);			
			_round.text = String.Format(StringConfig.GetString("KnockoutPrepareRound"), value);



			_youWin.gameObject.SetActive(value < 3);
			_champion.gameObject.SetActive(value >= 3);

			_youLose.gameObject.SetActive(value < 3);
			_RunnerUp.gameObject.SetActive(value >= 3);
		}
	}

	public enum Status
	{
		StartingSoon,
		TimeCount,
		WaitingOpponent,
		Win,
		Lose,
	}

	private Status _status;
	/// <summary>
	/// Each case turns on only its own status child. TimeCount moves the mask according to the
	/// camera fit, and the other cases put it back at the origin. WaitingOpponent leaves time-score
	/// visibility alone so the scores just set stay visible, and Win and Lose leave the scores and
	/// grey state untouched.
	/// </summary>
	public Status status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;

			switch(value)
			{
			case Status.StartingSoon:
				_startingSoon.gameObject.SetActive(true);
				_timeCount.gameObject.SetActive(false);
				_waitingOpponent.gameObject.SetActive(false);
				_statusWinBar.SetActive(false);
				_statusLoseBar.SetActive(false);
				_touchBar.SetActive(false);
				isLeftTimeScoreVisible = false;
				isRightTimeScoreVisible = false;
				isLeftGray = false;
				isRightGray = false;
				_mask.transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			case Status.TimeCount:
				_startingSoon.gameObject.SetActive(false);
				_timeCount.gameObject.SetActive(true);
				_waitingOpponent.gameObject.SetActive(false);
				_statusWinBar.SetActive(false);
				_statusLoseBar.SetActive(false);
				_touchBar.SetActive(false);
				isLeftTimeScoreVisible = false;
				isRightTimeScoreVisible = false;
				isLeftGray = false;
				isRightGray = false;
				// The mask's y follows the fitted y of the design point (0, -240) plus 595, so its
				// placement depends on the Camera2D fit for the current screen.
				var pos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, 0f));
				_mask.transform.localPosition = new Vector3(0f, pos.y + 595f, 1f);
				break;
			case Status.WaitingOpponent:
				_startingSoon.gameObject.SetActive(false);
				_timeCount.gameObject.SetActive(false);
				_waitingOpponent.gameObject.SetActive(true);
				_statusWinBar.SetActive(false);
				_statusLoseBar.SetActive(false);
				_touchBar.SetActive(true);
				isLeftGray = false;
				isRightGray = false;
				_mask.transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			case Status.Win:
				_startingSoon.gameObject.SetActive(false);
				_timeCount.gameObject.SetActive(false);
				_waitingOpponent.gameObject.SetActive(false);
				AniStatusWinBar();
				_statusLoseBar.SetActive(false);

				// The round rule is applied again here, so the win bar shows Champion from round 3
				// on.
				_youWin.gameObject.SetActive(round < 3);
				_champion.gameObject.SetActive(round >= 3);

				_mask.transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			case Status.Lose:
				_startingSoon.gameObject.SetActive(false);
				_timeCount.gameObject.SetActive(false);
				_waitingOpponent.gameObject.SetActive(false);
				_statusWinBar.SetActive(false);
				AniStatusLoseBar();

				_youLose.gameObject.SetActive(round < 3);
				_RunnerUp.gameObject.SetActive(round >= 3);

				_mask.transform.localPosition = new Vector3(0f, 0f, 1f);
				break;
			}
		}
	}

	/// <summary>
	/// Switches to TimeCount and stores target = now + time together with the callback, so
	/// ReStartTimeCount can resume later. A zero or negative time shows 0 and calls onDone
	/// synchronously. On an inactive object no coroutine can start, and OnShowComplete resumes from
	/// the stored target when the dialog is shown.
	/// </summary>
	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		status = Status.TimeCount;
		_targetTime = DateTime.Now.Add(time);
		_onDone = onDone;

		if(time <= TimeSpan.Zero)
		{
			timeRemain = TimeSpan.Zero;

			if(onDone != null) onDone();
			return;
		}

		if(!gameObject.activeInHierarchy) return;
		if(!gameObject.activeSelf) return;

		StartCoroutine(RoutineTimeCount(time, onDone));
	}

	/// <summary>
	/// Recomputes what is left from the stored target. For example, if a 10 s count began while the
	/// dialog was hidden and the dialog finishes showing 3 s later, the count restarts at about 7
	/// s. If the target has already passed, onDone runs immediately.
	/// </summary>
	public void ReStartTimeCount()
	{
		_timeRemain = _targetTime - DateTime.Now;
		StartTimeCount(_timeRemain, _onDone);
	}

	/// <summary>
	/// Elapsed time comes from Time.realtimeSinceStartup and is subtracted from the original span
	/// each tick, so the display does not drift with the per-tick waits. With a span of 5 s, the
	/// ticks show about 4, 3, 2, 1, then onDone runs once the remainder is 0 or less.
	/// </summary>
	IEnumerator RoutineTimeCount(TimeSpan span, Action onDone)
	{
		var startTime = Time.realtimeSinceStartup;

		// Stops any pulse left on the label and resets its scale, so the first pulse starts from
		// 1.
		iTween.Stop(_timeCount.gameObject);
		_timeCount.transform.localScale = new Vector3(1f, 1f, 1f);
		timeRemain = span;

		while(true)
		{
			// Each tick pulses the label up to 1.6x over 0.5 s and back over the next 0.5 s,
			// filling the one-second wait.
			iTween.ScaleTo(_timeCount.gameObject, iTween.Hash("scale", new Vector3(1.6f, 1.6f, 1f), "time", 0.5f, "islocal", true));
			iTween.ScaleTo(_timeCount.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1f), "time", 0.5f, "islocal", true, "delay", 0.5f));
			yield return new WaitForSeconds(1f);

			timeRemain = span.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - startTime));

			if(timeRemain <= TimeSpan.Zero)
			{
				if(onDone != null) onDone();
				yield break;
			}
		}
	}

	private TimeSpan _timeRemain;
	/// <summary>
	/// The setter shows whole seconds truncated toward zero: 4.9 s shows "4" and -0.3 s shows "0".
	/// </summary>
	private TimeSpan timeRemain
	{
		get
		{
			return _timeRemain;
		}
		set
		{
			_timeRemain = value;
			_timeCount.text = ((int)value.TotalSeconds).ToString();
		}
	}
	
	/// <summary>
	/// The first read instantiates the avatar prefab under the left avatar bar, with the frame on
	/// and clipping off. Later reads return the same instance, so any property that touches
	/// leftAvatar, such as isLeftGray, creates it.
	/// </summary>
	public AvatarView leftAvatar
	{
		get
		{
			if(_leftAvatar == null) 
			{
				_leftAvatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_leftAvatar.transform.parent = _leftAvatarBar.transform;
				_leftAvatar.transform.localScale = new Vector3(1.0f, 1.0f, 1f);
				_leftAvatar.transform.localPosition = new Vector3(0f, 0f, -1f);
				_leftAvatar.clip = false;
				_leftAvatar.hasFrame = true;
			}

			return _leftAvatar;
		}
	}

	public AvatarView rightAvatar
	{
		get
		{
			if(_rightAvatar == null) 
			{
				_rightAvatar = (Instantiate(PrefabAvatarView) as GameObject).GetComponent<AvatarView>();
				_rightAvatar.transform.parent = _rightAvatarBar.transform;
				_rightAvatar.transform.localScale = new Vector3(1.0f, 1.0f, 1f);
				_rightAvatar.transform.localPosition = new Vector3(0f, 0f, -1f);
				_rightAvatar.clip = false;
				_rightAvatar.hasFrame = true;
			}

			return _rightAvatar;
		}
	}

	public bool isLeftTimeScoreVisible
	{
		set
		{
			_leftTimeScoreBar.SetActive(value);
		}
	}

	public float leftTimeScore
	{
		set
		{
			// The "F3" format gives three decimals in the current culture, so 12.3456 becomes
			// "12.346 s".
			_leftTimeScore.text = value.ToString("F3") + " s";
		}
	}

	public bool isRightTimeScoreVisible
	{
		set
		{
			_rightTimeScoreBar.SetActive(value);
		}
	}

	public float rightTimeScore
	{
		set
		{
			_rightTimeScore.text = value.ToString("F3") + " s";
		}
	}

	public string leftPlayerName
	{
		set
		{
			// The name is clipped to a width of 125.
			_leftName.SetClipTextWithLimitWidth(value, 125f);
		}
	}

	public string rightPlayerName
	{
		set
		{
			_rightName.SetClipTextWithLimitWidth(value, 125f);
		}
	}

	/// <summary>
	/// True shows the X marker, flags the avatar grey, sends the greyscale shader name to the
	/// avatar and its children, and greys the name and score text. False undoes each of these
	/// steps.
	/// </summary>
	public bool isLeftGray
	{
		set
		{
			if(value)
			{
				_leftX.gameObject.SetActive(true);
				leftAvatar.isGray = true;
				// DontRequireReceiver means no error is raised if no component under the avatar
				// handles ChangeShaderTo.
				leftAvatar.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				_leftName.textMesh.Color = Color.gray;
				_leftTimeScore.textMesh.Color = Color.gray;
			}
			else
			{
				_leftX.gameObject.SetActive(false);
				leftAvatar.isGray = false;
				leftAvatar.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				_leftName.textMesh.Color = Color.white;
				_leftTimeScore.textMesh.Color = Color.white;
			}
	
		}
	}

	public bool isRightGray
	{
		set
		{
			if(value)
			{
				_rightX.gameObject.SetActive(true);
				rightAvatar.isGray = true;
				rightAvatar.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				_rightName.textMesh.Color = Color.gray;
				_rightTimeScore.textMesh.Color = Color.gray;
			}
			else
			{
				_rightX.gameObject.SetActive(false);
				rightAvatar.isGray = false;
				rightAvatar.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				_rightName.textMesh.Color = Color.white;
				_rightTimeScore.textMesh.Color = Color.white;
			}
		}
	}

	private bool _showAnimation = true;
	/// <summary>
	/// The flag is read only in OnShow and OnShowComplete, so a change takes effect on the next
	/// show.
	/// </summary>
	public bool showAnimation
	{
		get
		{
			return _showAnimation;
		}
		set
		{
			_showAnimation = value;
		}
	}

	private int _autoHideSecond;
	/// <summary>
	/// A positive value restarts the auto-hide timer from zero, and zero or less cancels it. Both
	/// paths call StopAllCoroutines, which also ends a running countdown. When the object is
	/// inactive, OnShow starts the timer later.
	/// </summary>
	public int autoHideSecond
	{
		get
		{
			return _autoHideSecond;
		}
		set
		{
			_autoHideSecond = value;

			if(value > 0)
			{
				StopAllCoroutines();

				if(gameObject.activeInHierarchy)
					StartCoroutine(RoutineAutoHide());
			}
			else
			{
				StopAllCoroutines();
			}
		}
	}

	/// <summary>
	/// The show sequence activates the object and stages the side bars, offscreen when animating
	/// and at rest otherwise. It then resets the auto-hide timer, scales the dialog up from 0 and
	/// fades the mask alpha from 0 to 0.73 over 0.2 s.
	/// </summary>
	protected override void OnShow ()
	{
		gameObject.SetActive(true);

		if(showAnimation)
			InitAni();
		else
			ResetAni();

		if(autoHideSecond > 0)
		{
			// This also stops a running countdown coroutine, and OnShowComplete restarts it if the
			// status is still TimeCount.
			StopAllCoroutines();

			if(gameObject.activeInHierarchy)
				StartCoroutine(RoutineAutoHide());
		}
		else
		{
			StopAllCoroutines();
		}

		// ani show
		iTween.Stop(_dialog);
		iTween.Stop(gameObject);

		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0.02745098f, 0.047058824f, 0f);

		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		// iTween calls OnMaskUpdate and OnShowComplete on this object by name, so those method
		// names must stay as they are.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 0.73f, "time", 0.2f, "onupdate", "OnMaskUpdate", "oncomplete", "OnShowComplete"));
	}

	private IEnumerator RoutineAutoHide()
	{
		// The wait uses scaled game time, and the seconds are read once when the coroutine starts.
		yield return new WaitForSeconds((float)autoHideSecond);
		Hide();
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0f, 0.02745098f, 0.047058824f, alpha);
	}

	void OnShowComplete()
	{
		if(status == Status.TimeCount)
			ReStartTimeCount();

		if(showAnimation)
			AniLeftAndRightBar();
	}

	/// <summary>
	/// Parks the bars offscreen at x -670 and 650 (y ±170) and hides them until AniLeftAndRightBar
	/// moves them in.
	/// </summary>
	private void InitAni()
	{
		iTween.Stop(_leftBar);
		iTween.Stop(_rightBar);

		_leftBar.transform.localPosition = new Vector3(-670f, 170f, -1f);
		_rightBar.transform.localPosition = new Vector3(650f, -170f, -0.5f);

		_leftBar.SetActive(false);
		_rightBar.SetActive(false);
	}

	/// <summary>
	/// Uses the same resting positions that AniLeftAndRightBar tweens to.
	/// </summary>
	private void ResetAni()
	{
		iTween.Stop(_leftBar);
		iTween.Stop(_rightBar);

		_leftBar.transform.localPosition = new Vector3(-188f, 0f, -1f);
		_rightBar.transform.localPosition = new Vector3(206, 0, -0.5f);

		_leftBar.SetActive(true);
		_rightBar.SetActive(true);
	}

	private void AniLeftAndRightBar()
	{
		_leftBar.SetActive(true);
		_rightBar.SetActive(true);
		
		iTween.MoveTo(_leftBar, iTween.Hash("islocal", true, "position", new Vector3(-188f, 0f, -1f), "time", 0.5f, "EaseType", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(_rightBar, iTween.Hash("islocal", true, "position", new Vector3(206, 0, -0.5f), "time", 0.5f, "EaseType", iTween.EaseType.easeOutElastic));
	}
		
	/// <summary>
	/// While the dialog is inactive or not yet at full scale, for example during the 0.2 s open,
	/// the bar is placed at rest and the touch bar is shown at once. Otherwise the bar drops from
	/// 4x at the fitted point (0, 200) to the origin at 1x over 0.25 s, and ShowTouchBar runs on
	/// completion.
	/// </summary>
	private void AniStatusWinBar()
	{
		_statusWinBar.SetActive(true);
		if(!gameObject.activeInHierarchy || _dialog.transform.localScale != Vector3.one)
		{
			iTween.Stop(_statusWinBar);
			_statusWinBar.transform.localScale = new Vector3(1f, 1f, 1f);
			_statusWinBar.transform.localPosition = new Vector3(0f, 0f, 0f);
			_touchBar.SetActive(true);
			return;
		}
		
		_statusWinBar.transform.localScale = new Vector3(4f, 4f, 1f);
		var pos = Camera2D.instance.FitPosition(new Vector3(0f, 200f, 0f));
		_statusWinBar.transform.localPosition = pos;
		
		iTween.ScaleTo(_statusWinBar, iTween.Hash("islocal", true, "scale", Vector3.one, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(_statusWinBar, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce, "oncomplete", "ShowTouchBar", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Follows the same rules as AniStatusWinBar, applied to the lose bar.
	/// </summary>
	private void AniStatusLoseBar()
	{
		_statusLoseBar.SetActive(true);
		if(!gameObject.activeInHierarchy || _dialog.transform.localScale != Vector3.one)
		{
			iTween.Stop(_statusLoseBar);
			_statusLoseBar.transform.localScale = new Vector3(1f, 1f, 1f);
			_statusLoseBar.transform.localPosition = new Vector3(0f, 0f, 0f);
			_touchBar.SetActive(true);
			return;
		}
		
		_statusLoseBar.transform.localScale = new Vector3(4f, 4f, 1f);
		var pos = Camera2D.instance.FitPosition(new Vector3(0f, 200f, 0f));
		_statusLoseBar.transform.localPosition = pos;
		
		iTween.ScaleTo(_statusLoseBar, iTween.Hash("islocal", true, "scale", Vector3.one, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(_statusLoseBar, iTween.Hash("islocal", true, "position", Vector3.zero, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce, "oncomplete", "ShowTouchBar", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// iTween calls this by name when the win or lose bar animation completes.
	/// </summary>
	private void ShowTouchBar()
	{
		_touchBar.SetActive(true);
	}

	/// <summary>
	/// Each call replaces the previous click handler, and a null action makes the click do nothing.
	/// </summary>
	public void SetTouchToContinueEvent(Action onTouch)
	{
		_touch.SetClickEvent(()=>{
			if(onTouch != null) onTouch();return;
		});
	}

	public Action onHide
	{
		get;set;
	}
	/// <summary>
	/// Stops the show tweens and deactivates the object, which also halts its coroutines, then
	/// calls onHide if one is set.
	/// </summary>
	protected override void OnHide ()
	{
		iTween.Stop(_dialog);
		iTween.Stop(gameObject);
		gameObject.SetActive(false);

		if(onHide != null)
			onHide();
	}

	/// <summary>
	/// Returns false when any parent is inactive, not only this object.
	/// </summary>
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
