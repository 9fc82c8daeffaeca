/*
 * Drives the 3v3 race mode. Most requests are wrapped in the networking indicator, and each reply
 * is applied to the shared Race3v3Data, UserProfile and controller state before the caller's
 * callback runs. The usual flow is Join to load base info, then StartRace to fetch opponent
 * replays and reset three rounds. After that, ToRace runs once per round using currentRoundIndex,
 * and SubmitRaceResult follows. Replays go through GetReplay and then ToReplay. StartRace, SortCar
 * and BuyTool first call CheckIfRaceEnd, and when the race is no longer running they show a dialog
 * that leads to the rank page instead. Tool, car and rank helpers read baseInfo, so Join must have
 * filled it first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

public static class Race3v3Util
{
    public static void Join(Action onDone)
    {
        DialogManager.ShowNetworking();
        DRNetwork.ReqRace3v3Join(delegate (RspVs3Join rsp)
        {
            DialogManager.HideNetworking();

            // Base info is stored before the cars are scanned, and onDone runs last so that
            // callers see both updates.
            Race3v3Data.UpdateBaseInfo(rsp);
            AddNotOwnedCarsDeliver(rsp.CarList);

            if (onDone != null)
            {
                onDone();
            }
        });
    }

    /// <summary>
    /// Registers pending upgrade deliveries for cars in the 3v3 list that the player does not own.
    /// It skips any car and assembly pair that is already registered, so repeated joins add nothing
    /// twice.
    /// </summary>
    static void AddNotOwnedCarsDeliver(List<CarInfo> cars)
    {
        foreach (var car in cars)
        {
            if (!GarageProfile.IsOwned(car.Type))
            {
                foreach (var di in car.AssemblyDeliverInfos.DeliverInfos.Values)
                {
                    if (UpgradeController.FindDeliver(car.Uuid, di.Assembly) == null)
                    {
                        // The end time is now plus the server's remaining milliseconds, so 90000
                        // ms gives a time 1.5 minutes ahead; the VideoSpeedup flag is passed
                        // negated.
                        var deliver = 
                            new UpgradeController.Deliver(
                                car.Uuid, 
                                di.Assembly, 
                                System.DateTime.Now + TimeSpan.FromMilliseconds(di.LeftDuration), 
                                di.InstantDeliverCost, 
                                di.UpgradeChange,
                                di.Speedup,
                                !di.VideoSpeedup,
                                di.VideoSpeedSeconds);

                        UpgradeController.AddDeliver(deliver);
                    }
                }
            }
        }
    }

    public static ToolsInfo GetMyToolsInfoInRealTime()
    {
        var toolInfo = new ToolsInfo();

        // Each index is cast to both ToolType and Vs3ToolType, so the same number names the
        // matching tool in each enum. Values 0 to 4 are checked, and only tools in use are added.
        for (int i = 0; i < 5; i++)
        {
            ToolType toolType = (ToolType)i;
            Vs3ToolType vs3ToolType = (Vs3ToolType)i;
            if (IsMyTollInUse(vs3ToolType))
            {
                toolInfo.Add(toolType);
            }
        }

        return toolInfo;
    }

    public static void StartRace(int oppUserId, Action onDone)
    {
        // The tutorial trigger completes before any check, so it fires even when the race has
        // ended or fuel is short.
        TutorialData.CompleteTrigger(TutorialTriggerStep.Race3v3);

        if (CheckIfRaceEnd())
        {
            ShowRaceEndToRankDialog();
            return;
        }

        // Returns when fuel is short; the check shows its own dialog.
        if (UserProfile.CheckIsFuelShortOrPopDialog(Race3v3Data.oilCost)) return;

        // A remaining time that is negative because the target has passed is treated the same as
        // having no shield.
        var myShieldLeftTime = GetMyToolRemainTime(Vs3ToolType.Sheild);
        if (myShieldLeftTime > TimeSpan.Zero)
        {
            // With a shield active, the start request is sent only from the warning dialog's
            // confirm callback.
            DialogManager.LoadWarningDialog(StringConfig.GetString("3V3Endactive"), "3V3WARNING", delegate ()
            {
                DialogManager.ShowNetworking();
                DRNetwork.ReqRace3v3StartRace(oppUserId, delegate (RspVs3Start rsp)
                {
                    DialogManager.HideNetworking();

                    // Fuel is deducted locally only after the server replies, using the same
                    // oilCost checked above.
                    UserProfile.fuel -= Race3v3Data.oilCost;
                    Race3v3Data.UpdateOppReplayInfo(rsp.OppReplayData);
                    Race3v3Data.currentRoundIndex = 0;
                    // Resets all three rounds, indexes 0 to 2, so ToRace begins at round 0.
                    for (int i = 0; i < 3; i++) Race3v3Data.SetRoundResult(i, Race3v3RoundResult.Unkown);

                    if (onDone != null)
                    {
                        onDone();
                    }
                });
            });
        }
        else
        {
            DialogManager.ShowNetworking();
            DRNetwork.ReqRace3v3StartRace(oppUserId, delegate (RspVs3Start rsp)
            {
                DialogManager.HideNetworking();

                UserProfile.fuel -= Race3v3Data.oilCost;
                Race3v3Data.UpdateOppReplayInfo(rsp.OppReplayData);
                Race3v3Data.currentRoundIndex = 0;
                for (int i = 0; i < 3; i++) Race3v3Data.SetRoundResult(i, Race3v3RoundResult.Unkown);

                if (onDone != null)
                {
                    onDone();
                }
            });
        }
    }

    public static void ToRace()
    {
        var index = Race3v3Data.currentRoundIndex;
        // Only rounds 0 to 2 exist, and any other index leaves the scene unchanged.
        if (index < 0 || index > 2) return;

        AudioController.Play("engineboot");
        var racingLoadSetting = new RacingLoadSetting(
            RacingType.Vs3,
            false,
            RacingLen.ForthMile,
            null);

        // The same index picks my car from the ordered car list and the matching opponent replay,
        // so the order set by SortCar decides which car runs which round.
        racingLoadSetting.myCarProfile = Race3v3Data.baseInfo.myInfo.carProfiles[index];

        racingLoadSetting.oppReplay = CarReplay.From(Race3v3Data.oppReplayInfo.replays[index]);
        racingLoadSetting.myInfo = PlayerInfo.FromCurrentUserProfile();
        var playerInfo = Race3v3Data.baseInfo.selectedOpp.playerInfo;
        // The opponent's reputation is a fresh ReputationLevel rather than a value from the server
        // data.
        var oppInfo = new PlayerInfo(
            playerInfo.userID, playerInfo.name, new ReputationLevel(), playerInfo.avatarID, playerInfo.avatarURL, playerInfo.vipLevel, false);

        racingLoadSetting.oppInfo = oppInfo;
        racingLoadSetting.myTools = GetMyToolsInfoInRealTime();

        SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, true);
    }

    public static void SubmitRaceResult(CarReplayData myReplay, int oppUserId, int oppWholeTime, Action<RspVs3Submit> onDone)
    {
        // No networking indicator is shown here, and the raw response is passed to the caller.
        DRNetwork.ReqRace3v3SubmitRaceResult(
            myReplay,
            oppUserId,
            oppWholeTime,
            delegate (RspVs3Submit rsp)
            {
                if (onDone != null)
                {
                    onDone(rsp);
                }
            });
    }

    public static void GetReplay(int seqNum, Action onDone)
    {
        DialogManager.ShowNetworking();
        DRNetwork.ReqRace3v3GetReplay(seqNum, delegate (RspVs3Replay rsp)
        {
            DialogManager.HideNetworking();

            // When the response or its replay list is null, a warning is shown and onDone is
            // skipped.
            if (rsp != null && rsp.Replays != null)
            {
                var myReplays = new List<CarReplayData>();
                var oppReplays = new List<CarReplayData>();

                foreach (var r in rsp.Replays)
                {
                    // For each round in order, User2 is stored as my side and User1 as the
                    // opponent's side.
                    myReplays.Add(r.User2Replay);
                    oppReplays.Add(r.User1Replay);
                }
                Race3v3Data.UpdateMyReplayInfo(myReplays);
                Race3v3Data.UpdateOppReplayInfo(oppReplays);

                Race3v3Data.UpdateOppAndMyReplayPlayerInfo(rsp.Attacker, rsp.Defender);

                if (onDone != null)
                {
                    onDone();
                }
            }
            else
            {
                DialogManager.LoadWarningDialogWithOnlyOk(StringConfig.GetString("3V3ReplayLoss"));
            }
        });
    }

    public static Race3v3RoundResult GetReplayRoundResult(int index)
    {
        var myReplay = Race3v3Data.myReplayInfo.replays[index];
        var oppReplay = Race3v3Data.oppReplayInfo.replays[index];

        // The smaller whole time wins. If the opponent's time is lower the round is a loss,
        // otherwise a win, so a tie counts as a win. For example, mine at 12.4 and the opponent's
        // at 12.1 gives Lose.
        if (oppReplay.WholeTime < myReplay.WholeTime)
        {
            return Race3v3RoundResult.Lose;
        }
        else
        {
            return Race3v3RoundResult.Win;
        }
    }

    public static void ToReplay(int index)
    {
        var racingLoadSetting = new RacingLoadSetting(RacingType.Vs3, true, RacingLen.ForthMile, null);
        var myReplay = Race3v3Data.myReplayInfo.replays[index];
        var oppReplay = Race3v3Data.oppReplayInfo.replays[index];

        // Unlike ToRace, both sides play from stored replays, and the player info comes from the
        // attacker and defender data saved by GetReplay.
        racingLoadSetting.myReplay = CarReplay.From(myReplay);
        racingLoadSetting.oppReplay = CarReplay.From(oppReplay);

        racingLoadSetting.myInfo = PlayerInfo.FromGCUserBasic(Race3v3Data.myReplayPlayerInfo);
        racingLoadSetting.oppInfo = PlayerInfo.FromGCUserBasic(Race3v3Data.oppReplayPlayerInfo);

        SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, true);
    }

    public static void SortCar(List<string> carIdOrder, Action onDone)
    {
        if (CheckIfRaceEnd())
        {
            ShowRaceEndToRankDialog();
            return;
        }

        DialogManager.ShowNetworking();
        DRNetwork.ReqRace3v3SortCar(
            carIdOrder,
            delegate (RspVs3CarOrder rsp)
            {
                DialogManager.HideNetworking();

                // The local car list is reordered with the same order that was sent, and only
                // after the server replies.
                Race3v3Data.baseInfo.myInfo.ResetCarList(carIdOrder);

                if (onDone != null)
                {
                    onDone();
                }
            });
    }

    public static bool IsMyTollInUse(Vs3ToolType toolType)
    {
        return Race3v3Data.baseInfo.myInfo.IsToolInUse(toolType);
    }

    public static TimeSpan GetMyToolRemainTime(Vs3ToolType toolType)
    {
        if (IsMyTollInUse(toolType))
        {
            // Target time minus now, which becomes negative once the target has passed.
            return (Race3v3Data.baseInfo.myInfo.GetToolTargetTime(toolType) - DateTime.Now);
        }
        return TimeSpan.Zero;
    }

    public static void BuyTool(int toolInfoId, int costGold, Action onDone)
    {
        if (CheckIfRaceEnd())
        {
            ShowRaceEndToRankDialog();
            return;
        }

        // Gold is checked locally first, so no request is sent when the player cannot pay.
        if (UserProfile.gold < costGold)
        {
            DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Gold, costGold);
            return;
        }

        DialogManager.ShowNetworking();
        DRNetwork.ReqRace3v3BuyTool(
            toolInfoId,
            costGold,
            delegate (RspBuyTool rsp)
            {
                DialogManager.HideNetworking();

                // Cash and gold are replaced with the server's totals instead of being adjusted
                // locally.
                UserProfile.dollor = rsp.CurrentCash;
                UserProfile.gold = rsp.CurrentGold;
                Race3v3Data.baseInfo.myInfo.AddTool(rsp.UserTool.ToolType, rsp.UserTool);

                if (onDone != null)
                {
                    onDone();
                }
            });
    }

    public static int GetToolShopToolCount(Vs3ToolType toolType)
    {
        return Race3v3Data.baseInfo.toolShop.GetToolCount(toolType);
    }

    public static Vs3ToolInfo GetToolShopToolInfo(Vs3ToolType toolType, int index)
    {
        return Race3v3Data.baseInfo.toolShop.GetToolInfo(toolType, index);
    }

    public static int[] GetToolShopPriceList(Vs3ToolType toolType)
    {
        int count = GetToolShopToolCount(toolType);

        // Prices follow shop index order, so entry i matches GetToolShopToolInfo(type, i).
        var priceList = new int[count];
        for (int i = 0; i < count; i++)
        {
            var toolInfo = Race3v3Data.baseInfo.toolShop.GetToolInfo(toolType, i);
            priceList[i] = toolInfo.GoldPrice;
        }

        return priceList;
    }

    public static float[] GetToolShopTimeList(Vs3ToolType toolType)
    {
        int count = GetToolShopToolCount(toolType);

        var timeList = new float[count];
        for (int i = 0; i < count; i++)
        {
            var toolInfo = Race3v3Data.baseInfo.toolShop.GetToolInfo(toolType, i);
            // ActionTime is divided by 60 as a float, so 90 gives 1.5.
            timeList[i] = (toolInfo.ActionTime * 1.0f / 60);
        }

        return timeList;
    }

    public static bool canExitRace
    {
        get
        {
            return false;
        }
    }

    public static void ExitRace()
    {
        Race3v3Director.Back();
    }

    public static void ShowExitRaceDialog()
    {
        // canExitRace returns false, so the warning branch runs and ExitRace happens only after
        // the player presses OK.
        if (canExitRace)
        {
            ExitRace();
        }
        else
        {
            var dialog = DialogManager.LoadDialog<WarningDialog>();
            var setting = new WarningDialogSetting();
            setting.warning = StringConfig.GetString("KnockoutRunawayDes");
            setting.title = "KnockoutRunAway";
            setting.onOK = delegate ()
            {
                ExitRace();
            };
            dialog.Setup(setting);
            dialog.Show();
        }
    }

    public static void GetRank(Action<Race3v3DataRankInfoWrapper> onDone)
    {
        DRNetwork.ReqRace3v3GetRank(delegate (RspGetUserVs3Rank rsp)
        {
            // Rank data is stored before onDone runs, and the rank-update event fires after the
            // callback.
            Race3v3Data.UpdateRankInfo(rsp);

            if (onDone != null)
            {
                onDone(Race3v3Data.rankInfo);
            }

            Race3v3Event.NotifyRankUpdate();
        });
    }

    public static void CollectRankAward(Action onDone)
    {
        DialogManager.ShowNetworking();
        // Passing true collects the award, while ExitRankAward sends false to the same request.
        DRNetwork.ReqRace3v3CollectRankAward(true, delegate (RspCollectUserVs3SortAward rsp)
        {
            DialogManager.HideNetworking();

            // onDone runs before currencies and bag items are updated, so it still sees the old
            // balances.
            if (onDone != null)
            {
                onDone();
            }

            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentDollar;
            UserProfile.blackCoin = rsp.CurrentIllegalCoin;
            // Each chest and car component award changes its bag count by its Count, and a null
            // list is skipped.
            if (rsp.GotAward.Chest != null)
            {
                for (int i = 0; i < rsp.GotAward.Chest.Count; i++)
                {
                    var awardStuff = rsp.GotAward.Chest[i];
                    BagController.ChangeChestItemCount(awardStuff.CompositeId, awardStuff.Count);
                }
            }
            if (rsp.GotAward.CarComponent != null)
            {
                for (int i = 0; i < rsp.GotAward.CarComponent.Count; i++)
                {
                    var awardStuff = rsp.GotAward.CarComponent[i];
                    BagController.ChangeMaterialItemCount(awardStuff.CompositeId, awardStuff.Count);
                }
            }

            // Fires after all balances and items have been applied.
            Race3v3Event.NotifyOnCollectAwardDone();
        });
    }

    public static void ExitRankAward(Action onDone)
    {
        DialogManager.ShowNetworking();
        // Passing false leaves balances and the bag untouched; the callback only hides the
        // indicator, calls onDone and notifies.
        DRNetwork.ReqRace3v3CollectRankAward(false, delegate (RspCollectUserVs3SortAward rsp)
        {
            DialogManager.HideNetworking();

            if (onDone != null)
            {
                onDone();
            }

            Race3v3Event.NotifyOnCollectAwardDone();
        });
    }

    public static CarProfile GetMyCar(int carID)
    {
        // A linear search on type ID that returns the first match, or null when there is none.
        var cars = Race3v3Data.baseInfo.myInfo.carProfiles;
        for (int i = 0; i < cars.Count; i++)
        {
            var carProfile = cars[i];
            if (carProfile.typeID == carID)
            {
                return carProfile;
            }
        }
        return null;
    }

    public static CarProfile GetMyCar(string carUUID)
    {
        // The same search, matching on the instance UUID.
        var cars = Race3v3Data.baseInfo.myInfo.carProfiles;
        for (int i = 0; i < cars.Count; i++)
        {
            var carProfile = cars[i];
            if (carProfile.uuid == carUUID)
            {
                return carProfile;
            }
        }
        return null;
    }

    public static void BuyCar(int carID, Action onDone)
    {
        // An owned car returns at once without calling onDone.
        if (GarageProfile.IsOwned(carID))
        {
            return;
        }

        var carData = GameConfig.Instance.CarCollection.FindByID(carID);
        var carProfile = GetMyCar(carID);
        // Needs both a config entry and a car in the 3v3 list; otherwise it returns without
        // calling onDone.
        if (carData == null || carProfile == null)
        {
            return;
        }

        // The price is the ceiling of base gold times the VIP discount times the 3v3 discount, so
        // 1000 × 0.95 × 0.85 = 807.5 is charged as 808.
        var cost = Mathf.CeilToInt(carData.costGolds * UserProfile.vipFavour.CarPurchaseDiscount * Race3v3Data.buyCarDiscount);

        if (UserProfile.gold < cost)
        {
            DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Gold, cost);
            return;
        }

        DialogManager.ShowNetworking();
        // Sends the 3v3 car's UUID, colour and decal, so the bought car matches the one that was
        // raced.
        DRNetwork.RequestBuyCar(
            carProfile.uuid,
            carProfile.typeID,
            PurchaseType.Gold,
            cost,
            carProfile.color,
            carProfile.decalId,
            true,
            delegate (ResponseBuyCar rsp)
            {
                DialogManager.HideNetworking();

                // On failure a dialog is shown and onDone is not called.
                if (!rsp.Success)
                {
                    Debug.LogError("Purchase Failed!!");
                    ShowPurchaseFailed();
                    return;
                }

                //Update Gold
                var goldDelta = rsp.CurrentBalance - UserProfile.gold;
                // The delta is the new balance minus the old one, negative when gold is spent. For
                // example, 1000 before and 192 after gives -808, which is logged as 808 lost.
                UserProfile.gold = rsp.CurrentBalance;

                // A null deliver info adds no delivery; otherwise the bought car waits in
                // DeliverController for the given remaining time.
                if (rsp.DeliverInfo == null)
                {
                } else {
                    CarProfile delivered_car_profile = new CarProfile(rsp.DeliverInfo.BoughtCar, true);
                    DeliverController.Deliver deliver = new DeliverController.Deliver(delivered_car_profile, TimeSpan.FromMilliseconds(rsp.DeliverInfo.LeftDuration), rsp.DeliverInfo.InstantDeliverCost);
                    DeliverController.AddDeliver(deliver);
                }

                DataAnalysis.Lose("Gold", -goldDelta, "BuyCar", string.Empty);
                DataAnalysis.LogBuyCar(carData, false, Race3v3Data.buyCarDiscount);

                if (onDone != null)
                {
                    onDone();
                }
            }
        );
    }

    static void ShowPurchaseFailed()
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.warning = StringConfig.GetString("DialogPurchaseFailed");
        setting.isOnlyOk = true;
        dialog.Setup(setting);
        dialog.Show();
    }

    public static void ToRefit(int carID)
    {
        var car = GetMyCar(carID);
        if (car == null)
        {
            return;
        }

        // GarageController.myCar is set before the scene switch so that the garage opens on this
        // 3v3 car.
        GarageController.myCar = car;

        var setting = new GaragePageController.LoadSetting();
        setting.displayCar = car;
        setting.firstShowPage = GaragePageController.PageType.Main;
        SceneController.ToScene(SceneController.Type.LeagueGarage, setting, true);
    }

    static bool CheckIfRaceEnd()
    {
        // Missing racing info counts as ended.
        if (Race3v3Data.racingInfo == null)
        {
            return true;
        }

        // Only Unknown and Racing count as still running; any other status counts as ended.
        if (Race3v3Data.racingInfo.raceStatus == RacingStatus.Unknown
        || Race3v3Data.racingInfo.raceStatus == RacingStatus.Racing)
        {
            return false;
        }

        return true;
    }

    static void ShowRaceEndToRankDialog()
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.warning = StringConfig.GetString("3V3EndDes");
        setting.isOnlyOk = true;
        setting.onOK = delegate ()
        {
            // Moves to the rank page, then resets the page stack so it holds only Rank.
            Race3v3Director.ToPage(Race3v3Director.PageType.Rank, true);
            Race3v3Director.ResetStack(new Race3v3Director.PageType[] { Race3v3Director.PageType.Rank });
        };
        dialog.Setup(setting);
        dialog.Show();
    }
}
