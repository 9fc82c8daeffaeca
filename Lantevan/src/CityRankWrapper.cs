/*
 * Wraps one rank board response. The constructor sorts the award keys ascending, turns the seconds
 * until expiry into a local end time, sorts TopRank with CityRankData.UserComparation and
 * renumbers it from 1. The remaining members read straight from the response.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
public class CityRankWrapper
{
    private TierSortDetail _raw;
    private DateTime _targetEndTime;
    private UserRankBean _mineRank;

    private List<int> _awardRange = new List<int>();

    public CityRankWrapper(TierSortDetail rsp)
    {
        _raw = rsp;

        _awardRange.AddRange(rsp.UserAwardMap.Keys);
        // The keys come out ascending. For example, keys 10, 1 and 3 give 1, 3, 10.
        _awardRange.Sort((x, y) => x - y);

        // Counted from the local clock when the wrapper is built, so ExpireTime 3600 ends one hour
        // after the response is wrapped.
        _targetEndTime = DateTime.Now + TimeSpan.FromSeconds(rsp.ExpireTime);

        // Sorts the response's own list in place and overwrites each Rank with its position, so
        // topRank and the raw response show the same order.
        rsp.TopRank.Sort(CityRankData.UserComparation);
        for (int i = 0; i < rsp.TopRank.Count; i++)
        {
            rsp.TopRank[i].Rank = i + 1;
        }
         _mineRank = _raw.SelfRankBean;
        
    }

    public List<UserRankBean> topRank
    {
        get
        {
            return _raw.TopRank;
        }
    }

    public UserRankBean mineRank
    {
        get
        {
            return _mineRank;
        }
    }

    public UserSortAward mineAward
    {
        get
        {
            return _raw.PubAward;
            
        }
    }

    public DateTime targetEndTime
    {
        get
        {
            return _targetEndTime;
        }
    }

    public List<int> awardRange
    {
        get
        {
            return _awardRange;

        }
    }

    public Dictionary<int, List<LeagueAward>> awardMap
    {
        get
        {
            return _raw.UserAwardMap;
        }
    }


    public List<LeagueAward> GetAwardListByKey(int key)
    {
        // The dictionary indexer throws KeyNotFoundException for a key that is not in awardRange.
        return _raw.UserAwardMap[key];
    }

    public int awardCapacity
    {
        get
        {
            return _raw.AwardCapacity;
        }
    }

    public bool isOver
    {
        get
        {
            // The board counts as over once the response carries a published award.
            return _raw.PubAward != null;
        }

    }

    public int myRank
    {
        get
        {
            // Gives 0 when the response has no entry for the player.
            if (mineRank == null)
                return 0;

            return mineRank.Rank;
        }
    }

    public int topRankCount
    {
        get
        {
            return _raw.TopRank.Count;
        }
    }
    
}
