/*
 * Collects a redeem code typed by the player and runs a caller's action when the get button is
 * pressed. Two filters, hooked to the text input in Awake, shape what is stored and what is shown.
 * Stored text is capped at 100 characters. Shown text is cut from the front to fit 300 units, and
 * the get button is enabled only when the input is not empty. Callers read redeemCode inside their
 * action and set isRedeemCodeInvalid to show the description line. OnShow resets the input and the
 * message every time the dialog opens.
 */
using UnityEngine;

public class RedeemCodeInputDialog : IDialog {
	[SerializeField] RGBARectangle _mask;
	[SerializeField] Sprite _dialog;
	[SerializeField] CommonButton _closeBtn;
	[SerializeField] UITextInput _inputBar;
	[SerializeField] NativeTextSprite _description;
	[SerializeField] CommonButton _getBtn;

	[SerializeField] GameObject PrefabDialogTitle;
	DialogTitleView _dialogTitle;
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
		_mask.touchableObject.SetDownEvent(() => {
			return true;
		});
		
		_closeBtn.touchableObject.SetClickEvent(() => {
			Hide();
		});

		_inputBar.defaultText = StringConfig.GetString("CodeEnter");
		// These handlers are removed again in OnDestroy, so the input bar keeps no reference to a
		// destroyed dialog.
		_inputBar.delegateOnTextFilte += OnTextFilter;
		_inputBar.delegateOnDisplayTextFilte += OnDisplayTextFilter;
		_description.SetTextWithLimitWidth(StringConfig.GetString("CodeDescribe"), 600f);
	}

	void OnDestroy() {
		_inputBar.delegateOnTextFilte -= OnTextFilter;
		_inputBar.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	string OnTextFilter(string text) {
		// Example: pasting 120 characters keeps the first 100.
		if(text.Length > 100) {
			text = text.Substring(0, 100);
		}
		return text;
	}

	string OnDisplayTextFilter(string text) {
		// The text is dimmed to 30% alpha while the bar is empty and not active, and shown at full
		// alpha otherwise.
		if(_inputBar.text.Length == 0 && !_inputBar.active) {
			_inputBar.textSprite.textMesh.alpha = 0.3f;
		} else {
			_inputBar.textSprite.textMesh.alpha = 1f;
		}

		// With no text, the get button is greyed by a shader swap and its touch is switched off.
		// Typing one character restores the normal shader and touch.
		if(_inputBar.text.Length == 0) {
			_getBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
			_getBtn.touchableObject.isTouchAble = false;
		} else {
			_getBtn.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			_getBtn.touchableObject.isTouchAble = true;
		}

		float width = 300f;
		float scale = _inputBar.textSprite.transform.localScale.x;
		
		_inputBar.textSprite.text = text;
		int begin = 0;
		// Leading characters are dropped until the remaining text, times the text's x scale, fits
		// within 300 units, so the end of a long code stays in view. For example, at scale 1 a
		// string measuring 340 loses characters from the left until it measures 300 or less.
		while(_inputBar.textSprite.CalculateWidth(begin, text.Length - begin) * scale > width) {
			begin++;
		}
		return text.Substring(begin, text.Length - begin);
	}

	public void Setup(RedeemCodeInputDialogSetting setting) {
		dialogTitle.SetTitle(setting.title, true);
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();
		SetGetEvent(setting.onGet);
	}

	public string redeemCode {
		get {
			return _inputBar.text;
		}
	}

	public bool isRedeemCodeInvalid {
		set {
			_description.gameObject.SetActive(value);
		}
	}

	void SetGetEvent(System.Action onGet) {
		// Unlike the OK button in RedeemCodeCheckDialog, this handler does not hide the dialog.
		// The dialog stays open until the caller sets isRedeemCodeInvalid or calls Hide.
		_getBtn.touchableObject.SetClickEvent(() => {
			if(onGet != null) {
				onGet();
			}
		});
	}

	protected override void OnShow() {
		gameObject.SetActive(true);
		
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo));
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.7f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"));

		// Each open starts with an empty, inactive input bar and the invalid-code description
		// hidden.
		_inputBar.text = string.Empty;
		_inputBar.active = false;
		isRedeemCodeInvalid = false;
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
