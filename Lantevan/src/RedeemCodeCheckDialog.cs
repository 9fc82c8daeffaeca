/*
 * Shows a redeem code to the player in a modal panel and runs a caller's confirm action. Setup
 * fills in the title, the OK action and the code text. OnShow and OnHide, the IDialog overrides,
 * animate the panel open and switch the object on and off. ShowLoadingCircle and HideLoadingCircle
 * let the caller show that a request is pending while the dialog is open.
 */
using UnityEngine;

public class RedeemCodeCheckDialog : IDialog {
	[SerializeField] RGBARectangle _mask;
	[SerializeField] Sprite _dialog;
	[SerializeField] CommonButton _closeBtn;
	[SerializeField] NativeTextSprite _redeemCode;
	[SerializeField] NativeTextSprite _description;
	[SerializeField] CommonButton _okBtn;
	[SerializeField] LoadingCircle _loadingCircle;

	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
	/// <summary>
	/// Created from the prefab on first use and parented under the dialog sprite at local (0, 97,
	/// -1), so the title moves and scales with the panel. Later reads reuse the same instance.
	/// </summary>
	DialogTitleView dialogTitle {
		get {
			if(_dialogTitle == null) {
				_dialogTitle = ((GameObject)Instantiate(PrefabDialogTitle)).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -1f);
			}
			return _dialogTitle;
		}
	}

	void Awake() {
		// The down handler returns true for every press on the mask and does nothing else. Closing
		// is left to the close and OK buttons.
		_mask.touchableObject.SetDownEvent(() => {
			return true;
		});

		_closeBtn.touchableObject.SetClickEvent(() => {
			Hide();
		});

		_description.SetTextWithLimitWidth("Using this code, you can receive fantastic gifts!", 550f);
	}

	public void Setup(RedeemCodeCheckDialogSetting setting) {
		dialogTitle.SetTitle(setting.title, true);
		// The title text is fitted to at most 400 units wide, from a base scale of 1.
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		SetOKEvent(setting.onOK);
		_redeemCode.text = setting.redeemCode;
	}

	public void ShowLoadingCircle() {
		_loadingCircle.Show();
	}
	
	public void HideLoadingCircle() {
		_loadingCircle.Hide();
	}

	public string code {
		set {
			_redeemCode.text = value;
		}
	}

	public void SetOKEvent(System.Action onOK)
	{
		// A null onOK is allowed. The dialog hides after the action runs either way.
		_okBtn.touchableObject.SetClickEvent(()=>{
			if(onOK != null) {
				onOK();
			}
			Hide();
		});
	}

	protected override void OnShow() {
		gameObject.SetActive(true);

		// Running tweens are stopped first, so a half-finished open animation cannot overwrite the
		// reset scale.
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);

		iTween.ScaleTo(_dialog.gameObject, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo));

		// iTween calls OnMaskUpdate by name every frame, so renaming that method stops the fade
		// without a compile error. The mask goes from alpha 0 to 0.7 over 0.2 s while the panel
		// scales up.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.7f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide() {
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}
