/*
 * A speech bubble with an avatar, an arrow and typed-out text. Setup resolves the message, sizes
 * the 9-slice background to the text and places the background, text and avatar relative to the
 * arrow for the chosen direction. It stores the wrapped text for Show, which pops the bubble in
 * and types the text character by character. Setting isTyping to false skips to the full text, and
 * Hide fades the bubble out.
 */
using UnityEngine;
using System;
using System.Collections;

public class TutorialPersonDialog : MonoBehaviour 
{
	[SerializeField] private  TextureRegion _dadAvatar;
	
	[SerializeField] private  TextureRegion _girlAvatar;
	
	[SerializeField] private GameObject _dialog;
	[SerializeField] private Sprite _avatar;
	[SerializeField] private Sprite9 _bg;
	[SerializeField] private Sprite _arrow;
	
	[SerializeField] private NativeTextSprite _message;
	

	[SerializeField] float _arrowOffset = 6.0f;
	[SerializeField] float _textOffsetX = 50;
	[SerializeField] Vector2 _bgExternalSize = new Vector2( 60, 10 );
	
	private bool _isTyping;
	private string _text = string.Empty;
	
	private Vector2 _bgOriginalSize
	{
		get
		{
			return _bg.meshWrapper.OrginalSize;
		}
	}
	
	public void Setup( TutorialPersonDialogSetting setting )
	{
		// Stops typing left over from an earlier Show.
		base.StopAllCoroutines();
		
		this.transform.position = new Vector3( 0, 0, setting.z );
		
		float padding = 0;
		// isTop wins if both flags are set. The bubble moves by UIFit.FitDeltaY up or down.
		if( setting.isTop )
			padding = UIFit.FitDeltaY;
		else if( setting.isBottom )
			padding = -UIFit.FitDeltaY;

		_avatar.SetImageRegion( _girlAvatar );
		
		_dialog.transform.localPosition = new Vector3( setting.dialogPosition.x, setting.dialogPosition.y + padding, -1 );
		
		// The message is treated as a StringConfig key when the lookup returns text, and as raw
		// text otherwise. The resolved text overwrites setting.message.
		if( StringConfig.GetString( setting.message ) != string.Empty )
		{
			setting.message = StringConfig.GetString( setting.message );
		}
		
		// Widths are in units 0.7 times the text mesh's, so the default 465 becomes a wrap limit
		// of about 664.3.
		_message.SetTextWithLimitWidth( setting.message, setting.limitedMessageWidth / 0.7f); 
		
		float lineCount = _message.textMesh.LocalSize.y/30f;
		// Text shorter than two 30-unit lines shrinks the bubble to fit: a measured width of 200
		// gives 150, and the result is never below 100.
		if( lineCount < 2 )
			setting.limitedMessageWidth = _message.textMesh.LocalSize.x*0.7f + 10f;
		
		if(setting.limitedMessageWidth < 100)
			setting.limitedMessageWidth = 100;
		
		float width = setting.limitedMessageWidth + _bgExternalSize.x;
		float height = 60;
		// The background is scaled to width × 60 relative to its original size.
		_bg.meshWrapper.ScaleFactor = new Vector2( width/_bgOriginalSize.x, height/_bgOriginalSize.y );
		
		switch( setting.direction )
		{
		case TutorialArrowDirection.Down:
			_arrow.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, 90 ) );
			// The background centre is offset from the arrow. A percent of 0.5 centres the arrow,
			// and 0 puts it at the left edge. With the defaults, Down places the background 36
			// above the arrow (30 + 6).
			_bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( width * (.5f-setting.arrowPositionPercent), height/2f + _arrowOffset, 1 );
			break;
			
		case TutorialArrowDirection.Up:
			_arrow.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, -90 ) );
			_bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( width * (.5f-setting.arrowPositionPercent), -1.0f*(height/2f + _arrowOffset), 1 );
			break;
			
		case TutorialArrowDirection.Left:
			_arrow.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, 0 ) );
			// Left places the background to the right of the arrow by width/2 + offset, so width
			// 525 gives 268.5. The percent shifts the background vertically.
			_bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( width/2f + _arrowOffset, height * (setting.arrowPositionPercent-0.5f), 1 );
			break;
			
		case TutorialArrowDirection.Right:
			_arrow.transform.rotation = Quaternion.Euler( new Vector3( 0, 0, 180 ) );
			_bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( -1.0f*(width/2f + _arrowOffset), height * (setting.arrowPositionPercent-0.5f), 1 );
			break;
		}
		
		// Text y is 8 above the background centre for one line and 18.5 for two lines.
		_message.transform.localPosition = _bg.transform.localPosition + new Vector3( -setting.limitedMessageWidth/2f + _textOffsetX, (_message.textMesh.LocalSize.y-30)*0.7f/2f + 8, -2 );
	
		_avatar.transform.localPosition = _bg.transform.localPosition + new Vector3( -width/2f + 30, 0, -2 );
		
		_isTyping = false;
		// The full wrapped text is kept for PrintText to replay.
		_text = _message.text;
	}
	
	public void Show()
	{
		this.gameObject.SetActive( true );
		
		iTween.Stop( _dialog.gameObject );
		_dialog.transform.localScale = new Vector3( 0, 0, 1 );
		iTween.ScaleTo( _dialog, iTween.Hash( "scale", new Vector3( 1, 1, 1 ), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true ) );
	
		base.StartCoroutine( PrintText( _text ) );
	}
	
	public bool isTyping
	{
		get{ return _isTyping; }
		// Only false has an effect, and only while typing: it stops the coroutine and shows the
		// whole text at once.
		set
		{
			if( _isTyping && !value )
			{
				base.StopAllCoroutines();
				_message.text = _text;
				_isTyping = false;
			}
		}
	}
	
	private IEnumerator PrintText( string text )
	{
		_isTyping = true;
		
		// Typing starts at two characters. Steps that end in a space or newline take no delay, and
		// the typing sound plays on delayed steps whose index is divisible by 3.
		for( int i = 1; i < text.Length; ++i)
		{
			_message.text = text.Substring( 0, i+1 );
			
			if( !_message.text.EndsWith(" ") && !_message.text.EndsWith("\n") )
			{
				yield return new WaitForSeconds( 0.02f );
					
				if( i%3==0 )
					AudioController.Play( "typing" );
			}
		}
		
		_isTyping = false;
	}
	
	public void Hide()
	{
		iTween.Stop( _dialog.gameObject );
		// Unity cannot start a coroutine on an inactive object, so the fade runs only when the
		// bubble is active.
		if( this.gameObject.activeInHierarchy )
			StartCoroutine( AnimationUtils.RectMeshFadeOut( this.transform, 0.5f, 1, 0, 0 ) );
	}
	
	public static TutorialPersonDialog Load()
	{
		GameObject instance = UnityEngine.Object.Instantiate( UIPrefabManager.Load( "Tutorial/TutorialPersonDialog", false, false ) ) as GameObject;
		return instance.GetComponent<TutorialPersonDialog>();
	}
}


public class TutorialPersonDialogSetting
{
	public bool isTop = false;
	public bool isBottom = false;
	public Vector2 dialogPosition = Vector2.zero;
	public float arrowPositionPercent = 0.5f;
	public TutorialArrowDirection direction = TutorialArrowDirection.Left;
	public float limitedMessageWidth = 465f;
	public string message = string.Empty;
	public float z = -180f;
	
	public TutorialAvatarType avatarType = TutorialAvatarType.Girl;
}
