/*
 * Shows a network timeout popup with OK, re-login and feedback actions over a dimmed backdrop. The
 * title is instantiated from a prefab on first use and parented to the panel. Callers set the
 * warning text through des, choose the button layout with isOnlyRelogon, and attach handlers
 * through the Set...Event methods. Showing scales the panel in from zero and fades the backdrop to
 * 0.7 alpha over 0.2 seconds.
 */
using System;
using UnityEngine;

public class NetWorkTimeOutDialog : IDialog {	
    [SerializeField]
    private CommonButtonWithMask _okButton;
	[SerializeField]
	private CommonButtonWithMask _logonButton;
	[SerializeField]
	private TouchableObject _feedBackButton;

    [SerializeField]
    private RGBARectangle _mask;

    [SerializeField]
    private Sprite _dialog;

    [SerializeField]
    private NativeTextSprite _warning;

	[SerializeField]
	private Sprite _warningIcon;

	[SerializeField]
	private GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
    DialogTitleView dialogTitle {
        get {
            if(_dialogTitle ==null) {
				// Parenting the instantiated title under the panel makes it follow the panel's
				// scale tween.
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
                _dialogTitle.transform.parent = _dialog.transform;
                _dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
            }
            return _dialogTitle;
        }
    }

	private void Awake () {
        _mask.touchableObject.SetDownEvent (() => true);
		dialogTitle.SetTitle ("DialogTitleTimeOut", true);
		dialogTitle.scaleFit.limitWidth = 400.0f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit ();
		// The back key exits the whole app rather than closing the popup.
		SetKeyBack (()=> { AppController.Exit (); });
    }

    public string des {
        set {
            _warning.SetTextWithLimitWidth(value,450);
            int line = (int)(_warning.textMesh.LocalSize.y / 30);
            float dy = 15 + 12 * (line - 1);
            // Negating half of the scaled text width plus 30 puts the icon left of the text: a
            // width of 400 at scale 1 gives dx = -215.
            float dx = (_warning.textMesh.LocalSize.x * _warning.transform.localScale.x + 30) / -2.0f;
            _warningIcon.transform.localPosition = new Vector3(dx, dy, -1);
        }
    }

    public void SetOkEvent(System.Action onOK) {
        _okButton.touchableObject.SetClickEvent (delegate {
			// This hides first and then calls onOK, the reverse order of the re-login button.
			Hide();
			if(onOK != null) {
				onOK();
			}
		});
	}

	public void SetReLogonEvent(System.Action action)
	{
		_logonButton.touchableObject.SetClickEvent (delegate 
        {
			if( action != null )
			{
				action();
			}
			Hide();
		});
	}

	public bool isOnlyRelogon
	{
		set
		{
			//是否仅显示重新登录
			_okButton.gameObject.SetActive(!value);
			// Alone, the re-login button is centred at x 0; beside the OK button it moves to x
			// -123.
			if(value)
			{
				_logonButton.transform.localPosition = new Vector3(0, -82, -1);
			}
			else
			{
				_logonButton.transform.localPosition = new Vector3(-123, -82, -1);
			}
		}
	}

	public void SetFeedbackEvent(System.Action onFeedback) {
		// The feedback button does not hide the dialog, so it stays up after the callback.
		_feedBackButton.SetClickEvent (delegate {
			if(onFeedback != null) {
				onFeedback();
			}
		});
	}
    protected override void OnShow ()
    {
        gameObject.SetActive (true);

        iTween.Stop (_dialog.gameObject);
        _dialog.transform.localScale = new Vector3 (0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);

        iTween.ScaleTo (_dialog.gameObject, iTween.Hash (
            "scale", new Vector3 (1, 1, 1),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutExpo
            ));

        iTween.ValueTo (gameObject, iTween.Hash (
            "from", 0,
            "to", 0.7f,
            "time", 0.2f,
            "onupdate", "OnMaskUpdate"
            ));
    }
	
	private void OnMaskUpdate(float alpha)
	{
            _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

    protected override void OnHide ()
    {
        iTween.Stop (_dialog.gameObject);
        gameObject.SetActive (false);
    }
	
	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}
