/*
 * Shows a promotion for a discounted car. Awake builds a sale label and a countdown timer from
 * prefabs under the dialog sprite. Setup wires the close and shop buttons, pushes the discount,
 * logo, type and image straight into their views, and stores the remaining sale seconds. OnShow
 * pops the panel to 1.4 scale over a fading mask and starts the countdown from those seconds, so
 * Setup must run before the dialog is shown.
 */
using UnityEngine;
using System;

public class PushCarDialog : IDialog
{	
	[SerializeField]
	Sprite _dialog;
	[SerializeField]
	RGBARectangle _mask;
	[SerializeField]
	GameObject PrefabSaleLabel;
	SaleLabelView _saleLabel;
	[SerializeField]
	GameObject PrefabSaleTimeCount;
	SaleTimeCountView _saleTimeCount;
	[SerializeField]
	CommonButton _closeBtn;
	[SerializeField]
	CommonButton _shopBtn;
	[SerializeField]
	NativeTextSprite _discount;
	[SerializeField]
	BrandLogoView _carLogo;
	[SerializeField]
	NativeTextSprite _carType;
	[SerializeField]
	Sprite _carImage;
	/// <summary>
	/// Seconds left in the sale, copied from the setting in Setup and read only when the dialog is
	/// shown.
	/// </summary>
	int _saleTimeRemain;

	void Awake()
	{
		_mask.touchableObject.SetDownEvent(() => 
		{
			return true;
		});

		_saleLabel = (Instantiate(PrefabSaleLabel) as GameObject).GetComponent<SaleLabelView>();
		_saleLabel.transform.parent = _dialog.transform;
		_saleLabel.transform.localScale = new Vector3(1f, 1f, 1f);
		_saleLabel.transform.localPosition = new Vector3(165f, 40f, -1f);
		// The label here shows only the percentage; its sale text is turned off.
		_saleLabel.isSaleTextActive = false;

		_saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
		_saleTimeCount.transform.parent = _dialog.transform;
		_saleTimeCount.transform.localPosition = new Vector3(90f, -25f, -1f);
	}

	public void Setup(PushCarDialogSetting setting)
	{
		SetCloseEvent(setting.onClose);
		SetShopEvent(setting.onShop);
		discount = setting.discount;
		carLogoName = setting.carLogoName;
		carType = setting.carType;
		carImage = setting.carImage;
		_saleTimeRemain = setting.saleTimeRemain;
	}

	void SetCloseEvent(Action action)
	{
		// Both buttons run their callback, if any, and then hide the dialog.
		_closeBtn.touchableObject.SetClickEvent(() =>
		                                        {
			                                    if (action != null)
				                                    action();
			                                    Hide();
		                                    }
		);
	}

	void SetShopEvent(Action action)
	{
		_shopBtn.touchableObject.SetClickEvent(() =>
		                                       {
			                                   if (action != null)
				                                   action();
			                                   Hide();
		                                   }
		);
	}

	double discount
	{
		set
		{
			// value is the price factor; the text and the sale label both show the complement, e.g.
			// 0.8 gives "20%". The cast truncates, e.g. 0.845 shows "15%".
			_discount.SetTextWithLimitWidth(string.Format("A new car is available.Buy it now and receive a {0}% discount.Interested?", (int)((decimal)(1-value)*100)), 420);
			_saleLabel.percent = 1-value;
		}
	}

	string carLogoName
	{
		set
		{
			_carLogo.logoName = value;
		}
	}

	string carType
	{
		set
		{
			_carType.text = value;
		}
	}

	TextureRegion carImage
	{
		set
		{
			_carImage.SetImageRegion(value);
		}
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0, 0, 1);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1f), "time", .2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
		// Starts the timer from the stored seconds with an empty completion callback, so reaching
		// zero triggers nothing in this dialog. For example, 3600 starts a one-hour countdown.
		_saleTimeCount.StartTimeCount(TimeSpan.FromSeconds(_saleTimeRemain), () =>
		                                                                      {
			                                                                  
			                                                                  }
		);
	}
	
	/// <summary>
	/// Invoked by name from the ValueTo tween, with alpha rising from 0 to 0.7.
	/// </summary>
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}
	
	protected override void OnHide()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
	
	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
