/*
 * Static helpers for the ranking screen. They collect or exit the weekly player award through
 * DRNetwork, look up player award amounts, and relay the weekly club rank from ClubData. The
 * static constructor subscribes OnClubRankUpdate to ClubEvent.onRankUpdate, which raises
 * delegateOnClubRankWeekUpdate with the top clubs and the player's own club when it is outside
 * them. The club members read ClubData.weeklyRank, and only IsSettled checks it for null.
 */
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

    /// <summary>
    /// The tab (0 clubs, 1 players) and the season (0 the current one) the ranking screen shows.
    /// </summary>
    public static int selectedTab;
    public static int season;

    public static void Setup(ResponseInit initData)
    {
    }

    /// <summary>
    /// onDone is called without a null check, so callers must pass one. Only gold and dollars are
    /// taken from the reply.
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

        // Sends the request with false and takes nothing from the reply.
        DRNetwork.RequestCollectUserWeeklyRankAward(false, tier, obj =>
        {
            DialogManager.HideNetworking();
            onDone();
        });
    }

    /// <summary>
    /// Index 0 and indexes missing from the map both give 0.
    /// </summary>
    public static int GetPlayerAward(int index)
    {
        if (index == 0)
            return 0;

        if (!_playerAwardMap.ContainsKey(index)) return 0;

        return _playerAwardMap[index].Amount;
    }

    public static AwardType playerAwardType
    {
        get
        {
            // The award type is read from the entry for key 1, and the indexer throws
            // KeyNotFoundException when that key is absent.
            return _playerAwardMap[1].Type;
        }
    }

    #region club rank

    /// <summary>
    /// The weekly club board follows the weekly club rank that ClubData loads.
    /// </summary>
    static RankingController()
    {
        // A static constructor runs once, before the first use of any RankingController member, so
        // club updates are relayed only after the class has been touched.
        ClubEvent.onRankUpdate += OnClubRankUpdate;
    }

    public static event Action<List<GuildInfo>, List<GuildInfo>> delegateOnClubRankWeekUpdate;
    /// <summary>
    /// Never raised: the all-time rank messages (RequestGetGuildRank/ResponseGetGuildRank) carry no fields.
    /// </summary>
    public static event Action<List<GuildInfo>, List<GuildInfo>> delegateOnClubRankTotalUpdate;

    public static bool IsSettled
    {
        get { return ClubData.weeklyRank != null && ClubData.weeklyRank.isOver; }
    }

    public static PublishGuildAward Last_Club_Award
    {
        // Needs ClubData.weeklyRank to be loaded, and WeekEnd below needs the same.
        get { return ClubData.weeklyRank.publishAward; }
    }

    public static DateTime WeekEnd
    {
        get { return ClubData.weeklyRank.targetTime; }
    }

    /// <summary>
    /// Ranks without an award give 0.
    /// </summary>
    public static int GetClubAward(int rank)
    {
        ClubWeeklyRankWrapper week = ClubData.weeklyRank;
        // For example, with no weekly board loaded, or with a rank outside clubAwardRange, the
        // result is 0.
        if (week == null || !week.clubAwardRange.Contains(rank)) return 0;
        return week.GetClubAward(rank).Amount;
    }

    /// <summary>
    /// The top clubs, then the player's own club when it is outside them.
    /// </summary>
    static void OnClubRankUpdate()
    {
        // Returns before touching ClubData when there are no listeners. Otherwise it expects
        // ClubData.weeklyRank to be set when the event fires.
        if (delegateOnClubRankWeekUpdate == null) return;
        ClubWeeklyRankWrapper week = ClubData.weeklyRank;
        List<GuildInfo> mine = null;
        // A rank of 0 or less, or one past the top list, appends the own club. For example, with
        // 50 top clubs, rank 73 sends a one-item list, while rank 12 sends null because the club
        // already appears in topClubs.
        if (week.myClub != null && (week.myClubRank <= 0 || week.myClubRank > week.topClubCount))
        {
            mine = new List<GuildInfo> { week.myClub };
        }
        delegateOnClubRankWeekUpdate(week.topClubs, mine);
    }

    #endregion

    #region internal

    static int UserComparation(UserRankBean x, UserRankBean y)
    {
        // Uses the same order as CityRankData.UserComparation: points descending, then rank
        // ascending.
        var cmp = -x.Point.CompareTo(y.Point);
        if (cmp == 0)
        {
            cmp = x.Rank.CompareTo(y.Rank);
        }

        return cmp;
    }

    #endregion
}
