/*
 * Tracks one tier's career progress: the NPC level wrappers from RspCareerInfo, the unlocked and
 * selected NPC indices, the refresh time and the random and taste race unlock indices. Built from
 * an init NPCEntry (progress only, no levels) or from the tier alone, then filled by Setup.
 * Progress arithmetic assumes five NPCs with four races each, 20 races in all.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using UnityEngine;

public class CareerTierWrapper
{
    private List<CareerLevelWrapper> _levels = new List<CareerLevelWrapper>();
    private int _unlockNpcIndex;//比赛场次
    private DateTime _targetRefreshTime;
    private bool _isPassed;
    private int _unlockRandomNPCIndex;
    private int _unlockTasteNPCIndex;
    private DateTime _tasteRaceTargetTime;
    private int _tier;

    private int _entryRaceIndex;
    private int _selectIndex;
    
    public CareerTierWrapper(int tier, NPCEntry entry)
    {
        _tier = tier;
        // The entry carries a global NPC index. For example, tier 2 with NpcIndex 12 gives local
        // index 2.
        _unlockNpcIndex = entry.NpcIndex - 5 * tier;
        // A completed tier is marked fully passed: NPC index 5 and race index 4.
        if (entry.CompleteAll)
        {
            _entryRaceIndex = 4;
            _unlockNpcIndex = 5;
            _isPassed = true;
        }
        else
        {
            _entryRaceIndex = entry.RaceIndex;
        }
    }

    public CareerTierWrapper(int tier)
    {
        _tier = tier;
    }

    public int tier { get { return _tier; } }

    public float progress
    {
        get
        {
            // For example, unlockNpcIndex 2 and unlockRaceIndex 1 give (8+1)/20 = 0.45.
            if (_unlockNpcIndex >= 5)
            {
                return 1f;
            }
            if (_unlockNpcIndex < 0)
            {
                return 0f;
            }
            else
            {
                return (_unlockNpcIndex * 4 + unlockRaceIndex) / 20f;
            }
        }
    }

    public bool isUnlocked
    {
        get
        {
            // A tier also counts as unlocked if the player owns a car in it.
            return unlockNpcIndex >= 0 || GarageProfile.HasCarInTier(_tier);
        }
    }

    public bool hasNpcs
    {
        get
        {
            return _levels.Count > 0;
        }
    }

    public void Setup(RspCareerInfo rsp)
    {
        _levels.Clear();
        for (int i = 0; i < rsp.NpcList.Count; i++)
        {
            Lantevan.Jallabex.Protocol.RaceCareer.CareerLevel level = rsp.NpcList[i];
            CareerLevelWrapper wrapper = new CareerLevelWrapper(_tier, i, level);
            _levels.Add(wrapper);
        }

        // Assigned through the setter, which clamps to 0..levelCount and marks the tier passed
        // once past the last level. For example, 5 levels and UnLockIndex 5 stay 5 and set
        // _isPassed.
        unlockNpcIndex = (sbyte)rsp.UnLockIndex;
        // A fully unlocked tier selects its last level. For example, unlock 5 with 5 levels
        // selects 4.
        selectIndex = unlockNpcIndex < levelCount ? unlockNpcIndex : levelCount - 1;

        // The refresh time is computed from the local clock.
        _targetRefreshTime = DateTime.Now + TimeSpan.FromSeconds(rsp.RemainRefreshSeconds);
        // Modulo 5 turns a global NPC index into a tier-local one. For example, 12 becomes 2.
        _unlockRandomNPCIndex = rsp.UnlockRandomNpcIndex % 5;
        _unlockTasteNPCIndex = rsp.UnlockTasteNpcIndex % 5;
        // Right after beating the last race of an NPC, the previous NPC stays selected so its
        // end-race chat plays.
        if (CareerData.IsWinNewestNPC(tier) && unlockNpcIndex > 0 && unlockRaceIndex == 0)
        {
            selectIndex -= 1;
        }
    }
    
    public int unlockTasteNPCIndex { get { return _unlockTasteNPCIndex; } }
    public int unlockRandomNPCIndex { get { return _unlockRandomNPCIndex; } }

    
    public bool isRandomNPCUnlocked
    {
        get {
			// New users in tier 0 get random races only after passing the tier. For everyone else
			// they open once the unlocked NPC index passes the random index.
			if (TutorialData.isNewUser && tier == 0) 
				return isPassed; 
			else
        		return unlockRandomNPCIndex < unlockNpcIndex; 
		}
    }

    public bool isRandomNPCAppear
    {
        get {

			if (TutorialData.isNewUser && tier == 0) 
				return isPassed; 
			else
            	return unlockRandomNPCIndex < unlockNpcIndex; 
		}//是否可以看得到
    }

    //是否挑战前一关之后，后一关才出现
    public bool isTasteNPCUnlocked 
    {//是否开放
        get
        {
			if (TutorialData.isNewUser && tier == 0) 
				return isPassed; 
			else
        		return unlockTasteNPCIndex < unlockNpcIndex; 
		}
    }

    public bool isTasteNPCAppear
    {
        get
        {

			if (TutorialData.isNewUser && tier == 0) 
				return isPassed; 
			else
        		return unlockTasteNPCIndex < unlockNpcIndex + 1;
		}//制霸出现
    }

    public void UpdateRaceDetail(int index, CareerRaceDetail detail)
    {
        GetLevel(index).UpdateRaceDetail(detail);
    }

    public DateTime targetRefreshTime { get { return _targetRefreshTime; } }

    public int selectIndex
    {
        get
        {
            return _selectIndex;
        }
        set
        {
            // Capped at levelCount-1 but not clamped from below. With no levels the cap is -1.
            if (value > levelCount - 1)
            {
                value = levelCount - 1;
            }
            _selectIndex = value;
        }
    }

    public bool isPassed
    {
        get
        {
            return _isPassed;
        }
    }

    //解锁第几个比赛
    public int unlockNpcIndex
    {
        get
        {
            return _unlockNpcIndex;
        }
        set
        {
            // Negative values become 0.
            if (value < 0)
            {
                value = 0;
            }
            else if (value > levelCount - 1)
            {
                if (levelCount != 0)
                {
                    _isPassed = true;
                }
                value = levelCount;
            }

            _unlockNpcIndex = value;
        }
    }

    //解锁当前比赛里的多少场比赛
    public int unlockRaceIndex
    {
        get 
        {
            // Before Setup loads levels, the race index from the init entry is used. At
            // unlockNpcIndex 5 or more, the fifth level's race level is read.
            if (_levels.Count == 0)
            {
                return _entryRaceIndex;
            }

            if (unlockNpcIndex >= 5)
            {
                return _levels[4].raceLevel;
            }

            return _levels[unlockNpcIndex].raceLevel;
        }
    }

    public bool isSelectNewest
    {
        get
        {
            return selectIndex == unlockNpcIndex;
        }
    }

    public CareerLevelWrapper selectedLevel
    {
        get
        {
            return GetLevel(selectIndex);
        }
    }

    public CareerLevelWrapper currentLevel
    {
        get
        {
            return GetLevel(unlockNpcIndex);
        }
    }

    public int levelCount{
        get{
            return _levels.Count;
        }
    }

    public CareerLevelWrapper GetLevel(int index)
    {
        // Out-of-range indices are clamped to the first or last level. An empty level list still
        // throws from the List indexer.
        if (index < 0)
        {
            index = 0;
        }
        else if (index > levelCount-1)
        {
            index = levelCount - 1;
        }

        return _levels[index];
    }   
    
}
