/*
 * Holds the local player's 3v3 state: a player-info wrapper, the next score threshold and its
 * award, the car list with lazily built profiles, and active tools with local expiry times. Tools
 * live in two dictionaries keyed by the same tool type, one for the tool and one for its expiry,
 * and AddTool and RemoveTool always update both. IsToolInUse checks the expiry against the clock
 * and removes expired tools as a side effect. ResetCarList reorders the cars and sets a dirty
 * flag, and the carProfiles getter clears that flag when it rebuilds its cache.
 */
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using System;

/// <summary>
/// RaceVas 通用信息包装
/// </summary>
public class Race3v3DataMyInfoWrapper
{
    #region getter, setter

    /// <summary>
    /// The setter only swaps the list; the profile cache is rebuilt only when it is empty or the
    /// dirty flag is set.
    /// </summary>
    public List<CarInfo> carList
    {
        get { return _carList; }
        set { _carList = value; }
    }

    /// <summary>
    /// Builds a new list in carIdOrder's order by matching Uuid, e.g. ids [b, a] over cars [a, b,
    /// c] gives [b, a]. Cars whose id is absent are dropped, ids with no car are skipped, and a
    /// repeated id adds the car again.
    /// </summary>
    public void ResetCarList(List<String> carIdOrder)
    {
        // Set first so the next carProfiles read rebuilds from the reordered list.
        _isCarListDirty = true;
        List<CarInfo> temp = new List<CarInfo>();
        for (int i = 0; i < carIdOrder.Count; i++)
        {
            for (int j = 0; j < carList.Count; j++)
            {
                if (carList[j].Uuid == carIdOrder[i])
                {
                    temp.Add(carList[j]);
                }
            }
        }
        carList = temp;
    }

    public List<CarProfile> carProfiles
    {
        get
        {
            // An empty car list leaves the cache empty, so it is rebuilt (to empty) on every read.
            if (_carProfiles.Count <= 0 || _isCarListDirty)
            {
                _carProfiles.Clear();
                for (int i = 0; i < carList.Count; ++i)
                {
                    var carInfo = carList[i];
                    CarProfile profile;
                    // Owned types reuse the garage's profile; others get a new profile built from
                    // the CarInfo.
                    if (GarageProfile.IsOwned(carInfo.Type))
                    {
                        profile = GarageProfile.FindCar(carInfo.Type);
                    }
                    else
                    {
                        profile = new CarProfile(carInfo, true);
                    }
                    _carProfiles.Add(profile);
                }
                _isCarListDirty = false;
            }
            return _carProfiles;
        }
    }

    public Race3v3DataPlayerInfoWrapper playerInfo
    {
        get { return _playerInfo; }
    }

    public int nextScore
    {
        get { return _nextScore; }
    }

    /// <summary>
    /// Picks the first positive currency in the order IllegalCoin, Gold, Dollor. For example,
    /// IllegalCoin 0, Gold 50 and Dollor 200 give Gold. With none positive it falls back to Gold,
    /// so nextAwardValue then reports Gold's non-positive amount.
    /// </summary>
    public AwardType nextScoreAwardType
    {
        get
        {
            if (_nextScoreAward.IllegalCoin > 0)
            {
                return AwardType.IllegalCoin;
            }
            if (_nextScoreAward.Gold > 0)
            {
                return AwardType.Gold;
            }
            if (_nextScoreAward.Dollor > 0)
            {
                return AwardType.Dollor;
            }
            return AwardType.Gold;
        }
    }

    public int nextAwardValue
    {
        get
        {
            switch (nextScoreAwardType)
            {
                case AwardType.IllegalCoin:
                    return _nextScoreAward.IllegalCoin;
                case AwardType.Gold:
                    return _nextScoreAward.Gold;
                case AwardType.Dollor:
                    return _nextScoreAward.Dollor;
                default:
                    return 0;
            }
        }
    }

    public bool IsToolInUse(Vs3ToolType toolType)
    {
        if (_toolBox.ContainsKey(toolType))
        {
            // A positive time left means active. AddTool always stores an expiry with the tool, so
            // the lookup finds one here.
            if (GetToolTargetTime(toolType) - DateTime.Now > TimeSpan.Zero)
            {
                return true;
            }
            // Expired tools are dropped, so later calls fail at the first check.
            RemoveTool(toolType);
            return false;
        }
        return false;
    }

    /// <summary>
    /// Replaces any tool of this type and restarts its countdown from the current clock, so
    /// RemainSeconds counts from when the tool is added.
    /// </summary>
    public void AddTool(Vs3ToolType toolType, UserTool userTool)
    {
        //add tool info
        if (_toolBox.ContainsKey(toolType))
        {
            _toolBox[toolType] = userTool;
        }
        else
        {
            _toolBox.Add(toolType, userTool);
        }

        //add target time
        AddToolTargetTime(toolType, userTool.RemainSeconds);
    }

    public void RemoveTool(Vs3ToolType toolType)
    {
        //remove tool info
        if (_toolBox.ContainsKey(toolType))
        {
            _toolBox.Remove(toolType);
        }

        //remove target time
        RemoveToolTargetTime(toolType);
    }

    #endregion

    #region private

    private Race3v3DataPlayerInfoWrapper _playerInfo;
    private int _nextScore;
    private Award _nextScoreAward = new Award();

    private Dictionary<Vs3ToolType, UserTool> _toolBox
        = new Dictionary<Vs3ToolType, UserTool>();

    private Dictionary<Vs3ToolType, DateTime> _toolTargetTime
        = new Dictionary<Vs3ToolType, DateTime>();

    private bool _isCarListDirty = false;
    private List<CarInfo> _carList = new List<CarInfo>();

    private List<CarProfile> _carProfiles = new List<CarProfile>();

    /// <summary>
    /// A null award becomes an empty Award, so nextScoreAwardType never reads through null.
    /// </summary>
    public Race3v3DataMyInfoWrapper(
        VsUserBean info, int nextScore, Award nextScoreAward, Dictionary<Vs3ToolType, UserTool> userTools, List<CarInfo> cList)
    {
        _playerInfo = new Race3v3DataPlayerInfoWrapper(info);
        _nextScore = nextScore;
        if (nextScoreAward != null)
        {
            _nextScoreAward = nextScoreAward;
        }
        else
        {
            _nextScoreAward = new Award();
        }

        if (userTools != null)
        {
            foreach (Vs3ToolType vs3ToolType in userTools.Keys)
            {
                AddTool(vs3ToolType, userTools[vs3ToolType]);
            }
        }
        else
        {
            _toolBox.Clear();
            _toolTargetTime.Clear();
        }

        // Stores the caller's list reference; later changes to that list show through carList.
        _carList = cList;
    }

    /// <summary>
    /// Unknown types return Now, so subtracting Now gives about zero, meaning no time left.
    /// </summary>
    public DateTime GetToolTargetTime(Vs3ToolType toolType)
    {
        if (_toolTargetTime.ContainsKey(toolType))
        {
            return _toolTargetTime[toolType];
        }
        return System.DateTime.Now;
    }

    private void AddToolTargetTime(Vs3ToolType toolType, int remainSeconds)
    {
        // The expiry is fixed at call time. Zero or negative seconds make the tool count as
        // expired at the next IsToolInUse.
        DateTime temp = System.DateTime.Now.AddSeconds(remainSeconds);
        if (_toolTargetTime.ContainsKey(toolType))
        {
            _toolTargetTime[toolType] = temp;
        }
        else
        {
            _toolTargetTime.Add(toolType, temp);
        }
    }

    private void RemoveToolTargetTime(Vs3ToolType toolType)
    {
        if (_toolTargetTime.ContainsKey(toolType))
        {
            _toolTargetTime.Remove(toolType);
        }
    }

    #endregion
}
