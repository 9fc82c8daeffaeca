/*
 * Wraps a rank response for display. The constructor sorts the award-map keys ascending into
 * awardRange. It turns the server's relative ExpireTime and BuyCarExpireTime seconds into local
 * end times. It then reorders TopRank with UserComparation and renumbers it 1..n, which changes
 * the response's own list. Most getters read straight through to the raw detail.
 */
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using System;

public class Race3v3DataRankInfoWrapper
{
    #region getter, setter

    public List<UserRankBean> topRank
    {
        get { return _raw.TopRank; }
    }

    public UserRankBean mineRank
    {
        get { return _mineRank; }
    }

    public UserSortAward mineAward
    {
        get { return _raw.PubAward; }
    }

    public DateTime targetEndTime
    {
        get { return _targetEndTime; }
    }

    public DateTime targetBuyCarEndTime
    {
        get { return _targetBuyCarEndTime; }
    }

    public List<int> awardRange
    {
        get { return _awardRange; }
    }

    public Dictionary<int, List<LeagueAward>> awardMap
    {
        get { return _raw.UserAwardMap; }
    }

    public List<LeagueAward> GetAwardListByKey(int key)
    {
        // The Dictionary indexer throws KeyNotFoundException for a key not in the map.
        return _raw.UserAwardMap[key];
    }

    public int awardCapacity
    {
        get { return _raw.AwardCapacity; }
    }

    /// <summary>
    /// The round counts as over once a personal award is present.
    /// </summary>
    public bool isOver
    {
        get { return _raw.PubAward != null; }
    }

    public int myRank
    {
        get
        {
            // No self entry reports rank 0.
            if (mineRank == null)
            {
                return 0;
            }
            return mineRank.Rank;
        }
    }

    public int topRankCount
    {
        get { return _raw.TopRank.Count; }
    }

    #endregion

    #region private

    private TierSortDetail _raw;
    private List<int> _awardRange = new List<int>();

    private DateTime _targetEndTime;
    private DateTime _targetBuyCarEndTime;

    private UserRankBean _mineRank;

    #endregion

    /// <summary>
    /// Sorts higher points first and breaks ties by the previous Rank, ascending. For example, (100
    /// pts, rank 3), (100, rank 1), (80, rank 2) sorts to rank 1, rank 3, then the 80-point entry.
    /// </summary>
    static public int UserComparation(UserRankBean x, UserRankBean y)
    {
        var result = -x.Point.CompareTo(y.Point);
        if (result == 0)
        {
            result = x.Rank.CompareTo(y.Rank);
        }
        return result;
    }

    public Race3v3DataRankInfoWrapper(RspGetUserVs3Rank rsp)
    {
        _raw = rsp.Detail;
        _awardRange.AddRange(_raw.UserAwardMap.Keys);
        _awardRange.Sort((x, y) => (x - y));
        _targetEndTime = DateTime.Now + TimeSpan.FromSeconds(_raw.ExpireTime);
        _targetBuyCarEndTime = DateTime.Now + TimeSpan.FromSeconds(rsp.BuyCarExpireTime);

        // Renumbering after the sort replaces the server's Rank values with positions.
        _raw.TopRank.Sort(UserComparation);
        for (int i = 0; i < _raw.TopRank.Count; i++)
        {
            _raw.TopRank[i].Rank = i + 1;
        }

        //自己的排名
        _mineRank = _raw.SelfRankBean;
    }
}
