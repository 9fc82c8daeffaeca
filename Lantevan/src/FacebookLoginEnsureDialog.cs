/*
 * Shows a Facebook-login prompt with a title, a fixed description, gold and cash reward icons, and
 * OK and Later buttons. Load builds the setting: no gold once the profile has ever been bound, and
 * an OK action that runs the bind behind a networking indicator. It then sets up and shows the
 * dialog. Setup applies the title, the button handlers and the reward amounts, and OnShow scales
 * the panel in while fading the mask to 0.7.
 */
using UnityEngine;
using System;

public class FacebookLoginEnsureDialog : IDialog
{
	[SerializeField]
	private RGBARectangle _mask;

	[SerializeField]
	private Sprite _dialog;

	[SerializeField]
	private CommonButton _laterButton;
	[SerializeField]
	private CommonButton _okButton;

	[SerializeField]
	private Sprite _gold;
	[SerializeField]
	private NativeTextSprite _goldValue;
	[SerializeField]
	private Sprite _cash;
	[SerializeField]
	private NativeTextSprite _cashValue;

	[SerializeField]
	private NativeRichText _description;

	[SerializeField]
	private GameObject PrefabDialogTitle;
	private DialogTitleView _dialogTitle;
	/// <summary>
	/// Created on first use under the dialog sprite at y 97, and reused after that.
	/// </summary>
	private DialogTitleView dialogTitle
	{
		get
		{
			if(_dialogTitle == null)
			{
				_dialogTitle = (Instantiate(PrefabDialogTitle) as GameObject).GetComponent<DialogTitleView>();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -1f);
			}
			
			return _dialogTitle;
		}
	}

	void Awake()
	{
		_mask.touchableObject.SetDownEvent(()=>{
			return true;
		});

		_description.SetRichTextWidthLimitWidth(StringConfig.GetString("FacebookDescribe"), 400f);
	}

	public void Setup(FacebookLoginEnsureDialogSetting setting)
	{
		dialogTitle.SetTitle(setting.title, true);
		// The title is scaled to fit a width of 400 at a default scale of 1.
		dialogTitle.scaleFit.limitWidth = 400f;
		dialogTitle.scaleFit.defaultScale = 1f;
		dialogTitle.scaleFit.Fit();

		SetOKEvent(setting.onOK);
		SetLaterEvent(setting.onLater);
		SetPrice(setting.gold, setting.cash);
	}

	/// <summary>
	/// OK does not hide the dialog itself. With Load's action, the dialog hides only on a
	/// successful bind, and on failure only the networking indicator goes away.
	/// </summary>
	public void SetOKEvent(Action onOK)
	{
		_okButton.touchableObject.SetClickEvent(()=>{
			if(onOK != null) onOK();
		});
	}

	/// <summary>
	/// Later runs its callback first, then hides the dialog.
	/// </summary>
	public void SetLaterEvent(Action onLater)
	{
		_laterButton.touchableObject.SetClickEvent(()=>{
			if(onLater != null) onLater();
			Hide();
		});
	}

	/// <summary>
	/// Only positive amounts get an icon. When gold is shown, cash sits to its right at x 65, and
	/// without gold, cash moves into gold's slot at -60. Both texts are written even when hidden.
	/// </summary>
	private void SetPrice(int gold, int cash)
	{
		_gold.gameObject.SetActive(gold > 0);
		_cash.gameObject.SetActive(cash > 0);

		if(gold > 0)
		{
			_gold.transform.localPosition = new Vector3(-60f, 0f, -1f);
			_cash.transform.localPosition = new Vector3(65f, 0f, -1f);
		}
		else
		{
			_gold.transform.localPosition = new Vector3(-60f, 0f, -1f);
			_cash.transform.localPosition = new Vector3(-60f, 0f, -1f);
		}

		_goldValue.text = gold.ToString();
		_cashValue.text = cash.ToString();
	}

	protected override void OnShow ()
	{
		gameObject.SetActive(true);

		iTween.Stop(_dialog.gameObject);

		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		_mask.meshWrapper.Color = new Color(0, 0, 0, 0f);

		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}


	protected override void OnHide ()
	{
		// Unity's == reports destroyed objects as null, so this returns quietly if either object
		// has already been destroyed.
		if(_dialog == null || gameObject == null)
			return;
		
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}


	public static FacebookLoginEnsureDialog Load()
	{
		var dialog = DialogManager.LoadDialog<FacebookLoginEnsureDialog>();

		FacebookLoginEnsureDialogSetting setting = new FacebookLoginEnsureDialogSetting();
		// An account that was bound before gets 0 gold, so SetPrice hides the gold icon.
		setting.gold = UserProfile.isFacebookEverBind ? 0 : EconomyData.facebookLoginGoldAward;
		setting.onOK = ()=>{
			DialogManager.ShowNetworking();
			LogonController.BindToFacebook(()=>{
				dialog.Hide();
				DialogManager.HideNetworking();		
				AudioController.Play("taskAward");
			},()=>{
				DialogManager.HideNetworking();
			});
		};
		
		dialog.Setup(setting);
		dialog.Show();

		return dialog;
	}
}
