/*
 * Shows a modal popup asking the player to join a club, with join and later buttons. Awake fills
 * in the title and description once. Setup attaches the caller's callbacks. OnShow pops the panel
 * in from zero scale and fades a black backdrop to 0.86 alpha over 0.2 seconds.
 */
using UnityEngine;

public class NeedClubDialog : IDialog {
	[SerializeField]
	private CommonButtonWithMask _joinBtn;
	[SerializeField]
	private CommonButtonWithMask _laterBtn;
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

    [SerializeField]
    private NativeTextSprite _description;

	private DialogTitleView _dialogTitle;
	/// <summary>
	/// The title is created on first access and parented under the dialog panel, so it scales with
	/// the panel's pop-in tween.
	/// </summary>
	private DialogTitleView dialogTitle {
		get {
			if (_dialogTitle == null) {
				_dialogTitle = DialogTitleView.Load ();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3 (0, 107.2f, -1);
			}
			return _dialogTitle;
		}
	}

	private void Awake () {
		_mask.touchableObject.SetDownEvent (() => true);
		dialogTitle.SetTitle ("DialogTitleClubFavors", true);
		dialogTitle.scaleFit.limitWidth = 400.0f;
		dialogTitle.scaleFit.defaultScale = 0.8f;
		dialogTitle.scaleFit.Fit ();
        // The description joins two localized strings with a space and wraps them to a width of
        // 450.
        _description.SetTextWithLimitWidth(StringConfig.GetString("HelpTips") + " " + StringConfig.GetString("textClubReward3"),450);
	}

	private void SetJoinEvent(System.Action onJoin) {
		// The callback runs before the dialog hides; a null callback just hides it.
		_joinBtn.touchableObject.SetClickEvent (delegate {
			if(onJoin != null) {
				onJoin();
			}
			Hide();
		});
	}
	private void SetLaterEvent(System.Action onLater) {
		_laterBtn.touchableObject.SetClickEvent (delegate {
			if(onLater != null) {
				onLater();
			}
			Hide();
		});
	}

    public void Setup(NeedClubDialogSetting setting)
    {
        SetJoinEvent(setting.onJoin);
        SetLaterEvent(setting.onLater);
     }

	protected override void OnShow () {
		gameObject.SetActive (true);

		iTween.Stop (_dialog);
		_dialog.transform.localScale = new Vector3 (0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		
		iTween.ScaleTo (_dialog, iTween.Hash (
			"scale",new Vector3(1, 1, 1),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo
		));

		// iTween calls OnMaskUpdate by name with each tweened alpha, so renaming that method stops
		// the backdrop fade.
		iTween.ValueTo (gameObject, iTween.Hash (
			"from", 0,
			"to", 0.86f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"
		));
	}
	private void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide () {
		iTween.Stop (_dialog);
		gameObject.SetActive (false);
	}

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}
/// <summary>
/// Holds the two callbacks passed to Setup; either may be null.
/// </summary>
public class NeedClubDialogSetting {
    public System.Action onJoin;
    public System.Action onLater;
}
