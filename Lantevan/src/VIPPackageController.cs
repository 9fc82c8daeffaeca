/*
 * Keeps the VIP packages sent by the server in a static list and runs their purchase. Setup must
 * run before PackagesCount or GetPackage is used. Buy lets only users who already hold VIP go
 * ahead, and it checks the balance for the package's currency first. On confirmation, ConfirmBuy
 * sends the request and writes the returned gold, club score and VIP remaining time into
 * UserProfile.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;

public class VIPPackageController
{
	static List<VipToolInfo> allVIPTools = new List<VipToolInfo>();

	public static void Setup(ServerGameData serverGameData)
	{
		// When the data holds no list, the existing list is kept cleared; otherwise the server
		// entries are copied into it.
		allVIPTools.Clear();
		if(serverGameData.VipToolsInfos != null)
			allVIPTools.AddRange(serverGameData.VipToolsInfos);
	}

	public static int PackagesCount
	{
		get { return allVIPTools.Count; }
	}

	public static VipToolInfo GetPackage(int index)
	{
		// Throws ArgumentOutOfRangeException for an index outside 0 to PackagesCount - 1.
		return allVIPTools[index];
	}

	static void ShowNoEnough(PurchaseType purchaseType)
	{
		NoEnoughDialog dialog = DialogManager.LoadDialog<NoEnoughDialog>();
		dialog.purchaseType = purchaseType;
		dialog.Show();
	}

	public static void Buy(VipToolInfo serverTool)
	{
		if (UserProfile.HasBought)
		{
			PriceDialog priceDialog = DialogManager.LoadDialog<PriceDialog>();
			PriceDialogSetting priceSetting = new PriceDialogSetting();
			if (serverTool.PriceType == PurchaseType.Dollar)
			{
				// When the balance is short, only the not-enough dialog for that currency is shown
				// and the purchase stops.
				if (serverTool.Price > UserProfile.ClubDevoteCoin)
				{
					ShowNoEnough(PurchaseType.Dollar);
					return;
				}
				
				priceSetting.gold = 0;
				priceSetting.dollar = serverTool.Price;
			}
			else
			{
				// Any price type other than Dollar is checked against gold and charged in gold.
				if (serverTool.Price > UserProfile.Gold)
				{
					ShowNoEnough(PurchaseType.Gold);
					return;
				}

				priceSetting.gold = serverTool.Price;
				priceSetting.dollar = 0;
			}
			
			priceSetting.description = StringConfig.GetString("textSure");
			priceSetting.onOK = delegate()
			{
				ConfirmBuy(serverTool);
			};
			priceDialog.Setup(priceSetting);
			priceDialog.Show();
		}
		else
		{
			// Users without VIP get only a warning to become VIP first, with a single OK button.
			WarningDialog warningDialog = DialogManager.LoadDialog<WarningDialog>();
			WarningDialogSetting warningSetting = new WarningDialogSetting();
			warningSetting.onOK = delegate()
			{
			};
			warningSetting.warning = StringConfig.GetString("BecameVIPFirst");
			warningSetting.isOnlyOk = true;
			warningDialog.Setup(warningSetting);
			warningDialog.Show();
		}
	}
	
	static void ConfirmBuy(VipToolInfo serverTool)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestBuyVIP(serverTool, delegate (RspPurchaseVipTool backInfo)
		                        {
			DialogManager.HideNetworking();
			UserProfile.Gold = backInfo.CurrRemainingGold;
			UserProfile.ClubDevoteCoin = backInfo.CurrRemainingClubScore;
			// The server reports the remaining VIP time in seconds.
			UserProfile.UpdateVIPRemain(TimeSpan.FromSeconds(backInfo.VipRemainingTime));
			
			DataAnalysis.LogBuyVIP(serverTool);
		});
	}
}
