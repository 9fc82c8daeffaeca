using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

/// <summary>
/// The gift packs sold for real money (IAP): the list the server offers at logon, each on sale until
/// its own end time, and the sale page that offers one of them.
/// </summary>
public static class PackagePopController
{
	private static List<IAPGiftItem> _items = new List<IAPGiftItem>();
	private static Dictionary<string, DateTime> _endTimes = new Dictionary<string, DateTime>();

	public static List<IAPGiftItem> IAPGiftItems
	{
		get { return _items; }
	}

	/// <summary>
	/// The first pack still on sale, or null when none is.
	/// </summary>
	public static IAPGiftItem recommandIAPGift
	{
		get
		{
			for (int i = 0; i < _items.Count; i++)
			{
				if (GetRemainTime(_items[i]) > TimeSpan.Zero)
				{
					return _items[i];
				}
			}
			return null;
		}
	}

	public static void Setup(ResponseInit initData)
	{
		_items = initData.IapGiftItems ?? new List<IAPGiftItem>();
		_endTimes.Clear();
		foreach (IAPGiftItem item in _items)
		{
			_endTimes[item.OrderId] = DateTime.Now + TimeSpan.FromSeconds(item.RemainSeconds);
		}
	}

	public static IAPGiftItem FindIAPGiftItemByID(string orderId)
	{
		return _items.Find(item => item.OrderId == orderId);
	}

	/// <summary>
	/// Opens the sale page of one pack; its buy button starts the store purchase. Nothing opens for
	/// a null pack.
	/// </summary>
	public static void ShowIapGiftsDialog(IAPGiftItem item)
	{
		if (item == null)
		{
			return;
		}
		PushPackageSaleDialog dialog = DialogManager.LoadDialog<PushPackageSaleDialog>();
		dialog.RemoveAll();
		PushPackageSaleItemView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushPackageSaleItem", false, false)) as GameObject).GetComponent<PushPackageSaleItemView>();
		view.SetCurrencyGetValue(item.Gold, item.Cash);
		view.url = item.Url;
		view.StartTimeCount(GetRemainTime(item), () => dialog.Hide());
		view.SetCloseEvent(() => dialog.Hide());
		view.SetBuyEvent(() => DRIAPHelper.LaunchPurchase(item));
		dialog.AddItem(view);
		view.LoadBG();
		dialog.Show();
	}

	private static TimeSpan GetRemainTime(IAPGiftItem item)
	{
		DateTime end;
		return _endTimes.TryGetValue(item.OrderId, out end) ? end - DateTime.Now : TimeSpan.Zero;
	}
}
