using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class RankingController
{
    private static DateTime _playerTargetTime;

    public static event Action<RspGetUserLadderRank> delegateOnPlayerRankStageUpdate;
    public static event Action<List<UserRankBean>, List<UserRankBean>> delegateOnPlayerRankWeekUpdate;
    public static event Action<List<UserRankBean>> delegateOnPlayerRankTopUpdate;

    static Dictionary<int, LeagueAward> _playerAwardMap = new Dictionary<int, LeagueAward>();

    public static void Setup(ResponseInit initData)
    {
    }

    /// <summary>
    /// Collects the weekly prize but updates only gold and dollars; onDone must not be null.
    /// </summary>
    public static void CollectPlayerWeeklyAward(int tier, Action onDone)
    {
        DialogManager.ShowNetworking();

        DRNetwork.RequestCollectUserWeeklyRankAward(true, tier, rsp =>
        {
            DialogManager.HideNetworking();

            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentDollar;

            onDone();
        });
    }

    public static void ExitPlayerWeeklyAward(int tier, Action onDone)
    {

        DialogManager.ShowNetworking();

        DRNetwork.RequestCollectUserWeeklyRankAward(false, tier, obj =>
        {
            DialogManager.HideNetworking();
            onDone();
        });
    }

    /// <summary>
    /// Index 0 and unknown indexes both give an amount of 0.
    /// </summary>
    public static int GetPlayerAward(int index)
    {
        if (index == 0)
            return 0;

        if (!_playerAwardMap.ContainsKey(index)) return 0;

        return _playerAwardMap[index].Amount;
    }

    /// <summary>
    /// Throws KeyNotFoundException unless an award is stored under key 1.
    /// </summary>
    public static AwardType playerAwardType
    {
        get
        {
            return _playerAwardMap[1].Type;
        }
    }

    #region internal

    /// <summary>
    /// Same ordering as CityRankData.UserComparation.
    /// </summary>
    static int UserComparation(UserRankBean x, UserRankBean y)
    {
        var cmp = -x.Point.CompareTo(y.Point);
        if (cmp == 0)
        {
            cmp = x.Rank.CompareTo(y.Rank);
        }

        return cmp;
    }

    #endregion
}
