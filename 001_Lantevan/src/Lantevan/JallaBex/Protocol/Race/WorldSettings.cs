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
    private RacingTierDetail _tierDetail;
    private int _tierIndex;
    private Dictionary<int, int> _winAwardDict;

    private DateTime _startTime;
    private RacingType _raceType;
    private RaceStatus _raceStatus;
    private Dictionary<int, int> _failAwardDict;

    public LeagueTierSetting(int tierIndex, RacingTierDetail tierDetail, RacingType racingType)
    {
        _tierDetail = tierDetail;
        _tierIndex = tierIndex;

        _startTime = DateTime.Now.AddSeconds(this._tierDetail == null ? 0 : this._tierDetail.secondsToStart);
        _raceType = racingType;
        if (tierDetail != null)
        {
            _raceStatus = tierDetail.status;
        }
        else
        {
            _raceStatus = RaceStatus.Waiting;
        }
    }

    public int TierUUID
    {
        get
        {
            if (null == _tierDetail)
            {
                return 0;
            }
            return _tierDetail.tierID;
        }
    }
    public int SubLeagueID
    {
        get
        {
            if (null == _tierDetail)
            {
                return 0;
            }
            return _tierDetail.subLeagueID;
        }
    }

    public RaceStatus Status { get { return _raceStatus; } }

    public RacingType Type { get { return _raceType; } }

    public DateTime StartTime
    {
        get
        {
            return _startTime;
        }
    }

    public Dictionary<int, int> WinAwardDict
    {
        get { return _winAwardDict; }
        set { _winAwardDict = value; }
    }
    public Dictionary<int, int> FailAwardDict
    {
        get { return _failAwardDict; }
        set { _failAwardDict = value; }
    }

    public string tierUUID
    {
        get
        {
            if (null == _tierDetail)
            {
                return null;
            }
            return _tierDetail.tierUUID;
        }
    }


    public bool hasTierDetail
    {
        get
        {
            return null != _tierDetail;
        }
    }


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

    public string tierCode
    {
        get
        {
            if (null == _tierDetail)
            {
                return null;
            }
            return _tierDetail.tierCode;
        }
    }


    public int tierIndex { get { return _tierIndex; } }
}

public class LeagueSetting
{
    private RacingInfo _racingInfo;
    private int _tierIndex;

    private List<LeagueTierSetting> _tierSettingList = new List<LeagueTierSetting>();

    private Vector2 _lastScrollPosition;
    public Vector2 LastScrollPosition
    {
        get { return _lastScrollPosition; }
        set { _lastScrollPosition = value; }
    }

    public LeagueSetting(RacingInfo racingInfo)
    {
        this._racingInfo = racingInfo;
        this._tierIndex = 0;

        for (int tierIndex = 0; tierIndex < 6; ++tierIndex)
        {
            var tierDetail = GetTierDetail(tierIndex);
            var tierSetting = new LeagueTierSetting(tierIndex, tierDetail, racingInfo.racingType);
            tierSetting.WinAwardDict = _racingInfo.dict_AwardPre[(byte)tierIndex];
            tierSetting.FailAwardDict = _racingInfo.dict_lossAwardPre[(byte)tierIndex];

            _tierSettingList.Add(tierSetting);

            if (tierSetting.IsHappeningTier)
            {
                // tier 开启事件
                WorldSetting.MarkEventHappenForLeagueTier(tierSetting.tierUUID);

            }
            else if (tierSetting.hasTierDetail && racingInfo.racingType == RacingType.General && EliminationMatchController.isRaceUnSubmited(tierSetting.tierUUID))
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

        this.LastScrollPosition = new Vector2((float)racingInfo.scrollX, (float)racingInfo.scrollY);
    }

    private RacingTierDetail GetTierDetail(int tierIndex)
    {
        RacingTierDetail tierDetail = null;
        _racingInfo.dict_Tier.TryGetValue((byte)tierIndex, out tierDetail);
        return tierDetail;
    }

    public LeagueTierSetting GetTierSetting(int tierIndex)
    {
        return _tierSettingList[tierIndex];
    }
    public LeagueTierSetting CurrentTierSetting { get { return _tierSettingList[_tierIndex]; } }

    /// <summary>
    /// 某些tier需要在加载完成后添加
    /// </summary>
    public void AddTierDetail(RacingTierDetail tierDetail)
    {
        _racingInfo.dict_Tier.Add(tierDetail.tierIndex, tierDetail);
    }


    public int MinGradeLv { get { return _racingInfo.minGradeLv; } }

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

    public string LeagueIconName
    {
        get
        {
            return _racingInfo.leagueIcon;
        }
    }
    public bool IsDisplayNormalLeagueInfo
    {
        get { return _racingInfo.isDisplayNormalLeagueInfo; }
    }

    public bool HaveTier
    {
        get
        {
            return _racingInfo.haveTier;
        }
    }

    public string LeagueNameKey
    {
        get
        {
            return _racingInfo.leagueNameKey;
        }
    }
    public RacingLen MaxRaceLen
    {
        get { return _racingInfo.maxRaceLen; }
    }
    public Lantevan.JallaBex.Protocol.Common.AwardType GoldType
    {
        get { return _racingInfo.goldType; }
    }
    public int LeagueID
    {
        get
        {
            return _racingInfo.leagueID;
        }
    }

    public RacingType Type { get { return _racingInfo.racingType; } }

    public Dictionary<int, int> WinAwardDict { get { return _racingInfo.dict_AwardPre[(byte)this._tierIndex]; } }
    public Dictionary<int, int> FailAwardDict { get { return _racingInfo.dict_lossAwardPre[(byte)this._tierIndex]; } }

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
                if (_tierSettingList[i].Status == RaceStatus.Exit)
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
                if (_tierSettingList[i].Status == RaceStatus.ToAward)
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

public enum RacingStatus
{
    NotReady = 0,
    Ready = 1,
    Racing = 2,
    End = 3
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
