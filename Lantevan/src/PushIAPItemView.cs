/*
 * Shows one pushed in-app purchase offer as a page. Awake creates a sale countdown under _assembly
 * and wires the close and buy buttons. Setup then fills in the price, the base amount and its
 * image, and the bonus amount and percent from an IAPItem. The owner supplies the buy action
 * through SetBuyEvent and the countdown through StartTimeCount. _isDown is set while either button
 * is held, so NotifyTouchUp can release both buttons on a touch-up that comes from outside them.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class PushIAPItemView : UIContainerItem {
	[SerializeField]private CommonButton _closeBtn;
	[SerializeField]private NativeTextSprite _description;
	[SerializeField]private CommonButton _buyBtn;
	[SerializeField]private NativeTextSprite _price;
	[SerializeField]private TextureRegion[] _goldImages;
	[SerializeField]private TextureRegion[] _dollorImages;
	[SerializeField]private Sprite _iAPItemImage;
	[SerializeField]private AwardView _iAPItemGet;
	[SerializeField]private AwardView _bonusItemGet;
	[SerializeField]private NativeTextSprite _extraPercent;
	[SerializeField]private GameObject PrefabSaleTimeCount;
	private SaleTimeCountView _saleTimeCount;
	[SerializeField]private GameObject _assembly;
	/// <summary>
	/// Shared by both buttons: any down sets it and any up clears it, so releasing one button
	/// clears it for both.
	/// </summary>
	private bool _isDown = false;
	
	private void Awake(){
		// The countdown prefab instance is parented to _assembly at a fixed local position and
		// scaled to 0.72 in x and y.
		_saleTimeCount = (Instantiate(PrefabSaleTimeCount) as GameObject).GetComponent<SaleTimeCountView>();
		_saleTimeCount.transform.parent = _assembly.transform;
		_saleTimeCount.transform.localPosition = new Vector3(180, -24, -2);
		_saleTimeCount.transform.localScale = new Vector3(0.72f, 0.72f, 1f);
		_closeBtn.touchableObject.SetClickEvent(delegate(){
			DialogManager.UnloadDialog<PushDialog>();
		});
		_closeBtn.delegateOnDown += delegate() {
			_isDown = true;			
		};
		_closeBtn.delegateOnUp += delegate() {
			_isDown = false;
		};
		
		_buyBtn.delegateOnDown += delegate() {
			_isDown = true;
		};
		_buyBtn.delegateOnUp += delegate() {
			_isDown = false;
		};
	}
	
	/// <summary>
	/// Forwards the touch-up only while a button is held, and sends it to both buttons, so a press
	/// cut off by a drag does not stay down.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper w){
		if(_isDown){
			_buyBtn.touchableObject.NotifyUp(w);
			_closeBtn.touchableObject.NotifyUp(w);
		}
	}
	
	public void SetBuyEvent(Action action){
		_buyBtn.touchableObject.SetClickEvent(delegate() {
			if(action != null)
				action();
		});
	}
	
	public void StartTimeCount(TimeSpan time, Action onDone){
		_saleTimeCount.StartTimeCount(time, onDone);
	}
	
	public void Setup(IAPItem iapItem){
		// Only Dollar and Gold items are filled in; any other type logs an error and leaves the
		// view as it was.
		if(iapItem.Type == IAPType.Dollar)
			SetupForDollor(iapItem);
		else if(iapItem.Type == IAPType.Gold)
			SetupForGold(iapItem);
		else
			Debug.LogError("IAPItem's type is wrong!");
	}
	
	private void SetupForDollor(IAPItem iapItem){
		price = (float)iapItem.Cost;
		// Id modulo 6 picks the image, so both image arrays need at least six entries; Id 14 gives
		// index 2.
		SetIAPItem(iapItem.Id % 6, AwardType.Dollor, iapItem.OriginalGet);
		// AdditionalPercent acts as a multiplier: 1.25 gives extraPercent 0.25, and with
		// OriginalGet 400 the bonus is RoundToInt(100) = 100.
		float extraPercent = (float)(iapItem.AdditionalPercent - 1);
		int awardValue = Mathf.RoundToInt(iapItem.OriginalGet * extraPercent);
		SetBonusItem(AwardType.Dollor, awardValue, extraPercent);
	}
	
	private void SetupForGold(IAPItem iapItem){
		price = (float)iapItem.Cost;
		SetIAPItem(iapItem.Id % 6, AwardType.Gold, iapItem.OriginalGet);
		float extraPercent = (float)(iapItem.AdditionalPercent - 1);
		int awardValue = Mathf.RoundToInt(iapItem.OriginalGet * extraPercent);
		SetBonusItem(AwardType.Gold, awardValue, extraPercent);
	}
	
	/// <summary>
	/// Write-only property that shows the cost after the currency unit with two decimals, so 4.99
	/// becomes the unit, a space and "4.99".
	/// </summary>
	private float price{set{
		_price.text = ShopController.GetCurrencyUnit() + " " + value.ToString("F2");
	}}
	
	private void SetIAPItem(int imageIndex, AwardType awardType, int awardValue){
		if(awardType == AwardType.Dollor)
			_iAPItemImage.SetImageRegion(_dollorImages[imageIndex]);			
		else		
			_iAPItemImage.SetImageRegion(_goldImages[imageIndex]);
			
		_iAPItemGet.awardType = awardType;
		_iAPItemGet.awardValue = awardValue;
		// Moves the icon left by half of the scaled text width plus a 4-unit gap; text 60 wide at
		// scale 1 gives -32.
		float offsetX = (_iAPItemGet.textValue.textMesh.LocalSize.x * _iAPItemGet.transform.localScale.x + 4) / (-2);
		_iAPItemGet.icon.transform.localPosition = new Vector3(offsetX, -2.3f, 0f); 
	}
	
	private void SetBonusItem(AwardType awardType, int awardValue, float extraPercent){
		_bonusItemGet.awardType = awardType;
		_bonusItemGet.awardValue = awardValue;
		float offsetX = (_bonusItemGet.textValue.textMesh.LocalSize.x * _bonusItemGet.transform.localScale.x + 8) / (-2);
		_bonusItemGet.icon.transform.localPosition = new Vector3(offsetX, -3.1f, 0f); 
		// extraPercent 0.25 shows "25%", and the same rounded number fills the localized
		// description, which is limited to 220 width.
		_extraPercent.text = Mathf.RoundToInt(extraPercent * 100) + "%";
		_description.SetTextWithLimitWidth(string.Format(StringConfig.GetString("PurchaseDescribe"), Mathf.RoundToInt(extraPercent * 100)), 220);
	}
	
	public override Vector2 size{
		 get{ return new Vector2(854, 480);}
	}
}
