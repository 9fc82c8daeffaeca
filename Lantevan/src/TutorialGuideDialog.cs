/*
 * A modal tutorial guide dialog built from a TutorialGuideDialogSetting. Setup fills in the text,
 * shows at most one race or tier icon, moves the message to make room for it and wires the OK
 * callback. Show fades everything in with iTween value tweens, which call the alpha methods by
 * name, and can start a per-frame countdown coroutine. ChangeMessageTo fades only the message
 * group out, swaps its text and fades it back. Hide stops coroutines and deactivates the dialog,
 * and Setup must run before Show because Show reads the timer state that Setup sets.
 */
using UnityEngine;
using System;
using System.Collections;

public class TutorialGuideDialog : MonoBehaviour 
{
	/// <summary>
	/// A non-Null status selects icon index value-1, so CareerRace (1) uses TextureRaceIcon[0].
	/// NoNitro and NoTip take the implicit values 7 and 8, and the icon arrays need an entry for
	/// each value used.
	/// </summary>
	public enum RaceIconStatus { Null = 0, CareerRace = 1, RankRace = 2, EliminationRace = 3, ChallengeWorldRace = 4, ChallegenFriendRace = 5, RandomRace = 6, NoNitro, NoTip }
	public enum TierIconStatus { Null = 0, T2 = 1, T3 = 2, T4 = 3, T5 = 4, T6 = 5 }

	[SerializeField] private Sprite _dialog;
	[SerializeField] private RGBARectangle _mask;
	[SerializeField] private CommonButton _okBtn;
	[SerializeField] private NativeTextSprite _okBtnLabel;
	
	[SerializeField] private Sprite _guideImage;
	[SerializeField] private NativeTextSprite _guildName;
	[SerializeField] private NativeTextSprite _title;
	[SerializeField] private NativeTextSprite _message;
	[SerializeField] private Sprite _raceIcon;
	[SerializeField] private TextureRegion[] TextureRaceIcon;
	[SerializeField] private Sprite _tierIcon;
	[SerializeField] private TextureRegion[] TextureTierIcon;
	
	[SerializeField] private NativeTextSprite _time;
	
	private float _maskAlpha = 0.8f;
	
	DateTime _targetTime = DateTime.Now;
	int _hours;
	string _hoursStr;
	int _minutes;
	string _minutesStr;
	int _seconds;
	string _secondsStr;
	
	void Awake()
	{
		_mask.touchableObject.SetDownEvent( ()=>{ return true; } );
		
		this.transform.localPosition = new Vector3( 0, 0, -180 );
		this.gameObject.SetActive( false );
	}
	
	private void SetOkEvent( Action onOK )
	{
		// On click, onOK runs only if it is non-null, then the dialog hides in either case.
		_okBtn.touchableObject.SetClickEvent( () => {
			
			if( onOK != null )
				onOK();
			
			Hide();
									   
		});
	}
	
	public void Setup( TutorialGuideDialogSetting setting )
	{
		_dialog.transform.localScale = setting.dialogScale;
		_maskAlpha = setting.maskAlpha;

		_time.gameObject.SetActive( setting.showTime );
		_targetTime = setting.targetTime;
		
		SetOkEvent( setting.onOK );
		
		_guildName.text = setting.guideName;
		_title.text = setting.title;
		// The message wraps at width 325 and starts at y 125 when no icon is shown.
		_message.SetTextWithLimitWidth( setting.message, 325 );
		_message.transform.localPosition = new Vector3( -5, 125, -1 );
		
		_raceIcon.gameObject.SetActive( false );
		_tierIcon.gameObject.SetActive( false );
		
		// A race icon takes precedence over a tier icon. Either one moves the message down from y
		// 125 to 85 so the icon has room.
		if( setting.raceIconStatus != RaceIconStatus.Null )
		{
			_message.transform.localPosition = new Vector3( -5, 85, -1 );
			_raceIcon.gameObject.SetActive( true );
			_raceIcon.SetImageRegion( TextureRaceIcon[(int)setting.raceIconStatus-1] );
		}
		else if( setting.tierIconStatus != TierIconStatus.Null )
		{
			_message.transform.localPosition = new Vector3( -5, 85, -1 );
			_tierIcon.gameObject.SetActive( true );
			_tierIcon.SetImageRegion( TextureTierIcon[(int)setting.tierIconStatus-1] );
		}
		
		if( setting.showTime )
		{
			// The timer goes below the message: its y is the message y minus the scaled text
			// height, so y 85, height 40 and scale 1 give 45.
			float y = _message.transform.localPosition.y - _message.textMesh.LocalSize.y*_message.transform.localScale.y;
			_time.transform.localPosition = new Vector3( 100f, y, -1 );
		}
	}
	
	/// <summary>
	/// All parts start at alpha 0 and fade to 1 over 0.5 s. Without OK, SetAlphaWithoutOK never
	/// touches the button, so it keeps the 0 set by SetAlphaAll(0) and cannot be touched.
	/// </summary>
	public void Show( bool isOKVisiable )
	{
		this.gameObject.SetActive( true );

		iTween.Stop( _dialog.gameObject );
		SetAlphaAll( 0 );
		
		if( isOKVisiable )
		{	
			iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "SetAlphaAll", "ignoretimescale", true) );
			_okBtn.touchableObject.isTouchAble = true;
		}
		else
		{
			iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "SetAlphaWithoutOK", "ignoretimescale", true) );
			_okBtn.touchableObject.isTouchAble = false;
		}
		
		// The countdown runs only when Setup enabled the time label.
		if( _time.gameObject.activeSelf )
			StartTimeCountTo( _targetTime );
	}
	
	string _anotherMessage;
	/// <summary>
	/// The text, timer and icons fade out over 0.5 s. The completion callback then sets the new
	/// text and fades the group back in, optionally with the OK button.
	/// </summary>
	public void ChangeMessageTo( string anotherMessage, bool isOKVisiable )
	{
		_anotherMessage = anotherMessage;
		if( isOKVisiable )
			iTween.ValueTo( this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnMessageUpdateCompleteWithOK", "ignoretimescale", true) );
		else
			iTween.ValueTo( this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnMessageUpdateCompleteWithoutOK", "ignoretimescale", true) );
	}
	
	public bool isHidden
	{
		// True when this object or any parent is inactive.
		get { return !this.gameObject.activeInHierarchy; }
	}
	
	private void SetAlphaAll( float alpha )
	{
		// The mask reaches only _maskAlpha at full fade, so with alpha 0.5 and the default 0.8 it
		// gets 0.4.
		_mask.meshWrapper.alpha = alpha * _maskAlpha;
		_dialog.meshWrapper.alpha = alpha;
		_guideImage.meshWrapper.alpha = alpha;
		_message.textMesh.alpha = alpha;
		_time.textMesh.alpha = alpha;
		
		_raceIcon.meshWrapper.alpha = alpha;
		_tierIcon.meshWrapper.alpha = alpha;
		
		_okBtn.sprite.meshWrapper.alpha = alpha;
		_okBtnLabel.textMesh.alpha = alpha;
	}
	
	private void SetAlphaWithoutOK( float alpha )
	{
		_mask.meshWrapper.alpha = alpha * _maskAlpha;
		_dialog.meshWrapper.alpha = alpha;
		_guideImage.meshWrapper.alpha = alpha;
		_message.textMesh.alpha = alpha;
		_time.textMesh.alpha = alpha;
		
		_raceIcon.meshWrapper.alpha = alpha;
		_tierIcon.meshWrapper.alpha = alpha;
	}
	
	private void OnMaskUpdate( float alpha )
	{
		_mask.meshWrapper.Color = new Color( 0, 0, 0, alpha );
	}
	
	private void OnMessageUpdate( float alpha )
	{
		_message.textMesh.alpha = alpha;
		_time.textMesh.alpha = alpha;
		
		_raceIcon.meshWrapper.alpha = alpha;
		_tierIcon.meshWrapper.alpha = alpha;

	}
	
	private void OnOKButtonUpdate( float alpha )
	{
		_okBtn.sprite.meshWrapper.alpha = alpha;
		_okBtnLabel.textMesh.alpha = alpha;
	}
	
	private void OnMessageUpdateCompleteWithOK()
	{
		_message.SetTextWithLimitWidth( _anotherMessage, 325 );
		// Both tweens run in parallel, so the message group and the OK button fade in together.
		// The button becomes touchable only when the message tween completes.
		iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnEnableOK", "ignoretimescale", true) );
		iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnOKButtonUpdate", "ignoretimescale", true) );
	}
	
	private void OnMessageUpdateCompleteWithoutOK()
	{
		_message.SetTextWithLimitWidth( _anotherMessage, 325 );
		iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnMessageUpdate", "ignoretimescale", true) );
	}
	
	private void OnEnableOK()
	{
		_okBtn.touchableObject.isTouchAble = true;
	}
	
	public void Hide()
	{
		// This also ends a running countdown.
		base.StopAllCoroutines();
		iTween.Stop( _dialog.gameObject );
		this.gameObject.SetActive( false );
	}
	
	#region time count
	
	private TimeSpan remainTime
	{
		// Each part is zero-padded to two digits. Hours is the 0–23 component, so days are
		// dropped: 1 day 2 h 5 m 9 s shows "02:05:09".
		set
		{
			_hours = value.Hours;
			_minutes  = value.Minutes;
			_seconds  = value.Seconds;
		
			if( _hours < 10 )
				_hoursStr = "0"+_hours+":";
			else
				_hoursStr = _hours+":";
		
			if( _minutes < 10 )
				_minutesStr = "0"+_minutes+":";
			else
				_minutesStr = _minutes+":";
		
			if( _seconds < 10 )
				_secondsStr = "0"+_seconds;
			else
				_secondsStr = _seconds+"";
			
			_time.text = _hoursStr+_minutesStr+_secondsStr;
		}
	}
	
	private void StartTimeCountTo( DateTime targetTime )
	{
		// Clears any earlier countdown so that only one coroutine writes the label.
		base.StopAllCoroutines();
		base.StartCoroutine( RoutineStartTimeCount( targetTime ) );
	}
	
	private IEnumerator RoutineStartTimeCount( DateTime targetTime )
	{
		TimeSpan timeSpan = targetTime - DateTime.Now;
		
		while( true )
		{
			timeSpan = targetTime - DateTime.Now;
			// Once the target is past, the label shows 00:00:00 and the coroutine ends.
			if( timeSpan < TimeSpan.Zero )
			{
				timeSpan = TimeSpan.Zero;
				this.remainTime = timeSpan;
				yield break;
			}
			
			this.remainTime = timeSpan;
			// Yielding 0 resumes on the next frame, so the label refreshes every frame.
			yield return 0;
		}
	}
	
	#endregion
}
public class TutorialGuideDialogSetting
{
	public TutorialGuideDialog.RaceIconStatus raceIconStatus = TutorialGuideDialog.RaceIconStatus.Null;
	public TutorialGuideDialog.TierIconStatus tierIconStatus = TutorialGuideDialog.TierIconStatus.Null;
	
	public Vector3 dialogScale = Vector3.one;
	public float maskAlpha = 0.8f;
	
	public Action onOK;
	
	public string guideName;
	public string title;
	public string message;
	
	public bool showTime = false;
	public DateTime targetTime = DateTime.Now;
}
