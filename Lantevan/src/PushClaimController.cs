/*
 * Keeps the promotional claims received at init in static state and turns them into push dialog
 * items. Setup must run first: it takes the claim list, drops claims that no longer apply, sorts
 * new claims first and records each claim's absolute end time from its remaining seconds. The
 * count and has-flag properties read that list, and the Show methods build one view per matching
 * claim through the Load helpers. Claim timers call Remove to drop a claim from both the list and
 * the end-time map. Private informs from the same init data are shown one at a time, and a
 * deletion request is sent for each one shown.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PushClaimController
{
    private static List<ProclaimInfo> _claims = new List<ProclaimInfo>();

    /// <summary>
    /// Absolute end time per claim Id, so the countdown stays correct however long after Setup it
    /// is read.
    /// </summary>
    private static Dictionary<int, DateTime> _claimsTargetEndTime = new Dictionary<int, DateTime>();

    private static PrivateInform _privateInforms;

    /// <summary>
    /// Filtering must happen before sorting and before end times are recorded, so dropped claims
    /// get no end-time entry.
    /// </summary>
    public static void Setup(ResponseInit initData)
    {
       
        _claims = initData.ProclaimList;

        FilterClaims();

		SortClaims();

        _claimsTargetEndTime.Clear();
        if (_claims != null)
        {
		    for (int i = 0; i < _claims.Count; i++)
		    {
                // Dictionary.Add throws if two claims share an Id. Example: RemainSeconds 3600
                // gives an end time one hour after Setup ran.
                _claimsTargetEndTime.Add(_claims[i].Id, DateTime.Now + TimeSpan.FromSeconds(_claims[i].RemainSeconds));
		    }
        }
        _privateInforms = initData.Inform;
    }

	public static TimeSpan GetRemainTime(int proclaimID)
	{
        // Unknown or removed Ids report zero. Once the end time has passed the result goes
        // negative, e.g. ten seconds past gives minus ten seconds.
        if (!_claimsTargetEndTime.ContainsKey(proclaimID))
            return TimeSpan.Zero;
        return _claimsTargetEndTime[proclaimID] - DateTime.Now;
	}

	public static void Remove(int proclaimID)
	{
		// Only the first claim with this Id is removed from the list. The map removal below does
		// nothing if the Id is absent.
		for (int i = 0; i < _claims.Count; i++)
		{
			if (_claims[i].Id == proclaimID)
			{
				_claims.RemoveAt(i);
				break;
			}
		}
        _claimsTargetEndTime.Remove(proclaimID); 
	}

	public static NewCarProclaim GetNewCarProclaim(int carID)
	{
		if (_claims == null)
			return null;

		for (int i = 0; i < _claims.Count; i++)
		{
			// Returns the first new-car claim for the car, or null when there is none.
			if (_claims[i].Type == ProclaimType.NewCar && _claims[i].NewCarProclaim.CarId == carID)
			{
				return _claims[i].NewCarProclaim;
			}
		}

		return null;
	}

	private static void FilterClaims()
	{
		if (_claims == null)
			return;

		// Walks backwards so that RemoveAt does not shift an unvisited claim into the current
		// index and skip it. Text, FirstPay and other types are always kept.
		for (int i = _claims.Count - 1; i >= 0; i--)
		{
			if (_claims[i].Type == ProclaimType.CarDiscount)
			{
				if (GarageProfile.IsOwnedOrOnDeliver(_claims[i].CarDiscountProclaim.CarId))
				{
                    _claims.RemoveAt(i);
				}
			}
			else if (_claims[i].Type == ProclaimType.NewCar)
			{
				if (GarageProfile.IsOwnedOrOnDeliver(_claims[i].NewCarProclaim.CarId))
				{
                    _claims.RemoveAt(i);
				}
			}
			else if (_claims[i].Type == ProclaimType.Gift)
			{
				GiftProclaim giftClaim = _claims[i].GiftProclaim;
				if (GiftPackageController.FindPackageByGiftID(giftClaim.GiftId) == null)
				{
                    _claims.RemoveAt(i);
				}
			}
			else if (_claims[i].Type == ProclaimType.Pay)
			{
                PayDiscountProclaim claim = _claims[i].PayDiscountProclaim;
                // A Pay claim is dropped when this check returns false for its shop item.
                if (!ShopController.IsEverPaidOrNoAdditionalForFirstPay(ShopController.FindIAPItemByID(claim.ItemId)))
                {
                    _claims.RemoveAt(i);
                }
            }
        }
    }

	private static void SortClaims()
	{
		if (_claims == null)
			return;

        // New claims come first, then ascending remaining seconds. Example: A new 300s, B old
        // 100s, C new 50s sorts to C, A, B.
        _claims.Sort(delegate(ProclaimInfo claim1, ProclaimInfo claim2) 
		{
            if (claim1.NewProclaim && !claim2.NewProclaim)
            {
                return -1;
            }
            if (claim2.NewProclaim && !claim1.NewProclaim)
            {
                return 1;
            }
            return claim1.RemainSeconds - claim2.RemainSeconds;
		});
	}

	public static int privateInformCount
	{
		get
		{
			// Zero when no inform data or no inform map came with init.
			if (_privateInforms == null || _privateInforms.Informs == null)
				return 0;
			return _privateInforms.Informs.Count;
		}
	}

	public static Dictionary<int, PrivateInformBean> privateInforms
	{
		get
		{
			// Hands out the inform map itself, keyed by int.
			return _privateInforms.Informs;
		}
	}

	public static LongMessageDialog ShowPrivateInform(PrivateInformBean inform)
	{
		string maintainText = inform.Content;

		var dialog = DialogManager.LoadDialog<LongMessageDialog>();
		dialog.Setup(new LongMessageDialog.LongMessageDialogSetting(){
			description = maintainText,
			isOnlyOK = true,
			okLabel = StringConfig.GetString("DialogPushClaimOK"),
            onOK = delegate {}
        });
		// The deletion request is sent as soon as the dialog is shown, not when OK is pressed. The
		// empty callback leaves the local inform map unchanged.
		dialog.Show();

        int seqId = inform.SeqNum;
        DRNetwork.RequestDelPrivateInform(seqId, delegate(RspDelPrivateInform rsp)
        {
        });

		return dialog;
	}

	//
	// Claims Count
	//

	public static int count
	{
		get
		{
			// Counts every claim, text claims included.
			if (_claims == null)
				return 0;
			return _claims.Count;
		}
	}

	public static int saleCount
	{
		get
		{
			if (_claims == null)
				return 0;

			// Every non-text claim counts as a sale here, even types that ShowSaleDialog builds no
			// view for.
			int count = 0;
			for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.Text)
					continue;
				count++;
			}
			return count;
		}
	}

	public static bool hasNewSale
	{
		get
		{
			if (_claims == null)
				return false;

			for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.Text)
					continue;
				// True if any non-text claim is flagged as new.
				if (_claims[i].NewProclaim)
					return true;
			}
			return false;
		}
	}

	public static int textClaimCount
	{
		get
		{
			if (_claims == null)
				return 0;

			int count = 0;
			for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.Text)
					count++;
			}
			return count;
		}
	}

	public static bool hasNewTextClaim
	{
		get
		{
			if (_claims == null)
				return false;

            for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.Text)
				{
					if (_claims[i].NewProclaim)
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	public static bool hasCarDiscount
	{
		get
		{
			if (_claims == null)
				return false;

			for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.CarDiscount)
					return true;
			}
			return false;
		}
	}

	public static bool hasNewCar
	{
		get
		{
			if (_claims == null)
				return false;

			for (int i = 0; i < _claims.Count; i++)
			{
				if (_claims[i].Type == ProclaimType.NewCar)
					return true;
			}
			return false;
		}
	}

	public static bool hasIAPSale
	{
		get
		{
			if (_claims == null)
				return false;

			for (int i = 0; i < _claims.Count; i++)
			{
				// Both Pay and FirstPay claims count as IAP sales.
				if (_claims[i].Type == ProclaimType.Pay)
					return true;
				if (_claims[i].Type == ProclaimType.FirstPay)
					return true;
			}
			return false;
		}
	}

	//
	// Show and Hide Dialogs
	//

	public static PushDialog ShowSaleDialog()
	{
		PushDialog dialog = DialogManager.LoadDialog<PushDialog>();
		// Text claims are skipped, and NewDecal claims add no item. Load helpers can return null
		// when config or shop data is missing, and that result goes straight to AddItem.
		for (int i = 0; i < _claims.Count; i++)
		{
			ProclaimInfo claim = _claims[i];
			switch (claim.Type)
			{
				case ProclaimType.CarDiscount: dialog.AddItem(LoadCarDiscountItem(claim.CarDiscountProclaim, claim.Id)); break;
				case ProclaimType.Gift: dialog.AddItem(LoadGiftItemView(claim.GiftProclaim, claim.Id)); break;
				case ProclaimType.NewCar: dialog.AddItem(LoadNewCarItemView(claim.NewCarProclaim, claim.Id)); break;
				case ProclaimType.NewDecal: break;
				case ProclaimType.Pay: dialog.AddItem(LoadIapPushView(claim.PayDiscountProclaim, claim.Id)); break;
				case ProclaimType.FirstPay: dialog.AddItem(LoadFirstPurchase(claim.FirstPayProclaim, claim.Id)); break;
				default:
					break;
			}
		}
		// With no items the dialog is returned as null and not shown.
		if (dialog.count == 0)
		{
			return null;
		}
		dialog.Show();
		return dialog;
	}

	public static PushDialog ShowPushDialog(params ProclaimType[] types)
	{
		PushDialog dialog = DialogManager.LoadDialog<PushDialog>();

		// A set, so repeated types in the arguments are matched once. Claims keep their sorted
		// order, not the argument order.
		HashSet<ProclaimType> typeSet = new HashSet<ProclaimType>();
		for (int i = 0; i < types.Length; i++)
		{
			typeSet.Add(types[i]);
		}

		for (int i = 0; i < _claims.Count; i++)
		{
			ProclaimInfo claim = _claims[i];
			if (typeSet.Contains(claim.Type))
			{
                switch (claim.Type)
                {
                    case ProclaimType.Text:
                        {
                            // Text claims with a URL open as a web view, the rest as plain text.
                            if (!string.IsNullOrEmpty(claim.TextProclaim.Url))
                            {
                                dialog.AddItem(LoadWebProclaimDialog(claim));
                            }
                            else
                            {
                                dialog.AddItem(LoadTextProclaimDialog(claim));
                            }
                            break;
                        }
                    case ProclaimType.CarDiscount:
                        dialog.AddItem(LoadCarDiscountItem(claim.CarDiscountProclaim, claim.Id)); break;
                    case ProclaimType.Gift:
                        dialog.AddItem(LoadGiftItemView(claim.GiftProclaim, claim.Id)); break;
                    case ProclaimType.NewCar:
                        dialog.AddItem(LoadNewCarItemView(claim.NewCarProclaim, claim.Id)); break;
                    case ProclaimType.NewDecal:
                        break;
                    case ProclaimType.Pay:
                        dialog.AddItem(LoadIapPushView(claim.PayDiscountProclaim, claim.Id)); break;
                    case ProclaimType.FirstPay:
                        dialog.AddItem(LoadFirstPurchase(claim.FirstPayProclaim, claim.Id)); break;
                    default:
                        break;
				}
			}
		}

		// Unlike ShowSaleDialog, this shows the dialog even when no claim matched.
		dialog.Show();
		return dialog;
	}

	public static PushDialog ShowTextProclaimDialog()
	{
		PushDialog dialog = DialogManager.LoadDialog<PushDialog>();

		// Only text claims are added, with the same URL-or-text choice as ShowPushDialog.
		for (int i = 0; i < _claims.Count; i++)
		{
			ProclaimInfo claim = _claims[i];
			switch (claim.Type)
			{
				case ProclaimType.Text:
                    if (!string.IsNullOrEmpty(claim.TextProclaim.Url))
                    {
                        dialog.AddItem(LoadWebProclaimDialog(claim));
                    }
                    else
                    {
                        dialog.AddItem(LoadTextProclaimDialog(claim));
                    }

                    break;
			}
		}

		dialog.Show();
		return dialog;
	}

    private static PushWebView LoadWebProclaimDialog(ProclaimInfo claim)
    {
        // Each view is a fresh instance of the prefab, handed to the caller's dialog through
        // AddItem.
        PushWebView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushWebView", false, false)) as GameObject).GetComponent<PushWebView>();
        view.LoadURL(claim.TextProclaim.Url);
        return view;
    }

	private static PushLongMessageView LoadTextProclaimDialog(ProclaimInfo claim)
	{
		PushLongMessageView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushLongMessageView", false, false)) as GameObject).GetComponent<PushLongMessageView>();
		view.description = claim.TextProclaim.Text;
		return view;
	}

	public static void UnloadPushDialog()
	{
		DialogManager.UnloadDialog<PushDialog>();
	}

	//
	// Specific View
	//

	private static PushIAPItemView LoadIapPushView(PayDiscountProclaim proclaim, int proclaimID)
	{
		Lantevan.JallaBex.Protocol.Common.IAPItem item = ShopController.FindIAPItemByID(proclaim.ItemId);

		PushIAPItemView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushIAPItem", false, false)) as GameObject).GetComponent<PushIAPItemView>();
		view.Setup(item);
		// The expiry callback is empty, so a Pay claim stays in the list after its countdown runs
		// out, unlike car and gift claims.
		view.StartTimeCount(GetRemainTime(proclaimID), delegate
		{
		});
		view.SetBuyEvent(delegate
		{
			ShopController.Pay(item.OrderId);
		});
		return view;
	}

    private static PushFirstPurchaseItemView LoadFirstPurchase(FirstPayProclaim proclaim, int proclaimID)
    {
        Lantevan.JallaBex.Protocol.Common.IAPItem item = ShopController.FindIAPItemByID(proclaim.ItemId);

        // No view is built when the shop item is missing or the first-purchase check returns true.
        if (item == null)
        {
            return null;
        }
        else if (ShopController.IsEverPaidOrNoAdditionalForFirstPay(item))
        {
            return null;
        }

        PushFirstPurchaseItemView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushFirstPurchaseItem", false, false)) as GameObject).GetComponent<PushFirstPurchaseItemView>();
        view.Setup(item);

        view.SetBuyEvent(delegate
        {
            ShopController.Pay(item.OrderId);
        });

        // Closing the item unloads the whole push dialog.
        view.SetCloseEvent(delegate
        {
            DialogManager.UnloadDialog<PushDialog>();
        });

        view.SetMoreEvent(delegate
        {
            // Chooses the shop page from the item type: IapOffer opens page 2, ShadowCoin page 1,
            // Gold and any other type page 0.
            int pageNum = 0;
            if (item.Type == Lantevan.JallaBex.Protocol.Common.IAPType.IapOffer)
            {
                pageNum = 2;
            }
            else if (item.Type == Lantevan.JallaBex.Protocol.Common.IAPType.Gold)
            {
                pageNum = 0;
            }
            else if (item.Type == Lantevan.JallaBex.Protocol.Common.IAPType.ShadowCoin)
            {
                pageNum = 1;
            }
            ShopController.Load(pageNum);
        });

        return view;
    }

	private static PushCarItemView LoadNewCarItemView(NewCarProclaim proclaim, int proclaimID)
	{
		CarDataObject carData = GameConfig.FindCarByID(proclaim.CarId);
		if (carData == null)
			return null;

		PushCarItemView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushCarItem", false, false)) as GameObject).GetComponent<PushCarItemView>();
		view.status = PushCarItemView.Status.New;
		view.carType = carData.shortName;
		view.carLogoName = carData.logoName;
		view.discount = proclaim.Discount;
		// On expiry the claim is removed from both the list and the end-time map, so the counts
		// drop it and GetRemainTime then returns zero.
		view.StartTimeCount(GetRemainTime(proclaimID), delegate
			{
                Remove(proclaimID);
			});
        view.SetShopEvent(delegate
        {
            BoothController.displayCarID = carData.id;
            GaragePageController.Clear();
            // The event queue is paused before the scene switch and resumed on the next frame
            // through MainThreadRunner.
            EventQueue.isRunning = false;
            MainThreadRunner.RunOnNextFrame(new System.Action(
	            () => EventQueue.isRunning = true
	        ));
            SceneController.ToScene(SceneController.Type.Booth, null, true, SceneLoadType.Scene);
        });
		view.LoadImage(proclaim.Url);

		return view;
	}

	private static PushCarItemView LoadCarDiscountItem(CarDiscountProclaim proclaim, int proclaimID)
	{
		CarDataObject carData = GameConfig.FindCarByID(proclaim.CarId);
		if (carData == null)
			return null;

		PushCarItemView view = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushCarItem", false, false)) as GameObject).GetComponent<PushCarItemView>();
		// Same steps as the new-car view, but with the discount status.
		view.status = PushCarItemView.Status.Discount;
		view.carType = carData.shortName;
		view.carLogoName = carData.logoName;
		view.discount = proclaim.Discount;
		view.StartTimeCount(GetRemainTime(proclaimID), delegate
			{
				Remove(proclaimID);
			});
        view.SetShopEvent(delegate
        {
            BoothController.displayCarID = carData.id;
            GaragePageController.Clear();
            EventQueue.isRunning = false;
            MainThreadRunner.RunOnNextFrame(new System.Action(
                () => EventQueue.isRunning = true
            ));
            SceneController.ToScene(SceneController.Type.Booth, null, true, SceneLoadType.Scene);
        });
		view.LoadImage(proclaim.Url);

		return view;
	}

	private static PushGiftItemView LoadGiftItemView(GiftProclaim claim, int proclaimID)
	{
		// Returns null when the gift package or its car is missing. FilterClaims already drops
		// claims whose package is missing at Setup.
		GiftPackageBean package = GiftPackageController.FindPackageByGiftID(claim.GiftId);
		if (package == null)
			return null;

		CarDataObject carData = GameConfig.FindCarByID(package.CarID);
		if (carData == null)
			return null;

		PushGiftItemView gift = (GameObject.Instantiate(UIPrefabManager.Load("Push/PushGiftItem", false, false)) as GameObject).GetComponent<PushGiftItemView>();
		gift.carLogoName = carData.logoName;
		gift.carType = carData.types;
		gift.LoadImage(package.Url);
		gift.StartTimeCount(GetRemainTime(proclaimID), delegate
		{
			Remove(proclaimID);
		});
		gift.SetShopEvent(delegate
		{
            DataAnalysis.LogIntoShop("PushGiftPackage");
            DataAnalysis.LogIntoGiftPage("PushGiftPackage");
            // The queue is paused here and not resumed in this callback before shop page 3 is
            // opened.
            EventQueue.isRunning = false;
            ShopController.Load(3);
		});
		gift.customizeStatus = ShopPackageItemView.GetStatus(package);
		// The cash award is shown only when the package gives a positive amount.
		if (package.FreeCash > 0)
		{
            gift.SetAward(Lantevan.JallaBex.Protocol.Common.AwardType.Dollor, package.FreeCash);
		}

		return gift;
	}
}
