/*
 * One page of PushDialog that offers a first-purchase bonus on an IAPItem. Setup fills in the
 * price, the base reward with an image picked by Id % 6, and a bonus amount and percent derived
 * from FirstPayPercent. The close, more and buy buttons run callbacks set by the owner. _isDown
 * records whether any of the three is pressed, so NotifyTouchUp can pass a release on to them.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushFirstPurchaseItemView : UIContainerItem
{
	[SerializeField]
	private CommonButton	_closeBtn;
	[SerializeField]
	private TouchableObject	_moreBtn;
	[SerializeField]
	private NativeTextSprite	_description;
	[SerializeField]
	private CommonButton	_buyBtn;
	[SerializeField]
	private NativeTextSprite	_price;
	
	[SerializeField]
	private TextureRegion[]	_goldImages;
	[SerializeField]
	private TextureRegion[] _dollorImages; 
	[SerializeField]
	private Sprite			_iAPItemImage;
	[SerializeField]
	private AwardView		_iAPItemGet;
	[SerializeField]
	private AwardView		_bonusItemGet;
	[SerializeField]
	private NativeTextSprite		_extraPercent;
	
	/// <summary>
	/// True from a press on any of the three buttons until that button's release.
	/// </summary>
	private bool _isDown = false;
	
	private void Awake()
	{
		_description.SetTextWithLimitWidth(StringConfig.GetString("FirstPurchaseEvent"), 220f);
		
		_closeBtn.delegateOnDown += ()=> {
			_isDown = true;
		};
		_closeBtn.delegateOnUp += ()=> {
			_isDown = false;
		};
		_moreBtn.SetDownEvent(()=> {
			_isDown = true;
		});
		_moreBtn.SetUpEvent(()=> {
			_isDown = false;
		});
		_buyBtn.delegateOnDown += () => {
			_isDown = true;
		};
		_buyBtn.delegateOnUp += () => {
			_isDown = false;
		};
	}
	
	/// <summary>
	/// PushDialog broadcasts this when its list starts moving. While a button is held, the touch
	/// goes to NotifyUp on all three buttons, not only the held one.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper w)
	{
		if(_isDown)
		{
			_closeBtn.touchableObject.NotifyUp(w);
			_moreBtn.NotifyUp(w);
			_buyBtn.touchableObject.NotifyUp(w);
		}
	}
	
	/// <summary>
	/// The callback is checked for null at click time, so passing null leaves a button that does
	/// nothing.
	/// </summary>
	public void	SetCloseEvent(Action onClose)
	{
		_closeBtn.touchableObject.SetClickEvent(()=>{
			if(onClose != null)
				onClose();
		});
	}
	
	public void SetMoreEvent(Action onMore)
	{
		_moreBtn.SetClickEvent(()=>{
			if(onMore != null)
				onMore();
		});
	}
	
	public void SetBuyEvent(Action action)
	{
		_buyBtn.touchableObject.SetClickEvent(()=>{
			if(action != null)
				action();
		});
	}
	
	/// <summary>
	/// Types other than Dollar and Gold only log an error and leave the view unchanged.
	/// </summary>
	public void Setup(IAPItem iapItem)
	{
		if(iapItem.Type == IAPType.Dollar)
		{
			SetupForDollor(iapItem);
		}
		else if(iapItem.Type == IAPType.Gold)
		{
			SetupForGold(iapItem);
		}
		else
		{
			Debug.LogError("IAPItem\'s type is wrong!");
		}
	}
	
	private void SetupForDollor(IAPItem iapItem)
	{
		price = (float)iapItem.Cost;
		
		// Id % 6 picks the image index, so Id 14 uses index 2.
		SetIAPItem(iapItem.Id % 6, AwardType.Dollor, iapItem.OriginalGet);
		
		// FirstPayPercent acts as a multiplier: 1.5 gives extraPercent 0.5, so OriginalGet 1000
		// yields a bonus of 500 shown as 50%.
		float extraPercent = (float)(iapItem.FirstPayPercent - 1.0);
		int bonusValue = Mathf.RoundToInt(iapItem.OriginalGet * extraPercent);
		SetBonusItem(AwardType.Dollor, bonusValue, extraPercent);
	}
	
	private void SetupForGold(IAPItem iapItem)
	{
		price = (float)iapItem.Cost;
		
		SetIAPItem(iapItem.Id % 6, AwardType.Gold, iapItem.OriginalGet);
		
		float extraPercent = (float)(iapItem.FirstPayPercent - 1.0);
		int bonusValue = Mathf.RoundToInt(iapItem.OriginalGet * extraPercent);
		SetBonusItem(AwardType.Gold, bonusValue, extraPercent);
	}
	
	private float price
	{
		// The currency unit, a space, then two decimals in the current culture, so 4.5 shows as
		// 4.50.
		set {_price.text = ShopController.GetCurrencyUnit() + " " + value.ToString("F2");}
	}
	
	private void SetIAPItem (int imageIndex ,AwardType awardType, int awardValue)
	{
		if(awardType == AwardType.Dollor)
		{
			_iAPItemImage.SetImageRegion(_dollorImages[imageIndex]);
		}
		else
		{
			_iAPItemImage.SetImageRegion(_goldImages[imageIndex]);
		}
		
		_iAPItemGet.awardType = awardType;
		_iAPItemGet.awardValue = awardValue;
		
		// Centres the icon against the text. With text width 40 at scale 1, the offset is -(40 +
		// 4) / 2 = -22. The width is read after awardValue has been assigned.
		float offset = -(_iAPItemGet.textValue.textMesh.LocalSize.x * _iAPItemGet.transform.localScale.x + 4f) / 2f;
		_iAPItemGet.icon.transform.localPosition = new Vector3 (offset, -2.3F, 0f);
	}
	
	private void SetBonusItem (AwardType awardType, int awardValue, float extraPercent)
	{
		_bonusItemGet.awardType = awardType;
		_bonusItemGet.awardValue = awardValue;
		
		// Same centring as for the base reward but with an 8-unit gap; the percent is rounded to a
		// whole number.
		float offset = -(_bonusItemGet.textValue.textMesh.LocalSize.x * _bonusItemGet.transform.localScale.x + 8f) / 2f;
		_bonusItemGet.icon.transform.localPosition = new Vector3 (offset, -3.1F, 0f);
		
		_extraPercent.text = Mathf.RoundToInt(extraPercent * 100f) + "%";
	}
	
	public override Vector2 size
	{
		get {return new Vector2(854f, 480f);}
	}
	
}
