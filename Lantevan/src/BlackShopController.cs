/*
 * Runs the black shop screen through static state shared by all calls. Load creates the panel
 * once, wires its refresh button to Refresh and asks the server for the goods. Each reply goes
 * through Fill, which stores the refresh time and price, rebuilds the panel's items and starts a
 * countdown that calls RequestGoods again. Buy and Refresh check the local balance first and,
 * after the server answers, copy its gold, dollar and illegal coin totals into UserProfile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The black market: nine goods the server rolls, renewed when the countdown ends or when the
/// player pays for a refresh. Bought goods go into the bag.
/// </summary>
public class BlackShopController
{
	private static BlackShopPanelView _panel;
	/// <summary>
	/// Starts at launch time; Fill replaces it with the current time plus the server's remaining
	/// seconds.
	/// </summary>
	private static DateTime _nextRefreshTargetTime = DateTime.Now;
	private static PurchaseType _refreshPurchaseType;
	private static int _refreshCost;

	/// <summary>
	/// When the server rolls new goods.
	/// </summary>
	public static DateTime nextRefreshTargetTime
	{
		get { return _nextRefreshTargetTime; }
	}

	public static void Load()
	{
		// Unload only hides the panel, so later Load calls reuse it and skip creation.
		if (_panel == null)
		{
			GameObject obj = UnityEngine.Object.Instantiate(UIPrefabManager.Load("BlackShop/BlackShopPanel", false, false)) as GameObject;
			_panel = obj.GetComponent<BlackShopPanelView>();
			_panel.SetRefreshEvent(Refresh);
		}
		_panel.blackCoinNumber = UserProfile.blackCoin;
		_panel.Show();
		RequestGoods();
	}

	public static void Unload()
	{
		if (_panel != null)
		{
			_panel.Hide();
		}
	}

	private static void RequestGoods()
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestBlackShop(rsp =>
		{
			DialogManager.HideNetworking();
			Fill(rsp.GoodsList, rsp.RefreshRemainTime, rsp.RefreshPurchaseType, rsp.RefreshCost);
		});
	}

	private static void Refresh()
	{
		// A free refresh skips the balance check; a priced one with too little balance stops at
		// the not-enough dialog without sending a request.
		if (_refreshCost > 0 && GetBalance(_refreshPurchaseType) < _refreshCost)
		{
			DialogManager.ShowCurrencyNotEnoughDialog(_refreshPurchaseType, _refreshCost);
			return;
		}
		DialogManager.ShowNetworking();
		DRNetwork.RequestRefreshBlackShop(rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			UserProfile.blackCoin = rsp.CurrentIllegalCoin;
			Fill(rsp.GoodsList, rsp.RefreshRemainTime, rsp.RefreshPurchaseType, rsp.RefreshCost);
		});
	}

	private static void Fill(List<IllegalGoods> goodsList, int refreshRemainSeconds, PurchaseType refreshPurchaseType, int refreshCost)
	{
		// A reply of 3600 remaining seconds, for example, puts the target one hour ahead. The
		// state is stored before the panel check, so it stays current even when there is no panel.
		_nextRefreshTargetTime = DateTime.Now.AddSeconds(refreshRemainSeconds);
		_refreshPurchaseType = refreshPurchaseType;
		_refreshCost = refreshCost;
		if (_panel == null)
		{
			return;
		}
		_panel.Clear();
		foreach (IllegalGoods goods in goodsList)
		{
			switch (goods.Item.ItemType)
			{
				case BagItemType.Component:
					_panel.AddMaterialItem(goods);
					break;
				case BagItemType.Chest:
					_panel.AddChestItem(goods);
					break;
				// Any type other than Component or Chest, such as part packs and random packs,
				// gets a package cell.
				default:
					_panel.AddPackageItem(goods);
					break;
			}
		}
		_panel.SetRefreshPrice(refreshPurchaseType, refreshCost);
		// When the countdown ends, RequestGoods fetches the newly rolled goods, and its reply goes
		// through Fill again.
		_panel.StartTimeCount(_nextRefreshTargetTime - DateTime.Now, RequestGoods);
	}

	/// <summary>
	/// index is the goods' slot in the shop's list. onDone runs once the item is in the bag.
	/// </summary>
	public static void Buy(IllegalGoods goods, int index, Action onDone)
	{
		// Goods already bought are ignored without a dialog.
		if (goods.HasBought)
		{
			return;
		}
		if (GetBalance(goods.PurchaseType) < goods.Cost)
		{
			DialogManager.ShowCurrencyNotEnoughDialog(goods.PurchaseType, goods.Cost);
			return;
		}
		DialogManager.ShowNetworking();
		DRNetwork.RequestBuyBlackShopGoods(index, rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			UserProfile.blackCoin = rsp.CurrentIllegalCoin;
			// Flagged locally, so a second Buy on the same goods returns early.
			goods.HasBought = true;
			long id = goods.Item.CompositeId;
			switch (goods.Item.ItemType)
			{
				case BagItemType.Component:
					// Each purchase raises the bag count of the composite id by one.
					BagController.ChangeMaterialItemCount(id, 1);
					break;
				case BagItemType.Chest:
					BagController.ChangeChestItemCount(id, 1);
					break;
				case BagItemType.PartPack:
					BagController.ChangePartPackItemCount(id, 1);
					break;
				case BagItemType.RandomPack:
					BagController.ChangeRandomPackItemCount(id, 1);
					break;
			}
			if (onDone != null)
			{
				onDone();
			}
		});
	}

	private static int GetBalance(PurchaseType type)
	{
		switch (type)
		{
			case PurchaseType.Gold:
				return UserProfile.gold;
			case PurchaseType.IllegalCoin:
				return UserProfile.blackCoin;
			default:
				// Any purchase type other than gold or illegal coin reads the dollar balance.
				return UserProfile.dollor;
		}
	}
}
