/*
 * Holds all client-side 3v3 race state in static fields: racing status, join response (own info,
 * opponents, history, tool shop), rank, replays, per-round results and scores. Update methods wrap
 * raw protocol messages, and UpdateBaseInfo and UpdateRankInfo copy rank into racingInfo only when
 * racingInfo has already been set. The read-history marker is kept in UserPref, so unread counts
 * survive restarts. The wrapper classes provide clamped, null-tolerant access to the raw server
 * lists.
 */
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Protocol = Lantevan.Jallabex.Protocol;

public class Race3v3Data {
    static RacingInfoWarper _racingInfo;
    static Race3v3DataBaseInfoWrapper _baseInfo;
    static Race3v3DataRankInfoWrapper _rankInfo;

    static Race3v3DataCarReplayWrapper _oppReplayInfo;
    static Race3v3DataCarReplayWrapper _myReplayInfo;

    static Protocol.RaceGloryChallenge.GCUserBasic _oppReplayPlayerInfo;
    static Protocol.RaceGloryChallenge.GCUserBasic _myReplayPlayerInfo;
    static int _rightTabPanelIndexWhenShow = 0;
    static int _currentRoundIndex = 0;
    /// <summary>
    /// Always holds exactly three entries, one per round. Entries begin as Unkown, and only
    /// SetRoundResult changes them.
    /// </summary>
    static List<Race3v3RoundResult> _roundResults = new List<Race3v3RoundResult>() 
    { 
        Race3v3RoundResult.Unkown, 
        Race3v3RoundResult.Unkown, 
        Race3v3RoundResult.Unkown 
    };
    static int _winScore = 0;
    static float _buyCarDiscount = 1.0f;

    /// <summary>
    /// Runs once, on first use of the class. From then on, every relogon calls Reset.
    /// </summary>
    static Race3v3Data()
    {
        LogonController.onRelogon += Reset;
    }

    /// <summary>
    /// Only resets the director's page stack to FirstAward; the cached static data is left as it
    /// is.
    /// </summary>
    public static void Reset()
    {
        Race3v3Director.ResetStack(new Race3v3Director.PageType[] { Race3v3Director.PageType.FirstAward });
    }    

    /// <summary>
    /// A null info clears the cached racing info, which makes isRaceLocked true and oilCost 0.
    /// </summary>
    public static void UpdateRacingInfo(Protocol.Race.RacingInfo info)
    {
        if (info != null)
        {
            _racingInfo = new RacingInfoWarper(0, info);
        }
        else
        {
            _racingInfo = null;
        }
    }
    public static RacingInfoWarper racingInfo { get { return _racingInfo; } }

    /// <summary>
    /// The race is open only in the Enter, Racing and ToAward statuses. No racing info counts as
    /// locked.
    /// </summary>
    public static bool isRaceLocked
    {
        get
        {
            if (racingInfo == null)
            {
                return true;
            }
            return racingInfo.raceStatus != Protocol.Race.RacingStatus.Enter
                && racingInfo.raceStatus != Protocol.Race.RacingStatus.Racing
                && racingInfo.raceStatus != Protocol.Race.RacingStatus.ToAward;
        }
    } 

    /// <summary>
    /// Replaces the base info with a new wrapper. An empty history resets the persisted read marker
    /// to -1, so history that arrives later counts as unread.
    /// </summary>
    public static void UpdateBaseInfo(Protocol.RaceVs3.RspVs3Join info)
    {
        _baseInfo = new Race3v3DataBaseInfoWrapper(info);
        if (_baseInfo.historyCount <= 0)
        {
            readedHistorySeqNum = -1;
        }
        // Racing info set before this call gets the new rank. Racing info set afterwards does not.
        if (_racingInfo != null)
        {
            _racingInfo.myRank = _baseInfo.myInfo.playerInfo.rank;
        }
    }

    public static Race3v3DataBaseInfoWrapper baseInfo { get { return _baseInfo; } }

    /// <summary>
    /// Replaces the rank info and copies its myRank into racingInfo when racingInfo exists.
    /// </summary>
    public static void UpdateRankInfo(Protocol.RaceVs3.RspGetUserVs3Rank info)
    {
        _rankInfo = new Race3v3DataRankInfoWrapper(info);
        if (_racingInfo != null)
        {
            _racingInfo.myRank = _rankInfo.myRank;
        }
    }

    public static Race3v3DataRankInfoWrapper rankInfo { get { return _rankInfo; } }

    /// <summary>
    /// Returns 0 when no racing info has been received.
    /// </summary>
    public static int oilCost
    {
        get
        {
            if (_racingInfo == null)
            {
                return 0;
            }
            return _racingInfo.oilCost;
        }
    }

    public static void UpdateOppReplayInfo(List<Protocol.Race.CarReplayData> replays)
    {
        _oppReplayInfo = new Race3v3DataCarReplayWrapper(replays);
    }

    public static Race3v3DataCarReplayWrapper oppReplayInfo { get { return _oppReplayInfo; } }

    public static void UpdateMyReplayInfo(List<Protocol.Race.CarReplayData> replays)
    {
        _myReplayInfo = new Race3v3DataCarReplayWrapper(replays);
    }

    public static Race3v3DataCarReplayWrapper myReplayInfo { get { return _myReplayInfo; } }

    public static void UpdateOppAndMyReplayPlayerInfo(Protocol.RaceGloryChallenge.GCUserBasic oppReplayPlayerInfo, Protocol.RaceGloryChallenge.GCUserBasic myReplayPlayerInfo)
    {
        _oppReplayPlayerInfo = oppReplayPlayerInfo;
        _myReplayPlayerInfo = myReplayPlayerInfo;
    }

    public static Protocol.RaceGloryChallenge.GCUserBasic oppReplayPlayerInfo { get { return _oppReplayPlayerInfo; } }

    public static Protocol.RaceGloryChallenge.GCUserBasic myReplayPlayerInfo { get { return _myReplayPlayerInfo; } }

    public static int rightTabPanelIndexWhenShow { get { return _rightTabPanelIndexWhenShow; } set { _rightTabPanelIndexWhenShow = value; } }
    public static int currentRoundIndex { get { return _currentRoundIndex; } set { _currentRoundIndex = value; } }
    /// <summary>
    /// index 0-2
    /// </summary>
    public static void SetRoundResult(int index, Race3v3RoundResult result)
    {
        // Indexes outside 0–2 throw, because the list has exactly three entries.
        _roundResults[index] = result;
    }

    public static Race3v3RoundResult GetRoundResult(int index)
    {
        return _roundResults[index];
    }

    /// <summary>
    /// Counts Win entries across the three rounds. Win, Lose, Win gives 2, which is true; Win,
    /// Unkown, Unkown gives 1, which is false.
    /// </summary>
    public static bool isRoundFinalWin
    {
        get
        {
            int winCount = 0;
            for (int i = 0; i < 3; i++)
            {
                var result = GetRoundResult(i);
                if (result == Race3v3RoundResult.Win)
                {
                    ++winCount;
                }
            }
            return winCount >= 2;
        }
    }

    /// <summary>
    /// Same as isRoundFinalWin but counts Lose entries, so both can be false while rounds are still
    /// Unkown.
    /// </summary>
    public static bool isRoundFinalLose
    {
        get
        {
            int loseCount = 0;
            for (int i = 0; i < 3; i++)
            {
                var result = GetRoundResult(i);
                if (result == Race3v3RoundResult.Lose)
                {
                    ++loseCount;
                }
            }
            return loseCount >= 2;
        }
    }

    public static int winScore { get { return _winScore; } set { _winScore = value; } }

    /// <summary>
    /// Stored in UserPref and defaults to -1 when never set.
    /// </summary>
    public static int readedHistorySeqNum
    {
        get
        {
            return UserPref.GetInt("Race3v3ReadedHistorySeqNum", -1);
        }
        set
        {
            UserPref.SetInt("Race3v3ReadedHistorySeqNum", value);
        }
    }

    /// <summary>
    /// Requires baseInfo to be set. The result is the last history entry's SeqNum minus the read
    /// marker; for example, SeqNum 12 with marker 9 gives 3, and SeqNum 5 with the default -1 gives
    /// 6.
    /// </summary>
    public static int unreadHistoryCount
    {
        get
        {
            int historyCount = baseInfo.historyCount;
            if (historyCount <= 0)
            {
                return 0;
            }
            int count = baseInfo.GetHistory(historyCount - 1).SeqNum - readedHistorySeqNum;
            if (count < 0)
            {
                readedHistorySeqNum = count;
                return 0;
            }
            return count;
        }
    }

    /// <summary>
    /// Marks everything read by storing the last entry's SeqNum. It does nothing when there is no
    /// history.
    /// </summary>
    public static void ClearUnreadHistoryCount()
    {
        int historyCount = baseInfo.historyCount;
        if (historyCount <= 0)
        {
            return;
        }
        readedHistorySeqNum = baseInfo.GetHistory(historyCount - 1).SeqNum;
    }    
    public static float buyCarDiscount
    {
        get
        {
            return _buyCarDiscount;
        }
        set
        {
            _buyCarDiscount = value;
        }
    }
    /// <summary>
    /// Maps the client tool enum to the protocol enum one case at a time. Values not listed fall
    /// through to DoublePoint.
    /// </summary>
    public static Protocol.RaceVs3.Vs3ToolType GetRace3v3Type(Race3v3ToolsType type)
    {
        switch (type)
        {
            case Race3v3ToolsType.DoubleScore:
                return Protocol.RaceVs3.Vs3ToolType.DoublePoint;
            case Race3v3ToolsType.ECU:
                return Protocol.RaceVs3.Vs3ToolType.ECU;
            case Race3v3ToolsType.Fuel:
                return Protocol.RaceVs3.Vs3ToolType.Fuel;
            case Race3v3ToolsType.NitroCapacity:
                return Protocol.RaceVs3.Vs3ToolType.NitroCapacity;
            case Race3v3ToolsType.NitroCount:
                return Protocol.RaceVs3.Vs3ToolType.NitroCount;
            case Race3v3ToolsType.Shield:
                return Protocol.RaceVs3.Vs3ToolType.Sheild;
            case Race3v3ToolsType.Wheel:
                return Protocol.RaceVs3.Vs3ToolType.Wheel;
                
        }
        return Protocol.RaceVs3.Vs3ToolType.DoublePoint;
    }
}

/// <summary>
/// Wraps a join response. The constructor builds the player's own entry and one opponent wrapper
/// per server opponent, keeping the server order.
/// </summary>
public class Race3v3DataBaseInfoWrapper {
    Protocol.RaceVs3.RspVs3Join _raw;
    Race3v3DataMyInfoWrapper _myInfo;

    List<Race3v3DataOppInfoWrapper> _oppsInfo = new List<Race3v3DataOppInfoWrapper>();

    Race3v3DataToolShopWrapper _toolShop;

    int _selectedOppIndex;

    public Race3v3DataBaseInfoWrapper(Protocol.RaceVs3.RspVs3Join info)
    {
        _raw = info;

        // Identity fields come from the local UserProfile, while score and rank come from the
        // server response. Avatar id and VIP level are cast to byte to match the protocol fields.
        var playerInfo = new Protocol.RaceVs3.VsUserBean();
        playerInfo.UserID = UserProfile.userId;
        playerInfo.Name = UserProfile.displayName;
        playerInfo.AvatarID = (byte)UserProfile.avatarId;
        playerInfo.AvatarURL = UserProfile.avatarURL;
        playerInfo.Country = UserProfile.country;
        playerInfo.VipLevel = (byte)UserProfile.vipLevel;
        playerInfo.Score = _raw.MyScore;
        playerInfo.Rank = _raw.MyRank;
        _myInfo = new Race3v3DataMyInfoWrapper(playerInfo, _raw.NextScore, _raw.NextScoreAward, _raw.UserTools, _raw.CarList);

        _oppsInfo.Clear();
        for (int i = 0; i < _raw.OppUserList.Count; i++)
        {
            var oppInfo = new Race3v3DataOppInfoWrapper(_raw.OppUserList[i]);
            _oppsInfo.Add(oppInfo);
        }

        _toolShop = new Race3v3DataToolShopWrapper(_raw.ToolList);

    }

    public Race3v3DataMyInfoWrapper myInfo { get { return _myInfo; } }

    public int oppCount { get { return _oppsInfo.Count; } }
    /// <summary>
    /// Clamps the index instead of throwing. With 3 opponents, index 5 returns opponent 2 and index
    /// -1 returns opponent 0. With no opponents it returns null.
    /// </summary>
    public Race3v3DataOppInfoWrapper GetOpp(int index) 
    {
        if (oppCount <= 0)
        {
            return null;
        }
        if (index < 0)
        {
            index = 0;
        }
        else if (index > oppCount - 1)
        {
            index = oppCount - 1;
        }
        return _oppsInfo[index];
    }

    /// <summary>
    /// A missing history list counts as 0 entries, so GetHistory returns null for it.
    /// </summary>
    public int historyCount { get { return _raw.HistoryList == null ? 0 : _raw.HistoryList.Count; } }
    /// <summary>
    /// Clamps the index the same way GetOpp does, so callers asking for historyCount - 1 get the
    /// newest entry.
    /// </summary>
    public Protocol.RaceVs3.Vs3HistoryBean GetHistory(int index)
    {
        if (historyCount <= 0)
        {
            return null;
        }
        if (index < 0)
        {
            index = 0;
        }
        else if (index > historyCount - 1)
        {
            index = historyCount - 1;
        }
        return _raw.HistoryList[index];
    }

    /// <summary>
    /// Appends to the raw response list, so historyCount and unreadHistoryCount include the new
    /// entry. It does nothing when either the response or its list is null.
    /// </summary>
    public void AddHistory(Protocol.RaceVs3.Vs3HistoryBean history)
    {
        if(_raw == null) return;
        if(_raw.HistoryList == null) return;
        _raw.HistoryList.Add(history);
    }
    
    /// <summary>
    /// Returns the amount of the first award of the given type, or 0 when no award matches.
    /// </summary>
    public int GetRank1Award(AwardType awardType)
    {
        for (int i = 0; i < _raw.Rank1Award.Count; i++)
        {
            if (_raw.Rank1Award[i].Type == awardType)
            {
                return _raw.Rank1Award[i].Amount;
            }
        }
        return 0;
    }

    public Race3v3DataToolShopWrapper toolShop { get { return _toolShop; } }

    public int selectedOppIndex { get { return _selectedOppIndex; } set { _selectedOppIndex = value; } }

    /// <summary>
    /// Uses the clamped GetOpp, so an out-of-range selectedOppIndex still returns the nearest
    /// opponent.
    /// </summary>
    public Race3v3DataOppInfoWrapper selectedOpp 
    { 
        get 
        {
            var opp = GetOpp(selectedOppIndex);
            return opp; 
        } 
    } 
}

public class Race3v3DataCarReplayWrapper {
    List<Protocol.Race.CarReplayData> _replays = new List<Protocol.Race.CarReplayData>();

    public Race3v3DataCarReplayWrapper(List<Protocol.Race.CarReplayData> replays)
    {
        // Keeps the list it is given, replacing the empty list created by the initializer.
        _replays = replays;
    }

    public List<Protocol.Race.CarReplayData> replays { get{ return _replays; } }

    /// <summary>
    /// Builds a new list of CarProfile objects on every read, one per replay in the same order.
    /// </summary>
    public List<CarProfile> carProfiles
    {
        get
        {
            List<CarProfile> carProfiles = new List<CarProfile>();
            for (int i = 0; i < _replays.Count; i++)
            {
                CarProfile carProfile = new CarProfile(_replays[i], true);
                carProfiles.Add(carProfile);
            }
            return carProfiles;
        }
    }
}

/// <summary>
/// Read-only view over a VsUserBean, except score, whose setter writes through to the wrapped bean.
/// </summary>
public class Race3v3DataPlayerInfoWrapper {
    Protocol.RaceVs3.VsUserBean _raw;

    public Race3v3DataPlayerInfoWrapper(Protocol.RaceVs3.VsUserBean info)
    {
        _raw = info;
    }
         
    public int userID { get { return _raw.UserID; } }
    public string name { get { return _raw.Name; } }
    public int avatarID { get { return _raw.AvatarID; } }
    public string avatarURL { get { return _raw.AvatarURL; } }
    public string country{ get{ return _raw.Country; } }
    public int vipLevel { get { return _raw.VipLevel; } }
    public int score { get { return _raw.Score; } set { _raw.Score = value; } }
    public int rank { get { return _raw.Rank; } }
}
