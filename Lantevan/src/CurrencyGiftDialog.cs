/*
 * Shows a one-off reward popup with a title, a description, a cash award, a gold award and a claim
 * button. Setup applies a CurrencyGiftDialogSetting: it fits the title, shows and places only the
 * awards that are positive, and wires the claim to the callback followed by Hide. Showing scales
 * the panel from zero and fades the mask to 0.7, the same way the club gift dialog does.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class CurrencyGiftDialog : IDialog {

	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private GameObject _dialog;

	[SerializeField]
	private NativeTextSprite _description;

	[SerializeField]
	private AwardView _cash;

	[SerializeField]
	private AwardView _gold;

	[SerializeField]
	private CommonButton _claimBtn;

	[SerializeField]
	private GameObject PrefabDialogTitle;
	private DialogTitleView _dialogTitle;
	/// <summary>
	/// Built lazily on the first Setup and parented under _dialog at y 97.
	/// </summary>
	private DialogTitleView dialogTitle {
		get {
			if(_dialogTitle == null) {
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0, 97, -1);
			}
			return _dialogTitle;
		}
	}

	private void Awake() {
	}

	public void Setup(CurrencyGiftDialogSetting setting) {
        dialogTitle.SetTitle(setting.title, true);
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1;
		dialogTitle.scaleFit.Fit();
		SetCurrencyGift(setting.cash, setting.gold);
		SetClaimEvent(setting.onClaim);
		description = setting.description;
	}

	/// <summary>
	/// Zero or negative amounts hide that award. Both positive puts cash at -145 and gold at 80.
	/// Cash only puts cash at -60. Gold only puts gold at -40. Both amounts are assigned even when
	/// their view is hidden.
	/// </summary>
	private void SetCurrencyGift(int cash, int gold) {
		_cash.gameObject.SetActive(cash > 0);
		_gold.gameObject.SetActive(gold > 0);

		if(cash > 0) {
			if(gold > 0) {
				_cash.transform.localPosition = new Vector3(-145, 0, -1);
				_gold.transform.localPosition = new Vector3(80, 0, -0.5f);
			}
			else {
				_cash.transform.localPosition = new Vector3(-60, 0, -1);
				_gold.transform.localPosition = new Vector3(80, 0, -0.5f);
			}
		}
		else {
			_cash.transform.localPosition = new Vector3(-145, 0, -1);
			_gold.transform.localPosition = new Vector3(-40, 0, -0.5f);
		}

		_cash.awardType = AwardType.Dollor;
		_cash.awardValue = cash;

		_gold.awardType = AwardType.Gold;
		_gold.awardValue = gold;
	}

	/// <summary>
	/// onClaim may be null. The dialog hides after the callback runs.
	/// </summary>
	private void SetClaimEvent(Action onClaim) {
		_claimBtn.touchableObject.SetClickEvent(() => {
			if(onClaim != null) {
				onClaim();
			}
			Hide();
		});
	}

	/// <summary>
	/// Wraps or limits the text to a width of 500.
	/// </summary>
	private string description {
		set {
			_description.SetTextWithLimitWidth(value, 500f);
		}
	}

	/// <summary>
	/// Resets to zero scale and a clear mask, then animates both over 0.2s.
	/// </summary>
	protected override void OnShow() {
		gameObject.SetActive(true);
		iTween.Stop(_dialog);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(_dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	private void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide() {
		iTween.Stop(_dialog);
		gameObject.SetActive(false);
	}

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
}

/// <summary>
/// Cash and gold default to 0, so an unfilled setting shows neither award. The default title is the
/// same string ClubGiftDialog passes.
/// </summary>
public class CurrencyGiftDialogSetting {
    public string title = "DialogTitleGift";
    public string description = "Description";
	public int cash;
	public int gold;
	public Action onClaim;
}
