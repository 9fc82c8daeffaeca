/*
 * Keeps a shared, static list of gift packages, records a local end time for each one, and handles
 * buying them for gold. Setup replaces the list and drops packages whose car is already owned or
 * on delivery. It then turns each remaining RemainSeconds into an absolute end time, which
 * GetTimeRemain and RemoveAllTimeOverPackages read. BuyPackage checks the car config and the
 * player's gold, then opens a price dialog whose OK button runs ConfirmBuyPackage. The server
 * reply removes the package through Remove, which raises delegateOnPackageRemoved.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class GiftPackageController
{
    /// <summary>
    /// Raised by Remove with the removed package, and only when a matching entry was actually taken
    /// out of the list.
    /// </summary>
    public static event System.Action<GiftPackageBean> delegateOnPackageRemoved;

    public static GiftPackages packages { get; private set; }
    /// <summary>
    /// Maps PackageId to the local time the package expires; Setup fills it and Remove trims it.
    /// </summary>
    public static Dictionary<int, System.DateTime> _targetEndTime = new Dictionary<int, DateTime>();

    public static void Setup(GiftPackages packages)
    {
        GiftPackageController.packages = packages;
        // Clearing first means end times from an earlier package set never survive a new Setup.
        _targetEndTime.Clear();
        // Filtering runs before end times are built, so packages for owned cars never get an entry
        // in _targetEndTime.
        FilterPackages();
        if (null != packages)
        {
            for (int i = 0; i < packages.Packages.Count; i++)
            {
                // When two packages share a PackageId, only the first one's RemainSeconds is used;
                // Add would otherwise throw on the duplicate key.
                if (!_targetEndTime.ContainsKey(packages.Packages[i].PackageId))
                {
                    // Example: RemainSeconds 3600 gives an end time one hour after the moment
                    // Setup ran, measured on the local clock.
                    _targetEndTime.Add(packages.Packages[i].PackageId,
                        System.DateTime.Now + System.TimeSpan.FromSeconds(packages.Packages[i].RemainSeconds));
                }
            }
        }
    }

    private static void FilterPackages()
    {
        if (null != packages)
        {
            // Walking backwards keeps RemoveAt from shifting an unvisited entry into the index
            // just checked.
            for (int i = packages.Packages.Count - 1; i >= 0; i--)
            {
                var gift = packages.Packages[i];
                //filter packages that carid already owned
                if (GarageProfile.IsOwnedOrOnDeliver(gift.CarID))
                {
                    packages.Packages.RemoveAt(i);
                }
            }
        }
    }

    public static void RemoveAllTimeOverPackages()
    {
        if (null != packages)
        {
            // Backwards for the same reason as FilterPackages: Remove deletes from this same list
            // inside the loop.
            for (int i = packages.Packages.Count - 1; i >= 0; i--)
            {
                var gift = packages.Packages[i];
                // A package with no recorded end time reads as Zero here, so it is removed as
                // expired too.
                if (GetTimeRemain(gift.PackageId) <= TimeSpan.Zero)
                {
                    Remove(gift.PackageId);
                }
            }
        }
    }

    private static void ShowNoEnoughGoldDialog(int cost)
    {
        DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Gold, cost);
    }

    public static void BuyPackage(int packageID)
    {
        if (null != packages)
        {
            for (int i = 0; i < packages.Packages.Count; i++)
            {
                var pkg = packages.Packages[i];
                if (pkg.PackageId == packageID)
                {
                    var carData = GameConfig.FindCarByID(pkg.CarID);
                    // Without car config the purchase cannot be sent, so the call ends with no
                    // dialog and no message.
                    if (null == carData)
                    {
                        return;
                    }

                    if (UserProfile.gold < pkg.GoldPrice)
                    {
                        ShowNoEnoughGoldDialog(pkg.GoldPrice);
                        return;
                    }
                    // The OK callback captures this pkg and carData; no server request is made
                    // until the player confirms.
                    var dialog = DialogManager.LoadDialog<PriceDialog>();
                    var settings = new PriceDialogSetting()
                    {
                        dollar = 0,
                        gold = pkg.GoldPrice,
                        finalDollar = 0,
                        finalGold = pkg.GoldPrice,
                        description = StringConfig.GetString("textSure"),
                        onOK = () => { ConfirmBuyPackage(pkg, carData); },
                        isVIP = UserProfile.isVIP,
                        vipLevel = UserProfile.vipLevel,
                    };
                    dialog.Setup(settings);
                    dialog.Show();
                    // Only the first package with this id is handled.
                    break;
                }
            }
        }
    }

    private static void ConfirmBuyPackage(GiftPackageBean pkg, CarDataObject carData)
    {
        DialogManager.ShowNetworking();
        // A new Guid string is made on every confirm and sent with the car's default colour and
        // decal and the expected gold price.
        DRNetwork.RequestBuyPackage(pkg.PackageId, Guid.NewGuid().ToString(), carData.defaultColor,
            carData.defalutDecalID,
            pkg.GoldPrice,
            (rsp) =>
            {
                DialogManager.HideNetworking();
                // All of this happens only in the response callback: the package leaves the list,
                // the car is added, and gold and cash are taken from the server's reply rather
                // than computed locally.
                Remove(pkg.PackageId);
                GarageProfile.AddCar(new CarProfile(rsp.CarInfo, true));
                UserProfile.gold = rsp.CurrentGold;
                UserProfile.dollor = rsp.CurrentCash;
                DataAnalysis.LogBuyGift(pkg);
            });
    }

    public static TimeSpan GetTimeRemain(int giftID)
    {
        if (!_targetEndTime.ContainsKey(giftID))
        {
            // Unknown ids report zero time left rather than throwing.
            return TimeSpan.Zero;
        }
        // Goes negative once the end time has passed, which is why callers test for <= Zero.
        return _targetEndTime[giftID] - System.DateTime.Now;
    }

    public static GiftPackageBean FindPackageByGiftID(int giftID)
    {
        if (null != packages)
        {
            for (int i = 0; i < packages.Packages.Count; i++)
            {
                var pkg = packages.Packages[i];
                if (pkg.PackageId == giftID)
                    return pkg;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first package offering this car, or null.
    /// </summary>
    public static GiftPackageBean FindPackageByCarID(int carID)
    {
        if (null != packages)
        {
            for (int i = 0; i < packages.Packages.Count; i++)
            {
                var pkg = packages.Packages[i];
                if (pkg.CarID == carID)
                    return pkg;
            }
        }
        return null;
    }

    public static void Remove(int giftID)
    {
        for (int i = 0; i < packages.Packages.Count; i++)
        {
            var gift = packages.Packages[i];
            if (gift.PackageId == giftID)
            {
                packages.Packages.RemoveAt(i);
                if (null != delegateOnPackageRemoved)
                    delegateOnPackageRemoved(gift);
                break;
            }
        }
        // The end time is dropped even when no package with this id was in the list.
        _targetEndTime.Remove(giftID);
    }
}
