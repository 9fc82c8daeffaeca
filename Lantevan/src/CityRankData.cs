/*
 * Keeps static caches of daily and weekly city rank boards by tier, plus per-tier flags that mark
 * a pending award. The Req methods fetch a board through DRNetwork, replace any cached board for
 * that tier, call onDone, then raise the matching CityRankEvent update. Collect and Exit send the
 * award request with true or false, showing the networking indicator until the reply, clear the
 * tier's flag and raise the collect-done event. The hasDailyAward and hasWeeklyAward checks
 * combine the flags from Setup with whether the cached board already has a published award.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
public class CityRankData
{
    private static Dictionary<int, CityRankWrapper> _dailyRanks = new Dictionary<int, CityRankWrapper>();
    private static Dictionary<int, CityRankWrapper> _weeklyRanks = new Dictionary<int, CityRankWrapper>();
    /// <summary>
    /// Before Setup, tiers 0 to 5 are valid indexes. Setup swaps in the lists from ResponseInit,
    /// after which the valid range is their length, and an index outside it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static List<bool> _hasDailyAwardInit = new List<bool>() { false, false, false, false, false, false };
    private static List<bool> _hasWeeklyAwardInit = new List<bool>() { false, false, false, false, false, false };

    private static int _tabIndexWhenShow = 0;

    public static void Setup(ResponseInit init)
    {
        _hasDailyAwardInit = init.HasUserDaySort;
        _hasWeeklyAwardInit = init.HasUserWeekSort;
    }

    #region weekly

    public static void ReqCityRankWeekly(int tier, Action<CityRankWrapper> onDone)
    {
        DRNetwork.RequestUserWeeklyRank(tier, rsp =>
        {
            var cityRankWrapper = new CityRankWrapper(rsp.Detail);
            // A newer response for the same tier replaces the cached board, so GetRankWeekly
            // returns the latest fetch.
            if (_weeklyRanks.ContainsKey(tier))
            {
                _weeklyRanks[tier] = cityRankWrapper;
            }
            else
            {
                _weeklyRanks.Add(tier, cityRankWrapper);
            }

            // The caller gets the board before the update event reaches other listeners.
            if (onDone != null)
                onDone(cityRankWrapper);
            
            CityRankEvent.NotifyRankUpdateWeekly();
        });
    }

    public static void CollectWeeklyAward(int tier, Action onDone)
    {

        DialogManager.ShowNetworking();

        DRNetwork.RequestCollectUserWeeklyRankAward(true, tier, rsp =>
        {
            DialogManager.HideNetworking();

            // onDone runs before the profile currencies and bag counts below are updated.
            if (onDone != null)
                onDone();

            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentDollar;
            UserProfile.blackCoin = rsp.CurrentIllegalCoin;

            // Either award list may be null, and each null list is skipped.
            if(rsp.GotAward.Chest != null)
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

            
            // With the flag cleared, hasWeeklyAward falls back to the cached board's isOver, which
            // stays as it is until the next ReqCityRankWeekly.
            _hasWeeklyAwardInit[tier] = false;

            CityRankEvent.NotifyOnCollectAwardDoneWeekly();
        });
    }

    public static void ExitWeeklyAward(int tier, Action onDone)
    {
        DialogManager.ShowNetworking();

        // Sends the same request with false and applies nothing from the reply except clearing the
        // flag.
        DRNetwork.RequestCollectUserWeeklyRankAward(false, tier, rsp =>
        {
            DialogManager.HideNetworking();

            _hasWeeklyAwardInit[tier] = false;

            if (onDone != null)
                onDone();

            CityRankEvent.NotifyOnCollectAwardDoneWeekly();
        });
    }

    public static CityRankWrapper GetRankWeekly(int tier)
    {
        // Null for a tier that was never fetched.
        return !_weeklyRanks.ContainsKey(tier) ? null : _weeklyRanks[tier];
    }
    #endregion

    #region daily

    public static void ReqCityRankDaily(int tier, Action<CityRankWrapper> onDone)
    {
        DRNetwork.RequestUserDailyRank(tier, rsp =>
        {
            var cityRankWrapper = new CityRankWrapper(rsp.Detail);
            if (_dailyRanks.ContainsKey(tier))
            {
                _dailyRanks[tier] = cityRankWrapper;
            }
            else
            {
                _dailyRanks.Add(tier, cityRankWrapper);
            }

            if (onDone != null)
                onDone(cityRankWrapper);

            CityRankEvent.NotifyRankUpdateDaily();
        });
    }

    public static void CollectDailyAward(int tier, Action onDone)
    {

        DialogManager.ShowNetworking();
        DRNetwork.RequestCollectUserDailyRankAward(true, tier, rsp =>
        {
            DialogManager.HideNetworking();

            if (onDone != null)
                onDone();

            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentDollar;
            UserProfile.blackCoin = rsp.CurrentIllegalCoin;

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

            _hasDailyAwardInit[tier] = false;

            CityRankEvent.NotifyOnCollectAwardDoneDaily();
        });
    }

    public static void ExitDailyAward(int tier, Action onDone)
    {
        DialogManager.ShowNetworking();

        DRNetwork.RequestCollectUserDailyRankAward(false, tier, rsp =>
        {
            DialogManager.HideNetworking();
            _hasDailyAwardInit[tier] = false;

            if (onDone != null)
                onDone();

            CityRankEvent.NotifyOnCollectAwardDoneDaily();
        });
    }

    public static CityRankWrapper GetRankDaily(int tier)
    {
        return !_dailyRanks.ContainsKey(tier) ? null : _dailyRanks[tier];
    }
    #endregion

    /// <summary>
    /// Sorts higher Point first and breaks ties by lower Rank. For example, points 80 and 50 put 80
    /// first, and two entries on 50 with ranks 3 and 1 put rank 1 first.
    /// </summary>
    public static int UserComparation(UserRankBean x, UserRankBean y)
    {

        var cmp = -x.Point.CompareTo(y.Point);
        if (cmp == 0)
        {
            cmp = x.Rank.CompareTo(y.Rank);
        }

        return cmp;
    }

    public static int tabIndexWhenShow
    {
        get
        {
            return _tabIndexWhenShow;
        }
        set
        {
            _tabIndexWhenShow = value;
        }
    }

    /// <summary>
    /// A set flag wins. Otherwise the result is the cached board's isOver, and it is false when no
    /// board is cached for the tier.
    /// </summary>
    public static bool hasDailyAward(int tier)
    {
        if (_hasDailyAwardInit[tier])
            return true;
        if (GetRankDaily(tier) == null)
            return false;

        return GetRankDaily(tier).isOver;
    }

    public static bool hasWeeklyAward(int tier)
    {
        if (_hasWeeklyAwardInit[tier])
            return true;

        if (GetRankWeekly(tier) == null)
            return false;

        return GetRankWeekly(tier).isOver;
    }

    /// <summary>
    /// Sets the flag directly, with the same index range as the lists above.
    /// </summary>
    public static void SetDailyAward(int tier, bool isJieSuan)
    {
        _hasDailyAwardInit[tier] = isJieSuan;
    }

    public static void SetWeeklyAward(int tier, bool isJieSuan)
    {
        _hasWeeklyAwardInit[tier] = isJieSuan;
    }
}
