/*
 * Holds the booth's shared state (displayed car id, screen touch and UI visibility) and runs car
 * purchasing. Setting displayCarID, or calling SetUIVisible, enableBuyButton and the other raise
 * methods, fires static events that booth views such as BoothBuyButtonControl subscribe to. A buy
 * starts at OrderCarByGolds or OrderCarByDollars. The tutorial first-car path may take over, then
 * an optional gift package dialog, then a cost check and PriceDialog. Finally a server request
 * runs, and its callback records the balance, adds a delivery and raises delegateOnCarOrdered.
 * Each step reads the car displayed when it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public static class BoothController
{
	public static event Action<int> delegateOnCarChanged;
	public static event Action<int> delegateOnCarOrdered;
	public static event Action<bool> delegateOnUIVisible;
	public static event Action<bool> delegateOnBuyButtonAble;
	public static event Action<bool> delegateOnTutorialCommonDialogVisible;
	public static event Action delegateOnLoadDone;
	public static event Action<int> delegateOnAniDoneForTutorial;

	/// <summary>
	/// Cache for displayCar, rebuilt when its typeID no longer matches the id.
	/// </summary>
	static CarProfile _displayCar;

	public static void Reset()
	{
		// Sets the field directly, so no car-changed event fires, and the next assignment of any
		// other id will raise one.
		_displayCarID = -1;
	}

	static int _displayCarID = -1;
	public static int displayCarID
	{
		get
		{
			return _displayCarID;
		}
		set
		{
			// Assigning the current id again raises nothing.
			if (_displayCarID != value)
			{
				_displayCarID = value;
				if (delegateOnCarChanged != null)
				{
					delegateOnCarChanged(value);
				}
			}
		}
	}

	public static CarProfile displayCar
	{
		get
		{
		    // No car is displayed at -1, the initial and Reset value.
		    if (_displayCarID == -1)
		    {
                return null;
		    }
			if (_displayCar == null || _displayCar.typeID != displayCarID)
			{
				_displayCar = new CarProfile(displayCarID, true);
			}
			return _displayCar;
		}
	}

	static bool _isScreenTouchable = true;
	public static bool isScreenTouchable
	{
		get
		{
			return _isScreenTouchable;
		}
		set
		{
			_isScreenTouchable = value;
		}
	}

	static bool _isUIVisible = true;
	public static void SetUIVisible(bool isVisible)
	{
		_isUIVisible = isVisible;
		if (delegateOnUIVisible != null)
		{
			delegateOnUIVisible(isVisible);
		}
	}
	public static bool isUIVisible
	{
		get
		{
			return _isUIVisible;
		}
	}

	#region Purchasing
	/// <summary>
	/// Casts the tier number to the collection enum; returns -1 when RandomInT finds no car.
	/// </summary>
	public static int GetRandomCarInTier(int tier)
	{
		CarDataObject carData = GameConfig.Instance.CarCollection.RandomInT((CarDataCollection.Collection)tier);
		if (carData == null)
		{
			return -1;
		}
		return carData.id;
	}

	#region Purchasing By Coin
	/// <summary>
	/// Speeds up the displayed car's pending delivery for gold. Nothing happens when there is no
	/// delivery or when CheckGoldShortOrPopDialog returns true.
	/// </summary>
	public static void DeliverRightNow()
	{
		DeliverController.Deliver deliver = DeliverController.GetDeliver(BoothController.displayCarID);
		if (deliver == null)
		{
			return;
		}
		if (UserProfile.CheckGoldShortOrPopDialog(deliver.instantDeliverCost))
		{
			return;
		}
		PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
		PriceDialogSetting setting = new PriceDialogSetting();
		setting.description = StringConfig.GetString("textDeliver");
		setting.gold = deliver.instantDeliverCost;
		setting.isVIP = UserProfile.isVIP;
		setting.vipLevel = UserProfile.vipLevel;
		// The dialog shows the base cost and the VIP-discounted cost rounded up; for example, 25
		// gold at 0.9 gives 22.5, shown as 23.
		setting.finalGold = Mathf.CeilToInt(deliver.instantDeliverCost * UserProfile.vipFavour.CarDeliverDiscount);
		setting.onOK = () =>
		{
			DeliverController.PickUp(deliver, true, null);
		};
		// While the tutorial listens, its common dialog is hidden during this dialog and shown
		// again on No.
		if (delegateOnTutorialCommonDialogVisible != null)
		{
			delegateOnTutorialCommonDialogVisible(false);
			setting.onNo = () =>
			{
				delegateOnTutorialCommonDialogVisible(true);
			};
		}
		dialog.Setup(setting);
		dialog.Show();
	}
	static void OnNoEnoughGold(int cost)
	{
		DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Gold, cost);
	}

	static void OnNoEnoughDollar(int cost)
	{
		DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Dollar, cost);
	}

	/// <summary>
	/// Uses the displayed car's config: ceil(costGolds × VIP CarPurchaseDiscount × item Discount,
	/// or 1 without an item). For 95 gold, 0.9 and 0.8, 68.4 rounds up to 69.
	/// </summary>
	public static int GetFinalGoldCost(int carID)
	{
		CarDataObject carData = GameConfig.FindCarByID(displayCarID);
	    var carItem = DiscountController.FindCarItem(carData.id);
        double discount = carItem != null? carItem.Discount : 1;
		int cost = Mathf.CeilToInt(( float ) ( carData.costGolds * UserProfile.vipFavour.CarPurchaseDiscount * discount ));
		return cost;
	}

	/// <summary>
	/// Same as GetFinalGoldCost without the VIP factor; 95 gold at 0.8 gives 76.
	/// </summary>
	public static int GetGoldCostWithoutVIP(int carID)
	{
	    CarDataObject carData = GameConfig.FindCarByID(displayCarID);
	    var carItem = DiscountController.FindCarItem(carData.id);
	    double discount = carItem != null? carItem.Discount : 1;
	    int cost = Mathf.CeilToInt(( float ) ( carData.costGolds * discount ));
	    return cost;
	}

    /// <summary>
    /// Returns false with no dialog when the car has no gift package, so the caller carries on at
    /// once. Otherwise it shows the package and returns true. The purchase then continues only
    /// through onClose, while the shop button opens the shop instead.
    /// </summary>
    public static bool CheckHasGiftPackage(int carID, Action onClose)
    {
        var packgeItem = GiftPackageController.FindPackageByCarID(carID);
        if (packgeItem == null)
        {
            return false;
        }

        var carData = GameConfig.FindCarByID(carID);
        var dialog = DialogManager.LoadDialog<PushGiftDialog>();
        var setting = new PushGiftDialogSetting();
        setting.carType = carData.types;
        setting.imageURL = packgeItem.Url;
        setting.awardType = AwardType.Dollor;
        setting.award = packgeItem.FreeCash;
        setting.carLogoName = carData.logoName;
        setting.customizeStatus = ShopPackageItemView.GetStatus(packgeItem);
        setting.onShop = () => {
            dialog.Hide();
            ShopController.Load(3);

            var spendName = "BoothGiftPackage";
            DataAnalysis.LogIntoShop(spendName);
            DataAnalysis.LogIntoGiftPage("PushGiftPackage");
        };
        setting.onClose = () => {
            dialog.Hide();
            onClose();
        };
        dialog.Setup(setting);
        dialog.Show();

        // When the package timer runs out, the package is removed.
        dialog.StartTimeCount(GiftPackageController.GetTimeRemain(packgeItem.PackageId), () => {
            GiftPackageController.Remove(packgeItem.PackageId);
        });

        return true;
    }

	/// <summary>
	/// The tutorial first-car path takes over when it is active. Outside the BoothBuyCar tutorial
	/// step, a gift package may defer confirmation until its dialog closes.
	/// </summary>
	public static void OrderCarByGolds()
	{
		if (SelectAsFirstCarInTutorial())
		{
			return;
		}
	    bool hasGiftPack = false;
        if (TutorialController.step != TutorialController.TutorialStep.BoothBuyCar)
        {
            hasGiftPack = CheckHasGiftPackage(displayCarID, ConfirmOrderCarByGolds);
        }

	    if (!hasGiftPack)
	    {
	        ConfirmOrderCarByGolds();
	    }
	}

    static void ConfirmOrderCarByGolds()
    {
        CarDataObject carData = GameConfig.FindCarByID(displayCarID);
        var carItem = DiscountController.FindCarItem(carData.id);
        double discount = carItem != null ? carItem.Discount : 1;

        int costGold = GetFinalGoldCost(carData.id);

        if (carData.costGolds < 0)
        {
            Debug.LogError("Can't order this car by coins!!!");
        }

        // Compares the final VIP and discount cost with the gold balance; for example, a cost of
        // 69 against a balance of 60 opens the not-enough dialog instead.
        if (costGold > UserProfile.gold)
        {
            OnNoEnoughGold(costGold);
        }
        else
        {
            PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
            PriceDialogSetting setting = new PriceDialogSetting();
            setting.description = StringConfig.GetString("textSure");
            // The dialog shows the pre-VIP cost beside the final one.
            setting.gold = GetGoldCostWithoutVIP(carData.id);

            setting.onOK = OnConfirmBuyCarByGold;
            setting.title = "DialogTitleBuyCar";
            setting.isVIP = UserProfile.isVIP;
            setting.vipLevel = UserProfile.vipLevel;
            setting.finalGold = GetFinalGoldCost(displayCarID);
            if (delegateOnTutorialCommonDialogVisible != null)
            {
                delegateOnTutorialCommonDialogVisible(false);
                setting.onNo = () =>
                {
                    delegateOnTutorialCommonDialogVisible(true);
                };
            }
            dialog.Setup(setting);
            dialog.Show();
        }
    }

    static void OnConfirmBuyCarByGold()
    {
        CarDataObject carData = GameConfig.FindCarByID(displayCarID);
        var carItem = DiscountController.FindCarItem(carData.id);
        double discount = carItem != null ? carItem.Discount : 1;

        int costGold = GetFinalGoldCost(carData.id);
        // A fresh guid is sent with each request.
        string guid = Guid.NewGuid().ToString();
        DialogManager.ShowNetworking();
        DRNetwork.RequestBuyCar(guid, displayCarID, PurchaseType.Gold, costGold, carData.defaultColor, carData.defalutDecalID, false, (rsp) =>
        {
            DialogManager.HideNetworking();
            if (!rsp.Success)
            {
                Debug.LogError("Purchase Failed!!");
                ShowPurchaseFailed();
            }
            else
            {
                // Delta is taken before the balance is overwritten: 500 becoming 431 gives -69,
                // which is logged as 69 gold lost.
                int delta = rsp.CurrentBalance - UserProfile.gold;
                UserProfile.gold = rsp.CurrentBalance;
                // Without delivery info no delivery is added and no order event is raised, but the
                // purchase is still logged.
                if (rsp.DeliverInfo == null)
                {
                }
                else
                {
                    CarProfile car = new CarProfile(rsp.DeliverInfo.BoughtCar, true);
                    // LeftDuration arrives in milliseconds.
                    DeliverController.Deliver deliver = new DeliverController.Deliver(
                        car,
                        TimeSpan.FromMilliseconds(rsp.DeliverInfo.LeftDuration),
                        rsp.DeliverInfo.InstantDeliverCost
                        );
                    DeliverController.AddDeliver(deliver);

                    if (delegateOnCarOrdered != null)
                    {
                        // BoothBuyButtonControl hides its button on this event only if a delivery
                        // exists, which is why AddDeliver runs first.
                        delegateOnCarOrdered(displayCarID);
                    }
                }
                DataAnalysis.Lose("Gold", -delta, "BuyCar", string.Empty);
                DataAnalysis.LogBuyCar(carData, false, discount);
            }
        });
    }


    #endregion
	#region Purchasing By Dollar
	/// <summary>
	/// ceil(costDollors × VIP CarPurchaseDiscount) for the displayed car; 150 at 0.9 gives 135.
	/// </summary>
	public static int GetFinalDollarCost(int carID)
	{
		CarDataObject carData = GameConfig.FindCarByID(BoothController.displayCarID);
		int cost = Mathf.CeilToInt(carData.costDollors * UserProfile.vipFavour.CarPurchaseDiscount);
		return cost;
	}

	public static int GetDollarCostWithoutVIP(int carID)
	{
		CarDataObject carData = GameConfig.FindCarByID(BoothController.displayCarID);
		// Only rounds the dollar price up, with no VIP factor.
		int cost = Mathf.CeilToInt(carData.costDollors);
		return cost;
	}

	/// <summary>
	/// At the tutorial's booth step the buy takes the displayed car as the first car; then the
	/// tutorial moves on and the menu loads as the tutorial's boot loads it at the career entry.
	/// </summary>
	private static bool SelectAsFirstCarInTutorial()
	{
		if (!TutorialData.isBoothInTutorial)
		{
			return false;
		}
		SelectAsFirstCar(() =>
		{
			TutorialData.NextStep();
			SceneController.ToScene(SceneController.Type.Menu, null, false, SceneLoadType.Boot);
		});
		return true;
	}

	/// <summary>
	/// Select the displayed car as the first car
	/// </summary>
	public static void SelectAsFirstCar(Action onDone)
	{
		//According to NS-2483, we have to check whether this car has been in the garage
		//Otherwise the crash would occur.
		if (GarageProfile.IsOwned(displayCarID))
		{
			// An owned car returns here without calling onDone.
			return;
		}
	    CarDataObject carData = GameConfig.FindCarByID(displayCarID);
	    string guid= Guid.NewGuid().ToString();
		DialogManager.ShowNetworking();
	    // The callback adds the returned car to the garage and equips it, passing onDone on to
	    // EquipCar.
	    DRNetwork.RequestBuyFirstCar(guid, displayCarID, carData.defaultColor, carData.defalutDecalID, (rsp) =>
	    {
		    DialogManager.HideNetworking();
                CarProfile car = new CarProfile(rsp.CarInfo, true);
		        GarageProfile.AddCar(car);
                GarageProfile.EquipCar(displayCarID, onDone);
	        });
	}

    public static void OrderCarByDollars()
    {
        if (SelectAsFirstCarInTutorial())
        {
            return;
        }
        bool hasGiftPack = false;
        if (TutorialController.step != TutorialController.TutorialStep.BoothBuyCar)
        {
            hasGiftPack = CheckHasGiftPackage(displayCarID, ConfirmOrderCarByDollars);
        }

        if (!hasGiftPack)
        {
            ConfirmOrderCarByDollars();
        }
    }

    /// <summary>
    /// Same flow as ConfirmOrderCarByGolds but with dollar costs, which have no discount item
    /// factor.
    /// </summary>
    static void ConfirmOrderCarByDollars()
    {
        CarDataObject carData = GameConfig.FindCarByID(displayCarID);
        if (carData.costDollors < 0)
        {
            Debug.LogError("Can't order this car by coins!!!");
        }
        int costDollar = GetFinalDollarCost(carData.id);
        if (costDollar > UserProfile.dollor)
        {
            OnNoEnoughDollar(costDollar);
        }
        else
        {
            PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
            PriceDialogSetting setting = new PriceDialogSetting();
            setting.description = StringConfig.GetString("textSure");
            setting.dollar = GetDollarCostWithoutVIP(carData.id);
            // No onDone is passed, so confirming only places the order.
            setting.onOK = () => OnConfirmBuyCarByDollor(null);
            setting.title = "DialogTitleBuyCar";
            setting.isVIP = UserProfile.isVIP;
            setting.vipLevel = UserProfile.vipLevel;
            setting.finalDollar = GetFinalDollarCost(displayCarID);
            if (delegateOnTutorialCommonDialogVisible != null)
            {
                delegateOnTutorialCommonDialogVisible(false);
                setting.onNo = () =>
                {
                    delegateOnTutorialCommonDialogVisible(true);
                };
            }
            dialog.Setup(setting);
            dialog.Show();
        }
    }

	static void OnConfirmBuyCarByDollor(Action onDone = null)
	{
		CarDataObject carData = GameConfig.FindCarByID(displayCarID);
		int finalcost = GetFinalDollarCost(carData.id);
		string guid = Guid.NewGuid().ToString();
		DialogManager.ShowNetworking();
		DRNetwork.RequestBuyCar(guid, displayCarID, PurchaseType.Dollar, finalcost, carData.defaultColor, carData.defalutDecalID, false, (rsp) =>
		{
			DialogManager.HideNetworking();
            var delta = rsp.CurrentBalance - UserProfile.dollor;
		    UserProfile.dollor = rsp.CurrentBalance;
			if (!rsp.Success)
			{
				Debug.LogError("Failed to buy car");
                ShowPurchaseFailed();
			}
			else
			{
			    if (rsp.DeliverInfo == null)
			    {
			    }
			    else
			    {
			        CarProfile car = new CarProfile(rsp.DeliverInfo.BoughtCar, true);
			        DeliverController.Deliver deliver = new DeliverController.Deliver(
			            car,
			            TimeSpan.FromMilliseconds(rsp.DeliverInfo.LeftDuration),
			            rsp.DeliverInfo.InstantDeliverCost
			            );
			        DeliverController.AddDeliver(deliver);

			        if (delegateOnCarOrdered != null)
			        {
			            delegateOnCarOrdered(displayCarID);
			        }

			        // onDone runs only on a successful response that carries delivery info.
			        if (onDone != null)
			        {
			            onDone();
			        }
			    }

			    DataAnalysis.Lose("Cash", -delta, "BuyCar", string.Empty);
				// Dollar purchases log a discount of 1.
				DataAnalysis.LogBuyCar(carData, true, 1);
			}
		});
	}

    static void ShowPurchaseFailed()
    {
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warning = StringConfig.GetString("DialogPurchaseFailed");
        setting.isOnlyOk = true;
        dialog.Setup(setting);
        dialog.Show();
    }

	#endregion

	/// <summary>
	/// Subscribers such as BoothBuyButtonControl make both buy buttons touchable; disableBuyButton
	/// does the opposite.
	/// </summary>
	public static void enableBuyButton()
	{
		if (delegateOnBuyButtonAble != null)
		{
			delegateOnBuyButtonAble(true);
		}
	}


	public static void disableBuyButton()
	{
		if (delegateOnBuyButtonAble != null)
		{
			delegateOnBuyButtonAble(false);
		}
	}
	#endregion

	public static void LoadDone()
	{
		if (delegateOnLoadDone != null)
		{
			delegateOnLoadDone();
		}
	}


	/// <summary>
	/// Passes the tutorial animation index to subscribers, if there are any.
	/// </summary>
	public static void AniDoneForTutorial(int index)
	{
		if (delegateOnAniDoneForTutorial != null)
		{
			delegateOnAniDoneForTutorial(index);
        }   
	}
}
