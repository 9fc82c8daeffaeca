/*
 * Builds the shop grids from ShopController.IAPItems, placing dollar items on one panel and gold
 * items on another. Each item shows a price, artwork and a value-gain label with a tag. The label
 * uses first-pay or regular multiples, depending on ShopController's first-pay check, and clicks
 * call ShopController.Pay with the order ID. After a purchase finishes, the labels and tags of all
 * items are recomputed from the current item definitions. Show picks which grid is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Shop view with the gold and dollar pack grids, keyed by IAP order ID.
/// </summary>
public class ShopView : BaseMonoBehaviour
{
	public GameObject prefabShopItem;
	
	[SerializeField]
	TextureRegion[] imageRegionGold;
	
	[SerializeField]
	TextureRegion[] imageRegionDollar;
	
	[SerializeField]
	GameObject dollarPanel;
	
	[SerializeField]
	GameObject goldPanel;
	
	[SerializeField]
	GameObject IAPDollorPanel;
	
	/// <summary>
	/// Per-currency counters that set the grid slots, so items of the other currency leave no gaps;
	/// for example, the fourth gold item gets row 1, column 0.
	/// </summary>
	int currentGoldItemIndex;
	int currentDollarItemIndex;
	
	Dictionary<string, ShopItemView> itemDic = new Dictionary<string, ShopItemView>();
	
	void Awake()
	{
		var shopIAPList = ShopController.IAPItems;
		for (int i = 0; i < shopIAPList.Count; i++)
		{
			var iap = shopIAPList[i];
			// Items whose currency is neither dollar nor gold get no view.
			if(iap.Currency == IAPType.Dollar)
			{
				// Dictionary.Add throws if a second item has the same order ID.
				itemDic.Add(iap.OrderId, CreateDollorItem(i, iap));
			}
			else if(iap.Currency == IAPType.Gold)
			{
				itemDic.Add(iap.OrderId, CreateGoldItem(i, iap));
			}
		}

		NoADPanel = !UserProfile.IsAdClosed;

		// Paired with the unsubscribe in OnDestroy so the static purchase event no longer calls
		// into a destroyed view.
		DRIAPHelper.onPurchaseDone += OnPurchaseDone;
	}

	void OnDestroy()
	{
        DRIAPHelper.onPurchaseDone -= OnPurchaseDone;
    }
	
	void OnPurchaseDone(DRIAPHelper.PurchaseResult result)
	{
		RefreshItemStatus();
	}

    void RefreshItemStatus()
    {
        foreach (var key in itemDic.Keys)
        {
            var item = itemDic[key];
            var conDef = ShopController.FindIAPItemByID(key);

			// Before the first-pay bonus is used up, the label shows the first-pay extra and the
			// OnlyOnce tag; the continue skips the regular tag and gain.
			if (!ShopController.IsEverPaidOrNoAdditionalForFirstPay(conDef))
            {
				item.ValueGain = (conDef.ValueGain * (conDef.FirstPayMultiple - 1)).ToString("F3");
                item.tagStatus = ShopItemView.TagStatus.OnlyOnce;
                continue;
            }
			item.tagStatus = conDef.IsHot ? ShopItemView.TagStatus.Hot : (conDef.IsDiscount ? ShopItemView.TagStatus.Discount : ShopItemView.TagStatus.None);
			// The label is the extra over the base gain, to three decimals: a gain of 100 with a
			// multiple of 1.5 gives 50.000.
			item.ValueGain = (conDef.ValueGain * (conDef.PayMultiple - 1)).ToString("F3");
        }
    }
	
	ShopItemView CreateGoldItem(int index, IAPItem shopIAPItem)
	{
		IAPItem item = shopIAPItem;
		GameObject obj = (GameObject)Instantiate(prefabShopItem);
		ShopItemView shopItem = obj.GetComponent<ShopItemView>();
		shopItem.transform.parent = goldPanel.transform;
		
		int row = currentGoldItemIndex/3;
		int col = currentGoldItemIndex%3;
		shopItem.transform.localPosition = new Vector3(-135 + 213 * col , 95 - 195 * row, -1);
		shopItem.ShoppingType = PurchaseType.Gold;
        shopItem.BaseValueGain = item.ValueGain;
		shopItem.Price = (float)item.RMBPrice;
		// The artwork cycles through six regions by item ID: ID 7 uses region 1, so the array
		// needs at least six entries unless IDs stay lower.
		shopItem.ImageRegion = imageRegionGold[item.ID%6];
		
		shopItem.TouchableObject.SetDownEvent(delegate()
		{
			shopItem.Down();
		});
		
		shopItem.TouchableObject.SetUpEvent(delegate()
		{
			shopItem.Up();
		});
		
		shopItem.TouchableObject.SetClickEvent(delegate()
		{
			AudioController.PlayButtonClick();
			ShopController.Pay(item.OrderId);
		});

		if (!ShopController.IsEverPaidOrNoAdditionalForFirstPay(item))
        {
			shopItem.ValueGain = (item.ValueGain * (item.FirstPayMultiple - 1)).ToString("F3");
            shopItem.tagStatus = ShopItemView.TagStatus.OnlyOnce;
        }
        else
        {
			shopItem.tagStatus = item.IsHot ? ShopItemView.TagStatus.Hot : (item.IsDiscount ? ShopItemView.TagStatus.Discount : ShopItemView.TagStatus.None);
			shopItem.ValueGain = (item.ValueGain * (item.PayMultiple - 1)).ToString("F3");
		}

		currentGoldItemIndex++;
		return shopItem;
	}
	
	ShopItemView CreateDollorItem(int index, IAPItem ShopIAPItem)
	{
		IAPItem item = ShopIAPItem;
		GameObject obj = (GameObject)Instantiate(prefabShopItem);
		ShopItemView shopItem = obj.GetComponent<ShopItemView>();
		shopItem.transform.parent = IAPDollorPanel.transform;
		
		int row = currentDollarItemIndex/3;
		int col = currentDollarItemIndex%3;
		shopItem.transform.localPosition = new Vector3(-135 + 213 * col , 95 - 195 * row, -1);
		shopItem.ShoppingType = PurchaseType.Dollar;
        shopItem.BaseValueGain = item.ValueGain;
		shopItem.Price = (float)item.RMBPrice;
		shopItem.ImageRegion = imageRegionDollar[item.ID%6];
		
		shopItem.TouchableObject.SetDownEvent(delegate()
		{
			shopItem.Down();
		});
		
		shopItem.TouchableObject.SetUpEvent(delegate()
		{
			shopItem.Up();
		});
		
		shopItem.TouchableObject.SetClickEvent(delegate()
		{
			AudioController.PlayButtonClick();
			ShopController.Pay(item.OrderId);
		});

		if (!ShopController.IsEverPaidOrNoAdditionalForFirstPay(item))
        {
			shopItem.ValueGain = (item.ValueGain * (item.FirstPayMultiple - 1)).ToString("F3");
            shopItem.tagStatus = ShopItemView.TagStatus.OnlyOnce;
        }
        else
        {
			shopItem.tagStatus = item.IsHot ? ShopItemView.TagStatus.Hot : (item.IsDiscount ? ShopItemView.TagStatus.Discount : ShopItemView.TagStatus.None);
			shopItem.ValueGain = (item.ValueGain * (item.PayMultiple - 1)).ToString("F3");
        }

		currentDollarItemIndex++;
		return shopItem;
	}

	public void Show(bool isGoldShowing)
	{
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0f, -30f, -1f);
		
		// Exactly one of the two grids is active.
		goldPanel.gameObject.SetActive(isGoldShowing);
		IAPDollorPanel.gameObject.SetActive(!isGoldShowing);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SceneController.Back();
		}
	}
	
	public bool NoADPanel
	{
		set { }
	}
}
