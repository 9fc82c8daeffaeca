/*
 * Shows in-app purchase progress. Setup resets the title, shows a "Connecting..." message and
 * gives the close button a plain hide. While the object is active it listens to IOSIap events,
 * writing status or error text into the description and hiding itself once a purchase completes.
 * It shows and hides with a pop-in scale and a mask fade to 0.7 alpha.
 */
using UnityEngine;
using System;
using OnePF;

public class PurchaseDialog : IDialog
{
	[SerializeField]
	CommonButton _close;

	[SerializeField]
	NativeTextSprite _des;

	[SerializeField]
	RGBARectangle _mask;
	[SerializeField]
	Sprite _dialog;
	DialogTitleView _dialogTitle;
	[SerializeField]
	GameObject PrefabDialogTitle; 

	DialogTitleView dialogTitle
	{
		get
		{
			if (_dialogTitle == null)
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
		_mask.touchableObject.SetDownEvent(() => 
		{
			return true;
		});
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		// Handlers are added on enable and removed on disable, so they fire only while the dialog
		// is active and are not added twice when it is re-enabled.
		IOSIap.onPurchasing += OnPurchasing;
		IOSIap.onPurchaseFailed += OnPurchaseFailed;
		IOSIap.onPurchased += OnPurchased;
		IOSIap.onError += OnError;
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		IOSIap.onPurchasing -= OnPurchasing;
		IOSIap.onPurchaseFailed -= OnPurchaseFailed;
		IOSIap.onPurchased -= OnPurchased;
		IOSIap.onError -= OnError;
	}

	void OnError(string error)
	{
		_des.SetTextWithLimitWidth(error, 450);
	}

	void OnPurchasing(string pid)
	{
		_des.SetTextWithLimitWidth("Purchasing...", 450);
	}

	void OnPurchased(string pid)
	{
		// A completed purchase closes the dialog rather than showing a message.
		Hide ();
	}

	void OnPurchaseFailed(string pid)
	{
		_des.SetTextWithLimitWidth("Purchase Failed!", 450);
	}

	public void SetClose(Action onClose)
	{
		_close.touchableObject.SetClickEvent(() =>
		                                     {
			                                 if (onClose != null)
				                                 onClose();
			                                 Hide();
		                                 }
		);
	}

	public void Setup()
	{
		dialogTitle.SetTitle("DialogTitleInfo", true);
		dialogTitle.scaleFit.limitWidth = 400;
		dialogTitle.scaleFit.defaultScale = 1;
		dialogTitle.scaleFit.Fit();
		_des.SetTextWithLimitWidth("Connecting...", 450);
		// Passing null leaves the close button only hiding the dialog.
		SetClose(null);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		// Deactivating the object triggers OnDisable, which drops the IOSIap handlers.
		gameObject.SetActive(false);
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
