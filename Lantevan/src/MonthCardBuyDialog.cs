/*
 * Presents a purchasable card offer in either a "buy" layout or an "owned" layout with a countdown
 * and a claim button. Callers fill it through write-only properties and the Set...Event methods.
 * Awake builds the title, sets the countdown format and subscribes to DRIAPHelper.onPurchaseDone,
 * and OnDestroy removes that subscription. Any completed purchase hides this dialog and asks
 * DialogManager.ShowMonthCard to open it again. Unlike the other dialogs, its buttons do not close
 * it themselves.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using System;

public class MonthCardBuyDialog : IDialog
{
	[SerializeField]
	TouchableObject _buyButton;
	
	[SerializeField]
	CommonButtonWithMask _getButton;
	
	[SerializeField]
	TouchableObject _closeBt;
	
	[SerializeField]
	GameObject _hasBuyWrapper;
	
	[SerializeField]
	CommonTimeView _leftTimeWrapper;
	
	[SerializeField]
	GameObject _buyWrapper;
	
	[SerializeField]
	GameObject _dialog;
	
	[SerializeField]
	RGBARectangle _mask;
	
	[SerializeField]
	TextMesh _leftDayText;
	
	[SerializeField]
	NativeTextSprite _price;
	
	[SerializeField]
	NativeTextSprite _discountPercent;
	
	[SerializeField]
	NativeTextSprite _totalAwardAmount;
	
	[SerializeField]
	public AwardView _todayAward;
	
	[SerializeField]
	AwardView _originalAward;
	
	[SerializeField]
	AwardView _perDayAward;

	DialogTitleView _dialogTitle;
	DialogTitleView dialogTitle 
	{
		get
		{
			if(_dialogTitle == null)
			{
				// The title comes from DialogTitleView.Load rather than a serialized prefab. It is
				// placed at y 140 at 0.7 scale, matching the defaultScale that Awake gives
				// scaleFit.
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localScale = new Vector3(0.7f,0.7f,1);
				_dialogTitle.transform.localPosition = new Vector3(0, 140, -1);
			}
			return _dialogTitle;
		}
	}
	void Awake ()
	{
		_mask.touchableObject.SetDownEvent(()=>{return true;});
		dialogTitle.SetTitle("CardName", true);
		dialogTitle.isGolden = true;
		
		dialogTitle.scaleFit.limitWidth = 400;
		dialogTitle.scaleFit.defaultScale = 0.7f;
		dialogTitle.scaleFit.Fit();
		
		_leftTimeWrapper.SetTimeFormat(_leftTimeWrapper.GetTimeFormat1, string.Empty);
		
		DRIAPHelper.onPurchaseDone += OnPurchaseDone;
	}
	
	/// <summary>
	/// The result is not inspected, so every completion fires the same hide-and-reopen refresh.
	/// </summary>
	void OnPurchaseDone(DRIAPHelper.PurchaseResult result)
	{
		RefreshCard();
	}
	
	void RefreshCard()
	{
		Hide();
		DialogManager.ShowMonthCard();
	}
	
	void OnEnable()
	{
		base.OnEnable();
		// Restarts the countdown each time the object becomes active again.
		_leftTimeWrapper.ReStartTimeCount();
	}

	void OnDestroy ()
	{
		DRIAPHelper.onPurchaseDone -= OnPurchaseDone;
	}
	
	public TimeSpan leftTime
	{
		set
		{
			_leftTimeWrapper.timeRemain = value;
			// Stores the remaining time and starts counting down with an empty completion
			// callback, so reaching zero triggers nothing here.
			_leftTimeWrapper.StartTimeCount(value, ()=>{});
		}
	}

	public double price
	{
		set
		{
			_price.text = ShopController.GetCurrencyUnit() + " " + value.ToString();
		}
	}

	public double discount
	{
		set
		{
			// A fraction becomes a percentage, so 0.25 shows "25%".
			_discountPercent.text = (value * 100).ToString() + "%";
		}
	}
	
	public int totalAmount
	{
		set
		{
			_totalAwardAmount.text = value + " " + StringConfig.GetString("IapGold");
		}
	}

	public IAPCardState state
	{
		set
		{
			// NotBuy shows only the buy layout. Both owned states show the owned layout and differ
			// in whether Get is enabled and in the countdown text colour. A value outside these
			// three cases changes nothing.
			switch(value)
			{
			case IAPCardState.NotBuy:
				
				_hasBuyWrapper.SetActive(false);
				_buyWrapper.gameObject.SetActive(true);
				
				break;
				
			case IAPCardState.HasBuyAndNotGet:
				
				_hasBuyWrapper.SetActive(true);
				_buyWrapper.gameObject.SetActive(false);
				
				_getButton.buttonEnabled = true;
				_leftTimeWrapper.timeText.textMesh.Color = new Color(0.4f, 0.60784316f, 0.28627452f, 1f);
				break;
				
			case IAPCardState.HasGotToday:
				
				_hasBuyWrapper.SetActive(true);
				_buyWrapper.gameObject.SetActive(false);
				
				_getButton.buttonEnabled = false;
				_leftTimeWrapper.timeText.textMesh.Color = new Color(1f, 0.23529412f, 0.23529412f, 1f);
				break;
			}
		}
	}
		
	public void SetGetEvent(Action action)
	{
		// Runs only the optional action. Closing or refreshing is up to the caller.
		_getButton.touchableObject.SetClickEvent(delegate {
			if(action != null)
				action();
		});
	}
	
	public void SetBuyEvent(Action action)
	{
		_buyButton.SetClickEvent(()=>
        {
            if (action != null)
                action();
        });
	}
	
	public void SetCloseEvent(Action action)
	{
		_closeBt.SetClickEvent(()=>
        {
            if (action != null)
                action();
        });
	}
	
	public int leftDay
	{
		set
		{
			// The day count is wrapped in a colour tag and inserted into the localized
			// "CardDayLeft" format, then TextScaleFit refits the text to its bounds.
			string daySpriteName = "<color=#d0b255>" + value.ToString() + "</color>";
			_leftDayText.text =  string.Format(StringConfig.GetString("CardDayLeft"), daySpriteName);
			_leftDayText.GetComponent<TextScaleFit>().Fit();
		}
	}
	
	public Lantevan.JallaBex.Protocol.Common.AwardType awardType
	{
		set
		{
			// All three award views share one award type and differ only in their amounts.
			_originalAward.awardType = value;
			_perDayAward.awardType = value;
			_todayAward.awardType = value;
		}
	}
	
	public int originalGetAmount
	{
		set
		{
			_originalAward.awardValue = value;
		}
	}

	public int todayAwardAmount
	{
		set
		{
			_todayAward.awardValue = value;
		}
	}

	public int perDayAwardAmount
	{
		set
		{
			_perDayAward.awardValue = value;
		}
	}

	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0,0,1);
		iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		
		_mask.meshWrapper.Color = new Color(0,0,0,0);
		// The mask fades to 0.89 alpha, which is darker than in the other dialogs, over the same
		// 0.2s as the scale-in.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.89f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate(float alpha)
	{
		_mask.meshWrapper.Color = new Color(0,0,0,alpha);
	}
	
	protected override void OnHide ()
	{
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}
}
