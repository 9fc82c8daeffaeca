/*
 * Runs Google Play in-app purchases for shop items, gift packs and cards, checks each receipt with
 * the game's server and hands out the rewards. A purchase starts in a typed LaunchPurchase
 * overload and goes to the private LaunchPurchase. That method runs the store flow, sends the
 * signed receipt to DRNetwork.VerifyPurchase, and on a PurchasedNotConsumed answer consumes it on
 * the device and asks the server to VerifyConsume it. ProcessConsumeVerify then turns each
 * consumed result into a PurchaseResult for onPurchaseDone listeners and updates VIP data on
 * UserProfile. Setup has to run before the store reports itself set up, and ConsumeCachedItems
 * replays the same verify, consume and verify chain for purchases still held in the store
 * inventory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class DRIAPHelper
{
    /// <summary>
    /// License key handed to AndroidIab.Init during Setup.
    /// </summary>
    private const string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    /// <summary>
    /// Raised once for each catalog match of a result the server reports as PurchasedAndConsumed;
    /// listeners apply the granted cash, gold, shadow coins and cars.
    /// </summary>
    public static  event Action<PurchaseResult> onPurchaseDone;
    /// <summary>
    /// Set from the StartSetup result by the setup callback, and read only by
    /// RoutineConsumeCachedItems while it waits.
    /// </summary>
    private static bool _isSetup;
    /// <summary>
    /// Built on the first Setup call and reused, so repeated Setup calls hand the same delegate to
    /// StartSetup.
    /// </summary>
    private static Action<IabResult> onStartSetupDone;

    public static void NotifyPurchaseDone(PurchaseResult result)
    {
        // With no subscribers the event field is null, so invoking it without this check would
        // throw.
        if (onPurchaseDone != null)
        {
            onPurchaseDone(result);
        }
    }

    /// <summary>
    /// Shows a one-button warning with the error appended to the prefix, so the default empty
    /// string leaves only "invalid Purchase:".
    /// </summary>
    private static void ShowinvalidPurchase(string error = "")
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.warning = "invalid Purchase:" + error;
        setting.isOnlyOk = true;

        dialog.Setup(setting);
        dialog.Show();
    }

    static void ShowNotSupport()
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.isOnlyOk = true;
        setting.warning = "Failed to Setup Goole Play InApp Purchase.";
        dialog.Setup(setting);
        dialog.Show();
    }

    static void ShowFailed()
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.isOnlyOk = true;
        setting.warning = "Purchase Failed!";
        dialog.Setup(setting);
        dialog.Show();
    }

    public static void Setup()
    {
        // The editor has no Android store, so setup is skipped and _isSetup stays false.
        if (Application.isEditor)
        {
            return;
        }
        // Init has to come before StartSetup, which reports success or failure asynchronously
        // through the callback.
        AndroidIab.Init(publicKey);
        if (onStartSetupDone == null)
        {
            onStartSetupDone = (res) =>
            {
                _isSetup = res.isSuccess;
            };

        }
        AndroidIab.StartSetup(onStartSetupDone);
    }

    /// <summary>
    /// Carries one purchase through the asynchronous chain. It gets productID and callbacks at
    /// launch, then purchase and rspVerify once the server answers.
    /// </summary>
    public class PurchaseInfo
    {
        public string productID;
        public string carUUID;
        public Purchase purchase;
        public ResponseVerifyIAP rspVerify;

        public Action<ResponseVerifyIAP> onSuccess;
        public Action<string> onFailed;
    }

    /// <summary>
    /// Reward summary passed to onPurchaseDone; the amounts and cars come straight from the
    /// server's VerifyResult.
    /// </summary>
    public class PurchaseResult
    {
        public string productID;
        public int cashAdd;
        public int goldAdd;
        public int shadowCoinAdd;

        public List<CarInfo> cars;
    }

    /// <summary>
    /// Each overload logs a start event and wires onFailed to the matching failure logger, so any
    /// failure later in the chain is recorded against this item.
    /// </summary>
    public static void LaunchPurchase(IAPItem item)
    {
        var purchaseInfo = new PurchaseInfo();
        purchaseInfo.productID = item.OrderId;
        purchaseInfo.onFailed = (error)=>{
            DataAnalysis.LogFailedAIP(item, error);
        };
        DataAnalysis.LogStartIAP(item);
        LaunchPurchase(purchaseInfo);
    }

    public static void LaunchPurchase(IAPGiftItem item)
    {
        var purchaseInfo = new PurchaseInfo();
        purchaseInfo.productID = item.OrderId;
        purchaseInfo.onFailed = (error)=>{
            DataAnalysis.LogFailedIAPGift(item, error);
        };
        DataAnalysis.LogStartIAPGift(item);
        // Only the gift-pack overload fills carUUID, with a fresh GUID for each launch.
        purchaseInfo.carUUID = Guid.NewGuid().ToString();

        LaunchPurchase(purchaseInfo);
    }

    public static void LaunchPurchase(IAPCard item)
    {
        var purchaseInfo = new PurchaseInfo();
        purchaseInfo.productID = item.OrderId;
        purchaseInfo.onFailed = (error)=>{
            DataAnalysis.LogFailedIAPCard(item, error);
        };
        DataAnalysis.LogStartIAPCard(item);
        LaunchPurchase(purchaseInfo);
    }

    /// <summary>
    /// Second server round after the store has consumed the purchase. It resends the same signature
    /// and original JSON, and the reply goes through ProcessConsumeVerify before onSuccess is
    /// called.
    /// </summary>
    static void VerifyConsumeToSelfServer(PurchaseInfo purchaseInfo)
    {
        var purchase = purchaseInfo.purchase;

        var para = new VerifyPara();
        para.Signature = purchase.GetSignature();
        para.SignedData = purchase.GetOriginalJson();

        DialogManager.ShowNetworking();
        var paraList = new List<VerifyPara>();
        paraList.Add(para);
        DRNetwork.VerifyConsume(paraList, (consumeVerify) => {
            DialogManager.HideNetworking();
            ProcessConsumeVerify(consumeVerify);
            if (purchaseInfo.onSuccess != null)
            {
                purchaseInfo.onSuccess(consumeVerify);
            }
        });   
    }

    /// <summary>
    /// Acts on the first verification entry only; LaunchPurchase has already required the list to
    /// hold exactly one.
    /// </summary>
    static void ProcessPurchaseVerify(PurchaseInfo purchaseInfo)
    {
        var purchase = purchaseInfo.purchase;
        if (purchase == null)
        {
            UnityEngine.Debug.Log("purchase is null");
            return;
        }

        var verify = purchaseInfo.rspVerify.ResultList[0];
        if (verify == null)
        {
            UnityEngine.Debug.Log("verify is null");
            return;
        }

        // Only Invalid and PurchasedNotConsumed are handled, so any other result falls through
        // with no dialog and no callback.
        switch (verify.Result)
        {
            case IAPResult.Invalid:
            {
                ShowinvalidPurchase(string.Empty);
                purchaseInfo.onFailed("PurchaseVerifyError:invalid");
                break;
            }
            case IAPResult.PurchasedNotConsumed:
            {
                DialogManager.ShowNetworking();
                // The purchase is consumed on the device before the server confirms it. If
                // consuming fails, the chain stops there and onFailed gets the store's result
                // text.
                AndroidIab.ConsumeAsync(purchase, (Purchase pur, IabResult consumeResult)=> {
                    DialogManager.HideNetworking();
                    if (consumeResult.isSuccess == false)
                    {
                        purchaseInfo.onFailed("ConsumeFailed:" + consumeResult.ToString());
                        UnityEngine.Debug.LogError(consumeResult.ToString());
                        return;
                    }
                    else
                    {
                        VerifyConsumeToSelfServer(purchaseInfo);
                    }
                    
                });
                break;
            }
        }
    }

    /// <summary>
    /// Looks up OrderItemId in the shop, gift-pack and card catalogs in turn. The checks are
    /// independent, so an id present in two catalogs raises onPurchaseDone twice. Only
    /// PurchasedAndConsumed grants rewards. Any other result is logged with its value appended, for
    /// example "ConsumeVerifyFailed:Invalid".
    /// </summary>
    static void ProcessSingleVerify(VerifyResult result)
    {
        var iapItem = ShopController.FindIAPItemByID(result.OrderItemId);
        if (iapItem != null)
        {
            if (result.Result == IAPResult.PurchasedAndConsumed)
            {
                var purchaseResult = new PurchaseResult();
                purchaseResult.productID = iapItem.OrderId;
                purchaseResult.cashAdd = result.AddCash;
                purchaseResult.goldAdd = result.AddGold;
                purchaseResult.shadowCoinAdd = result.AddShadowCoin;
                purchaseResult.cars = result.Car;
                NotifyPurchaseDone(purchaseResult);
                DataAnalysis.LogCompleteIAP(iapItem);
            }
            else
            {
                DataAnalysis.LogFailedAIP(iapItem, "ConsumeVerifyFailed:"+result.Result);
            }

        }

        var iapPackItem = PackagePopController.FindIAPGiftItemByID(result.OrderItemId);
        if (iapPackItem != null)
        {
            if (result.Result == IAPResult.PurchasedAndConsumed)
            {
                var purchaseResult = new PurchaseResult();
                purchaseResult.productID = iapPackItem.OrderId;

                purchaseResult.cashAdd = result.AddCash;
                purchaseResult.goldAdd = result.AddGold;
                purchaseResult.shadowCoinAdd = result.AddShadowCoin;
                purchaseResult.cars = result.Car;
                NotifyPurchaseDone(purchaseResult);
                DataAnalysis.LogCompleteGiftIAP(iapPackItem);
                
            }
            else
            {
                DataAnalysis.LogFailedIAPGift(iapPackItem, "ConsumeVerifyFailed:"+result.Result);
            }

        }

        var iapCard = IAPCardsController.FindIAPItemByID(result.OrderItemId);
        if (iapCard != null)
        {
            if (result.Result == IAPResult.PurchasedAndConsumed)
            {
                var purchaseResult = new PurchaseResult();
                purchaseResult.productID = iapCard.OrderId;

                purchaseResult.cashAdd = result.AddCash;
                purchaseResult.goldAdd = result.AddGold;
                purchaseResult.shadowCoinAdd = result.AddShadowCoin;
                purchaseResult.cars = result.Car;
                NotifyPurchaseDone(purchaseResult);
                DataAnalysis.LogCompleteCardIAP(iapCard);
            }
            else
            {
                DataAnalysis.LogFailedIAPCard(iapCard, "ConsumeVerifyFailed:"+result.Result);
            }

        }
    }

    /// <summary>
    /// A null reply shows "invalid Purchase:Verify Consume Failed!" and skips the VIP update.
    /// Otherwise current results are handled first, then FormerResultList entries, so earlier
    /// purchases the server reports are also paid out.
    /// </summary>
    static void ProcessConsumeVerify(ResponseVerifyIAP consumeVerify)
    {
        if (consumeVerify == null) { ShowinvalidPurchase("Verify Consume Failed!"); return; }
        for (int i = 0; i < consumeVerify.ResultList.Count; ++i)
        {
            var result = consumeVerify.ResultList[i];
            ProcessSingleVerify(result);
        }

        if (consumeVerify.FormerResultList != null)
        {
            for (int i = 0; i < consumeVerify.FormerResultList.Count; ++i)
            {
                var result = consumeVerify.FormerResultList[i];
                ProcessSingleVerify(result);
            }
        }

       
        // The comparison has to run before UpdateVIPLevel overwrites the stored level, and the
        // dialog appears only when the server's level is strictly higher.
        if (consumeVerify.VipLevel > UserProfile.vipLevel)
        {
           DialogManager.ShowVIPLevelUp(consumeVerify.VipFavour);
        }
        UserProfile.vipExp = consumeVerify.VipExp;
        UserProfile.UpdateVIPLevel(consumeVerify.VipFavour, consumeVerify.VipLevel);
    }

    /// <summary>
    /// Checks AndroidIab.isSetup rather than _isSetup. When it is false, the purchase fails at once
    /// with "NotSupport" and no store call is made.
    /// </summary>
    static void LaunchPurchase(PurchaseInfo purchaseInfo)
    {
        string itemKey = purchaseInfo.productID;
        if (AndroidIab.isSetup == false)
        {
            ShowNotSupport();
            purchaseInfo.onFailed("NotSupport");
            return;
        }
        // The request code and the trailing string go to the store flow unchanged. A failed flow
        // shows the result text, reports it to onFailed and makes no server call.
        AndroidIab.LaunchPurchaseFlow(itemKey, 10001, (IabResult result, Purchase purchase)=> {
            if (result.isSuccess == false)
            {
                UnityEngine.Debug.LogError(result.ToString());
                ShowinvalidPurchase(result.ToString());

                purchaseInfo.onFailed(result.ToString());
                return;
            }

            var para = new VerifyPara();
            para.Signature = purchase.GetSignature();
            para.SignedData = purchase.GetOriginalJson();

            DialogManager.ShowNetworking();

            var paraList = new List<VerifyPara>();
            paraList.Add(para);
            // The reply is moved onto the main thread through MainThreadRunner.Run before any
            // dialog or profile is touched.
            DRNetwork.VerifyPurchase(paraList, (rspVerify) => {
                MainThreadRunner.Run(()=>{
                    DialogManager.HideNetworking();
                    if (rspVerify == null)
                    {
                        UnityEngine.Debug.LogError("ResponseVerifyIAP is null!");
                        return;
                    }

                    // Exactly one receipt was sent, so any other count is treated as a mismatch
                    // and fails the purchase.
                    if (rspVerify.ResultList.Count != 1)
                    {
                        UnityEngine.Debug.LogError("Result List Length does not match!");
                        purchaseInfo.onFailed("PurchaseVerifyError:List Length Not Match.");
                        return;
                    }

                    // Exceptions from processing are logged and reported to onFailed instead of
                    // escaping the main-thread callback.
                    try
                    {
                        purchaseInfo.purchase = purchase;
                        purchaseInfo.rspVerify = rspVerify;
                        ProcessPurchaseVerify(purchaseInfo);      
                    }
                    catch (Exception ex)
                    {
                        UnityEngine.Debug.LogException(ex);
                        purchaseInfo.onFailed("ProcessPurchaseVerifyException:"+ex.Message);
                    }   
                });
            }, (err) => {
                // Transport errors show only the error code in the warning.
                ShowinvalidPurchase(err.ErrCode.ToString());
            });
        }, "dragracing");
    }

    /// <summary>
    /// Recovers purchases that the store still holds but that were never credited. It waits, then
    /// queries the inventory and runs the verify, consume and verify chain as one batch.
    /// </summary>
    static IEnumerator RoutineConsumeCachedItems()
    {
        // Yields one frame per pass. It keeps waiting only while setup has not succeeded, the shop
        // list is empty and the user is logged on, so a change in any one of these ends the wait.
        while (_isSetup == false && ShopController.IAPItems.Count == 0 && DRNetwork.isLogon)
        {
            yield return 0;
        }
        AndroidIab.QueryInventoryAsync((IabResult result, Inventory inv)=>{
            if (result.isSuccess == false)
            {
                UnityEngine.Debug.LogError(result.ToString());
                return;
            }
            // purchaseList and paraList grow in step, so index i in one always matches index i in
            // the other.
            var paraList = new List<VerifyPara>();
            var purchaseList = new List<Purchase>();

            //  Start verify Normal shop items.
            for (int i = 0; i < ShopController.IAPItems.Count; ++i)
            {
                if (inv.HasPurchase(ShopController.IAPItems[i].OrderId))
                {
                    var purchase = inv.GetPurchase(ShopController.IAPItems[i].OrderId);
                    purchaseList.Add(purchase);

                    var para = new VerifyPara();
                    para.Signature = purchase.GetSignature();
                    para.SignedData = purchase.GetOriginalJson();
                    paraList.Add(para);
                }
            }

            //  Start verify Gift item
            for (int i = 0; i < PackagePopController.IAPGiftItems.Count; ++i)
            {
                if (inv.HasPurchase(PackagePopController.IAPGiftItems[i].OrderId))
                {
                    var purchase = inv.GetPurchase(PackagePopController.IAPGiftItems[i].OrderId);
                    purchaseList.Add(purchase);

                    var para = new VerifyPara();
                    para.Signature = purchase.GetSignature();
                    para.SignedData = purchase.GetOriginalJson();
                    paraList.Add(para);
                }
            }

            // Start month card verification
            var monthCard = IAPCardsController.monthCard;
            // Of the cards, only the month card is checked against the inventory.
            if (monthCard != null)
            {
                if (inv.HasPurchase(monthCard.OrderId))
                {
                    var purchase = inv.GetPurchase(monthCard.OrderId);
                    purchaseList.Add(purchase);

                    var para = new VerifyPara();
                    para.Signature = purchase.GetSignature();
                    para.SignedData = purchase.GetOriginalJson();
                    paraList.Add(para);
                }
            }


            // Result i is paired with purchaseList[i], which relies on the server returning
            // results in the order the receipts were sent.
            DRNetwork.VerifyPurchase(paraList, (rsp)=>{
                MainThreadRunner.Run(()=>{
                    if (rsp == null)
                    {
                        return;
                    }
                    var consumeList = new List<Purchase>();
                    for (int i = 0; i < rsp.ResultList.Count; ++i)
                    {
                        var verifyResult = rsp.ResultList[i];
                        // Only PurchasedNotConsumed entries are consumed; results of any other
                        // kind are left in the store inventory.
                        if (verifyResult.Result == IAPResult.PurchasedNotConsumed)
                        {
                            consumeList.Add(purchaseList[i]);
                        }
                    }

                    // Consumes the batch in one call. consumedResult[i] belongs to
                    // consumedList[i], and only successful consumes are sent for server
                    // confirmation.
                    AndroidIab.ConsumeAsync(consumeList, (List<Purchase> consumedList, List<IabResult> consumedResult)=>{
                        var consumeParaList = new List<VerifyPara>();
                        for (int i = 0; i < consumedList.Count; ++i)
                        {
                            if (consumedResult[i].isSuccess)
                            {
                                var para = new VerifyPara();
                                para.Signature = consumedList[i].GetSignature();
                                para.SignedData = consumedList[i].GetOriginalJson();
                                consumeParaList.Add(para);
                            }
                        }
                        UnityEngine.Debug.Log("Start verify consume");
                        // A null reply is dropped silently here, whereas a null reply on the
                        // interactive path shows a warning.
                        DRNetwork.VerifyConsume(consumeParaList, (rspVerifyConsume)=>{
                            if (rspVerifyConsume == null)
                            {
                                return;
                            }
                            ProcessConsumeVerify(rspVerifyConsume);
                        });
                    });
                });
            }, null);
            
        });
    }

    /// <summary>
    /// Public entry point for recovery; the coroutine is started through MainThreadRunner so it
    /// advances once per frame.
    /// </summary>
    public static void ConsumeCachedItems()
    {
        MainThreadRunner.RunCoroutine(RoutineConsumeCachedItems());
    }
}
