/*
 * Holds the shop's client-side state and behaviour. It tracks in-shop page navigation with a back
 * stack and caches the IAP catalogue and first-purchase records fetched by QueryIAPItems. It works
 * out purchase amounts from first-pay or repeat multipliers, applies completed purchases to
 * balances and the garage, and opens the shop page of the current scene. The static constructor
 * subscribes OnPurchaseDone, so each purchase result reaching DRIAPHelper.onPurchaseDone flows
 * through here. The first-pay helpers read _firstPayRecords, which is only assigned inside
 * QueryIAPItems's callback.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ShopController
{
	public enum Page
	{
		Empty,
		Entry,
		Currency,
		Package,
		VIP,
		Free,
	}

	/// <summary>
	/// _current starts at Entry; the stack keeps the pages that were left so Back can restore them
	/// in reverse order.
	/// </summary>
	private static Page _current = Page.Entry;
	private static Stack<Page> _pageStack = new Stack<Page>();
	private static bool _showFreeCash;
	private static bool _showFreeGold;
	private static List<IAPItem> _iapItems = new List<IAPItem>();
	private static StoreIapFirstRecord _firstPayRecords;

	public static int showTabWhenLoad;

	/// <summary>
	/// The static constructor runs once, before the class is first used, so purchase handling is
	/// hooked up without any explicit setup call.
	/// </summary>
	static ShopController()
	{
		DRIAPHelper.onPurchaseDone += OnPurchaseDone;
	}

	public static event Action<Page, Page> delegateOnPageChange;
	public static event Action<int> delegateOnTabSelected;

	public static string GetCurrencyUnit()
	{
		return "$";
	}

	public static bool isFreeCashOn
	{
		get { return _showFreeCash; }
	}

	public static bool isFreeGoldOn
	{
		get { return _showFreeGold; }
	}

	public static Coroutine CachePrefabs()
	{
		return UIPrefabManager.LoadAsync("Commons/ShopUI", null, null, true);
	}

	/// <summary>
	/// The page being left is pushed even when it equals the target, so repeated calls add
	/// duplicate stack entries. Listeners receive (from, to).
	/// </summary>
	public static void ToPage(Page to)
	{
		_pageStack.Push(_current);
		Page temp = _current;
		_current = to;

		if (delegateOnPageChange != null)
			delegateOnPageChange(temp, to);
	}

	public static void SelectTab(int index)
	{
		if (delegateOnTabSelected != null)
			delegateOnTabSelected(index);
	}

	/// <summary>
	/// With nothing stacked, control passes to scene-level navigation. Popping Page.Empty leaves
	/// the scene with _current already set to Empty and no page-change event raised.
	/// </summary>
	public static void Back()
	{
		if (_pageStack.Count == 0)
			SceneController.Back();
		else
		{
			Page to = _pageStack.Pop();
			Page from = _current;
			_current = to;

			if (to == Page.Empty)
			{
				SceneController.Back();
				return;
			}

			if (delegateOnPageChange != null)
				delegateOnPageChange(from, to);
		}
	}

	public static List<IAPItem> IAPItems
	{
		get
		{
			return _iapItems;
		}
	}

	/// <summary>
	/// Balances are credited first. The toast takes only the first matching case: cash 500, gold 0
	/// and shadow coin 20 gives "Get 500 CASH!", so the coin grant is not announced.
	/// </summary>
	private static void OnPurchaseDone(DRIAPHelper.PurchaseResult result)
	{
		string id = result.productID;
		int dollar = result.cashAdd;
		int gold = result.goldAdd;
		int blackCoin = result.shadowCoinAdd;
		List<CarInfo> carAwarded = result.cars;

		UserProfile.dollor += dollar;
		UserProfile.gold += gold;
		UserProfile.blackCoin += blackCoin;

		string toastToShow = string.Empty;

		if (dollar > 0 && gold > 0)
		{
			toastToShow = "Get " + dollar + " CASH, " + gold + " GOLD!";
		}
		else if (dollar > 0)
		{
			toastToShow = "Get " + dollar + " CASH!";
		}
		else if (gold > 0)
		{
			toastToShow = "Get " + gold + " GOLD!";
		}
		else if (blackCoin > 0)
		{
			toastToShow = "Get " + blackCoin + " ShadowCoin!";
		}

		CarProfile profile = null;
		if (carAwarded != null)
		{
			// Every awarded car is added to the garage, but profile ends as the last one, and only
			// that car is offered in the dialog.
			foreach (var car in carAwarded)
			{
				var newCar = new CarProfile(car, true);
				GarageProfile.AddCar(newCar);
				profile = newCar;
			}
		}

		if (profile != null)
		{
			DialogManager.UnloadDialog<PushPackageSaleDialog>();
			ShowToGarageDialog(profile);
		}

		if (!string.IsNullOrEmpty(toastToShow))
			TopNotificationController.PushToast(toastToShow);

		// The paid flag is set whether or not the product is in the cached list. The first-pay
		// record is updated only when it is.
		UserProfile.isPaidUser = true;
		IAPItem boughtItem = FindIAPItemByID(id);
		if (boughtItem != null)
			MarkAsPaid(boughtItem);
		DialogManager.UnloadDialog<PushPackageSaleDialog>();

		//----Data Analysis----
		DataAnalysis.Gain("Cash", dollar, "Purchase", result.productID);
		// Each currency is logged even when its amount is zero.
		DataAnalysis.Gain("Gold", gold, "Purchase", result.productID);
		DataAnalysis.Gain("ShadowCoin", blackCoin, "Purchase", result.productID);

	}

	/// <summary>
	/// On OK outside the garage, the car is equipped first, then the garage opens showing it with
	/// the scene stack reset to Menu then Garage. Inside the garage, only the displayed car
	/// changes.
	/// </summary>
	private static void ShowToGarageDialog(CarProfile profile)
	{
		var dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.onOK = delegate
		{
			if (SceneController.current != SceneController.Type.Garage)
			{
				GarageProfile.EquipCar(profile.typeID, () =>
				{
					GaragePageController.LoadSetting fsetting = new GaragePageController.LoadSetting();
					fsetting.firstShowPage = GaragePageController.PageType.Entry;
					fsetting.displayCar = profile;
					SceneController.ToScene(SceneController.Type.Garage, fsetting);
					SceneController.ResetStack(SceneController.Type.Menu, SceneController.Type.Garage);
				});
			}
			else
			{
				GarageController.myCar = profile;
			}
		};
		setting.okLabel = "TaskGo";
		setting.warning = StringConfig.GetString("StartPackBuySuccessful");
		dialog.Setup(setting);
		dialog.Show();
	}

	public static void Pay(string orderId)
	{
		var iapItem = FindIAPItemByID(orderId);
		DRIAPHelper.LaunchPurchase(iapItem);
	}

	public static List<IAPItem> FindIAPItemsByType(IAPType type)
	{
		var results = new List<IAPItem>();
		for (int i = 0; i < _iapItems.Count; i++)
		{
			if (_iapItems[i].Type == type)
				results.Add(_iapItems[i]);
		}
		return results;
	}

	/// <summary>
	/// Linear search that returns the first item whose OrderId matches, or null when none does.
	/// </summary>
	public static IAPItem FindIAPItemByID(string productID)
	{
		for (int i = 0; i < _iapItems.Count; i++)
		{
			if (_iapItems[i].OrderId == productID)
				return _iapItems[i];
		}
		return null;
	}

	/// <summary>
	/// When true, AdditionalPercent applies instead of FirstPayPercent. That happens once the item
	/// is recorded as paid, or when its first-pay multiplier is exactly 1.0.
	/// </summary>
	public static bool IsEverPaidOrNoAdditionalForFirstPay(IAPItem item)
	{
		return _firstPayRecords.FirstPaidRecord.Contains(item.OrderId) || item.FirstPayPercent == 1.0;
	}

	/// <summary>
	/// With OriginalGet 1000 and FirstPayPercent 2.0, an unpaid item gives 2000. Once paid, with
	/// AdditionalPercent 1.2, it gives 1200. The cast truncates.
	/// </summary>
	public static int GetTotalPurchaseValueFromIAPItem(IAPItem item)
	{
		if (IsEverPaidOrNoAdditionalForFirstPay(item))
			return (int)(item.OriginalGet * item.AdditionalPercent);
		else return (int)(item.OriginalGet * item.FirstPayPercent);
	}

	/// <summary>
	/// Only the bonus part: in the same example, 1000 before the first purchase and 200 after.
	/// </summary>
	public static int GetExtraPurchaseValueFromIAPItem(IAPItem item)
	{
		if (IsEverPaidOrNoAdditionalForFirstPay(item))
			return (int)(item.OriginalGet * (item.AdditionalPercent - 1));
		else return (int)(item.OriginalGet * (item.FirstPayPercent - 1));
	}

	public static bool IsIAPItemInSale(IAPItem item)
	{
		if (IsEverPaidOrNoAdditionalForFirstPay(item))
			return item.AdditionalPercent - 1 > 0;
		else return item.FirstPayPercent - 1 > 0;
	}

	/// <summary>
	/// Recording locally switches the item to repeat pricing at once, without refetching.
	/// Duplicates are skipped.
	/// </summary>
	public static void MarkAsPaid(IAPItem item)
	{
		if (!_firstPayRecords.FirstPaidRecord.Contains(item.OrderId))
			_firstPayRecords.FirstPaidRecord.Add(item.OrderId);
	}

	/// <summary>
	/// The catalogue and first-pay records are replaced wholesale. hasSale looks only at
	/// AdditionalPercent, not at first-pay bonuses. onDone runs after every field is set.
	/// </summary>
	public static void QueryIAPItems(Action onDone)
	{
		DRNetwork.RefreshIAPItems(rsp =>
		{
			_iapItems = rsp.Items;
			_firstPayRecords = rsp.FirstPaidRecord;
			hasSale = false;
			for (int i = 0; i < _iapItems.Count; i++)
			{
				if (_iapItems[i].AdditionalPercent > 1)
				{
					hasSale = true;
					break;
				}
			}
			_showFreeCash = rsp.IsFreeCashOn;
			_showFreeGold = rsp.IsFreeGoldOn;
			onDone.Invoke();
		});
	}

	public static bool hasSale { get; set; }

	/// <summary>
	/// The tab is stored before navigating so the shop page can read it. LeagueGarage and
	/// FriendHome use the garage page controller; other scenes only store the tab.
	/// </summary>
	public static void Load(int tabIndex = 0)
	{
		showTabWhenLoad = tabIndex;
		if (SceneController.current == SceneController.Type.Menu)
		{
			MenuDirector.ToPage(MenuDirector.PageType.Shop, true);
		}
		else if (SceneController.current == SceneController.Type.Garage)
		{
			GaragePageController.ToPage(GaragePageController.PageType.Shop);
		}
		else if (SceneController.current == SceneController.Type.Booth)
		{
			BoothDirector.ToPage(BoothDirector.PageType.Shop, true);
		}
		else if (SceneController.current == SceneController.Type.LeagueGarage)
		{
			GaragePageController.ToPage(GaragePageController.PageType.Shop);
		}
		else if (SceneController.current == SceneController.Type.FriendHome)
		{
			GaragePageController.ToPage(GaragePageController.PageType.Shop);
		}
	}

	/// <summary>
	/// Type Gold with index 3 gives "shopGold_3". Any type other than Money or Gold uses the
	/// black-coin prefix.
	/// </summary>
	public static TextureRegion LoadImage(PurchaseType type, int index)
	{
		string spriteName = string.Empty;
		if (type == PurchaseType.Money)
		{
			spriteName = spriteName + "shopDollor_" + index;
		}
		else if (type == PurchaseType.Gold)
		{
			spriteName = spriteName + "shopGold_" + index;
		}
		else
		{
			spriteName = spriteName + "shopBlackCoin_" + index;
		}
		return TextureAssetsManager.LoadShop(spriteName);
	}
}
