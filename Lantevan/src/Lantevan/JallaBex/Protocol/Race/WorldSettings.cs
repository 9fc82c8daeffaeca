using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class WorldSetting
{
    private static HashSet<int> eventHappenLeagueIDSet = new HashSet<int>();

    public static void MarkEventHappenForLeague(int leagueType)
    {
        if (!eventHappenLeagueIDSet.Contains(leagueType))
        {
            eventHappenLeagueIDSet.Add(leagueType);
        }
    }
    public static bool HasEventHappenForLeague(int leagueType)
    {
        return eventHappenLeagueIDSet.Contains(leagueType);
    }
    public static void RemoveEventHappenForLeague(int leagueType)
    {
        eventHappenLeagueIDSet.Remove(leagueType);
    }

    private static HashSet<string> eventHappenLeagueTierIDSet = new HashSet<string>();
    public static void MarkEventHappenForLeagueTier(string tierUUID)
    {
        if (!eventHappenLeagueTierIDSet.Contains(tierUUID))
        {
            eventHappenLeagueTierIDSet.Add(tierUUID);
        }
    }
    public static bool HasEventHappenForLeagueTier(string tierUUID)
    {
        return eventHappenLeagueTierIDSet.Contains(tierUUID);
    }
    public static void RemoveEventHappenForLeagueTier(string tierUUID)
    {
        eventHappenLeagueTierIDSet.Remove(tierUUID);
    }

    static Dictionary<int, LeagueSetting> leagueSettingDict = new Dictionary<int, LeagueSetting>();

    public static void Clear()
    {
        leagueSettingDict.Clear();
    }

    public static void ForEachLeague(Action<LeagueSetting> leagueAction)
    {
        foreach (var league in leagueSettingDict.Values)
        {
            leagueAction(league);
        }
    }
    public static void ExitAndPushNotification()
    {
        var fireTime = DateTime.MaxValue;
        foreach (var leagueID in leagueSettingDict.Keys)
        {
            for (int tierIndex = 0; tierIndex < 6; ++tierIndex)
            {
                var tier = leagueSettingDict[leagueID].GetTierSetting(tierIndex);
                if (tier.Type == RacingType.General && tier.hasTierDetail && !EliminationMatchController.isRaceUnSubmited(tier.tierUUID) && tier.StartTime < fireTime)
                {
                    fireTime = tier.StartTime;
                }
            }
        }

        if (fireTime != DateTime.MaxValue)
        {
            OffLineNotificationController.Add(new OffLineNotificationController.Notification()
            {
                notificationText_zh = "EliminationWillBeEndSoon!",
                notificationText_en = "EliminationWillBeEndSoon!",
                notificationTitle = "EliminationWillBeEndSoon!",
                fireTime = fireTime - TimeSpan.FromMinutes(2),
                channelID = OffLineNotificationController.ELIMINATION
            });
        }
    }

    public static void AddLeague(LeagueSetting league)
    {
        leagueSettingDict.Add(league.LeagueID, league);
        
        if (league.IsHappeningAnytimeLeague)
        {
            MarkEventHappenForLeague(league.LeagueID);
        }
        else if (league.Type == RacingType.General && league.IsHappeningLeague)
        {
            //只有杯赛才有开启事件
            MarkEventHappenForLeague(league.LeagueID);
            
        }
    }

    public static LeagueSetting GetLeague(int rType)
    {
        LeagueSetting league = null;
        leagueSettingDict.TryGetValue(rType, out league);
        return league;
    }

    public static LeagueSetting GetRandomLeague(RacingType racingType)
    {
        foreach (var league in leagueSettingDict.Values)
        {
            if (league.Type == racingType && league.MinGradeLv <= UserProfile.mGradeLevel)
            {
                return league;
            }
        }

        return null;
    }

    public static Dictionary<int, LeagueSetting>.KeyCollection LeagueTypeCollection { get { return leagueSettingDict.Keys; } }

    public static LeagueSetting FindTierSettingByUUID(string tierUUID, out int tierIndex)
    {
        foreach (var leagueID in leagueSettingDict.Keys)
        {
            var league = leagueSettingDict[leagueID];
            for (int _tierIndex = 0; _tierIndex < 6; ++_tierIndex)
            {
                var tier = leagueSettingDict[leagueID].GetTierSetting(_tierIndex);
                if (tier.tierUUID == tierUUID)
                {
                    tierIndex = _tierIndex;
                    return league;
                }
            }
        }

        tierIndex = 0;
        return null;
    }

}

public class LeagueTierSetting
{
    private RacingInfoWarper _info;
    private int _tierIndex;

    private DateTime _startTime;
    private RacingType _raceType;

    /// <summary>
    /// info is the league's race in this tier, null when the tier does not hold the league.
    /// </summary>
    public LeagueTierSetting(int tierIndex, RacingInfoWarper info, RacingType racingType)
    {
        _info = info;
        _tierIndex = tierIndex;

        _startTime = null == info ? DateTime.Now : info.targetTime;
        _raceType = racingType;
    }

    public RacingInfoWarper Info { get { return _info; } }

    public int TierUUID
    {
        get
        {
            if (null == _info)
            {
                return 0;
            }
            return _info.raceInfoID;
        }
    }

    public RacingStatus Status { get { return null == _info ? RacingStatus.NotStart : _info.raceStatus; } }

    public RacingType Type { get { return _raceType; } }

    public DateTime StartTime
    {
        get
        {
            return _startTime;
        }
    }

    /// <summary>
    /// Rank to award value in the given award type, for the ranks the race pays.
    /// </summary>
    public Dictionary<int, int> GetAwardDict(Lantevan.JallaBex.Protocol.Common.AwardType type)
    {
        var dict = new Dictionary<int, int>();
        if (null != _info)
        {
            foreach (int rank in _info.rankRange)
            {
                dict[rank] = _info.GetRankAward(rank, type);
            }
        }
        return dict;
    }

    public string tierUUID
    {
        get
        {
            if (null == _info)
            {
                return null;
            }
            return _info.raceUUID;
        }
    }


    public bool hasTierDetail
    {
        get
        {
            return null != _info;
        }
    }

    public bool HaveSelectedCar { get { return hasTierDetail && null != _info.equipedCar; } }

    public int Rank { get { return hasTierDetail ? _info.myRank : 0; } }

    public bool IsReadyForEnter
    {
        get
        {
            return hasTierDetail && StartTime - DateTime.Now <= TimeSpan.Zero;
        }
    }

    public bool IsHappeningTier
    {
        get
        {
            if (IsReadyForEnter)
            {
                return false;
            }

            if (Type == RacingType.DailyLadder)
            {
                //提前10分钟开启天梯赛
                return hasTierDetail && _startTime - DateTime.Now < TimeSpan.FromMinutes(10) && _startTime - DateTime.Now > TimeSpan.Zero;
            }
            else if (Type == RacingType.General)
            {
                return hasTierDetail && _startTime - DateTime.Now < TimeSpan.FromMinutes(10) && EliminationMatchController.isRaceUnSubmited(tierUUID) && _startTime - DateTime.Now > TimeSpan.Zero;
            }

            return false;
        }
    }

    public int tierIndex { get { return _tierIndex; } }
}

public class LeagueSetting
{
    private Dictionary<int, RacingInfoWarper> _tiers;
    private RacingInfoWarper _racingInfo;
    private int _tierIndex;

    private List<LeagueTierSetting> _tierSettingList = new List<LeagueTierSetting>();

    private Vector2 _lastScrollPosition;
    public Vector2 LastScrollPosition
    {
        get { return _lastScrollPosition; }
        set { _lastScrollPosition = value; }
    }

    /// <summary>
    /// tiers: the league's race in each tier that holds it (tier to race); the first one's header
    /// names the league.
    /// </summary>
    public LeagueSetting(Dictionary<int, RacingInfoWarper> tiers)
    {
        this._tiers = tiers;
        foreach (var info in tiers.Values)
        {
            this._racingInfo = info;
            break;
        }
        this._tierIndex = 0;

        for (int tierIndex = 0; tierIndex < 6; ++tierIndex)
        {
            RacingInfoWarper tierInfo;
            _tiers.TryGetValue(tierIndex, out tierInfo);
            var tierSetting = new LeagueTierSetting(tierIndex, tierInfo, Type);

            _tierSettingList.Add(tierSetting);

            if (tierSetting.IsHappeningTier)
            {
                // tier 开启事件
                WorldSetting.MarkEventHappenForLeagueTier(tierSetting.tierUUID);

            }
            else if (tierSetting.hasTierDetail && Type == RacingType.General && EliminationMatchController.isRaceUnSubmited(tierSetting.tierUUID))
            {

#if !UNITY_WEBPLAYER
                // 不是开启时间时，如果有提交记录，下轮比赛时推送通知
                GameTimer.Instance.ExcuteDelayWithRealTime(
                            () =>
                            {
                                TopNotificationController.PushEliminationNextRoundSoon(tierSetting.tierUUID);
                            },
                            (float)(tierSetting.StartTime - DateTime.Now).TotalSeconds,
                            tierSetting.tierUUID
                    );

#endif

            }
        }
    }

    public LeagueTierSetting GetTierSetting(int tierIndex)
    {
        return _tierSettingList[tierIndex];
    }
    public LeagueTierSetting CurrentTierSetting { get { return _tierSettingList[_tierIndex]; } }

    public int MinGradeLv { get { return _racingInfo.raw.ConfigHeader.CareerUnlockNum; } }

    public int CurTierIndex
    {
        get
        {
            return _tierIndex;
        }
        set
        {
            _tierIndex = value;
        }
    }

    public string LeagueNameKey
    {
        get
        {
            return _racingInfo.title;
        }
    }
    public RacingLen MaxRaceLen
    {
        get { return _racingInfo.raceLen; }
    }
    public Lantevan.JallaBex.Protocol.Common.AwardType GoldType
    {
        get { return _racingInfo.mainAwardType; }
    }
    public int LeagueID
    {
        get
        {
            return _racingInfo.raceInfoID;
        }
    }

    public RacingType Type { get { return _racingInfo.raceType; } }

    public Dictionary<int, int> WinAwardDict { get { return CurrentTierSetting.GetAwardDict(GoldType); } }
    public Dictionary<int, int> platformAwards { get { return CurrentTierSetting.GetAwardDict(Lantevan.JallaBex.Protocol.Common.AwardType.Point); } }

    public bool IsNeedMoney { get { return _racingInfo.oilCost > 0; } }
    public bool allowTips { get { return !_racingInfo.noPrompt; } }
    public bool allowNitrous { get { return !_racingInfo.noNitrous; } }
    public bool IsWorldChallengeLeague { get { return Type == RacingType.PVP; } }
    public bool IsEvilOrVocationLeague { get { return Type == RacingType.Approach; } }

    public bool IsHappeningAnytimeLeague
    {
        get
        {
            for (int i = 0; i < _tierSettingList.Count; i++)
            {
                if (_tierSettingList[i].IsReadyForEnter)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsHappeningLeague
    {
        get
        {
            for (int i = 0; i < _tierSettingList.Count; i++)
            {
                if (_tierSettingList[i].IsHappeningTier)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsExit
    {
        get
        {
            for (int i = 0; i < _tierSettingList.Count; i++)
            {
                if (_tierSettingList[i].Status == RacingStatus.Exit)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsToAward
    {
        get
        {
            for (int i = 0; i < _tierSettingList.Count; i++)
            {
                if (_tierSettingList[i].Status == RacingStatus.ToAward)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public bool IsShowLeague
    {
        get
        {
            for (int i = 0; i < _tierSettingList.Count; i++)
            {
                if (_tierSettingList[i].hasTierDetail)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public void Reset()
    {
        _tierIndex = 0;
    }
}

namespace Lantevan.Jallabex.Protocol.Race
{
    public enum RaceStatus : int
    {
        Waiting = 0,
        ToAward = 1,
        Exit = 2,
    }
}

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
    public enum TrainingOperator : int
    {
        Pass = 0,
        Failed = 1,

    }
}
