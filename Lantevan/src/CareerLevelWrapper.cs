/*
 * Wraps one protocol CareerLevel, the NPC slot at a given index within a tier. It exposes the
 * race's AI settings, rewards, remaining count and chat text. The NPC car's CarProfile is built on
 * first request and cached until UpdateRaceDetail replaces the race.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using UnityEngine;

public class CareerLevelWrapper
{
    private CarProfile _car;
    private int _index;
    private int _tier;
    private Lantevan.Jallabex.Protocol.RaceCareer.CareerLevel _rawLevel;

    public CareerLevelWrapper(int tier, int index, Lantevan.Jallabex.Protocol.RaceCareer.CareerLevel level)
    {
        _tier = tier;
        _index = index;
        _rawLevel = level;
    }

    public void UpdateRaceDetail(CareerRaceDetail detail)
    {
        if (detail == null)
        {
            return;
        }

        _rawLevel.Race = detail;
        // Clearing the cached car makes carProfile rebuild from the new race detail on next
        // access.
        _car = null;
    }

    //DNA引导基础等级
    public int aiBootLevel { get { return _rawLevel.Race.StartLv; } }
    //最低平均档
    public int aiMinShiftLevel { get { return _rawLevel.Race.MinShiftLv; } }
    //最高平均档
    public int aiMaxShiftLevel { get { return _rawLevel.Race.MaxShiftLv; } }

    /// <summary>
    /// The setter caps values above 3 at 3 and stores the result as a byte.
    /// </summary>
    public int raceLevel
    {
        get { return _rawLevel.Race.RaceLevel; }
        set
        {
            if (value >= 3)
            {
                value = 3;
            }
            _rawLevel.Race.RaceLevel = (byte)value;
        }
    }

    public int index { get { return _index; } }

    /// <summary>
    /// Assumes five NPCs per tier. For example, tier 2 and index 3 give 13.
    /// </summary>
    public int globalNpcIndex { get { return _tier * 5 + _index; } }

    public int tier { get { return _tier; } }

    public Lantevan.Jallabex.Protocol.RaceCareer.CareerNPC NPC
    {
        get
        {
            return _rawLevel.Npc;
        }
    }

    //对比赛双方赋值给carProfile一个参数
    public static CarProfile GenerateProfileFromRace(CareerRaceDetail race)
    {
        if (race == null)
        {
            return null;
        }
        
        NPCCar car = race.NpcCar;
        CarProfile carProfile = CarProfile.FromNPCData(car);
        return carProfile;
    }

    //胜利经验
    public int bonusExp { get { return _rawLevel.Race.BonusExp; } }
    //失败经验
    public int failedExp { get { return _rawLevel.Race.FailedExp; } }

    /// <summary>
    /// Gold is used whenever it is above zero. Otherwise dollars are used, even when that is also
    /// zero. awardValue follows the same rule.
    /// </summary>
    public AwardType awardType
    {
        get
        {
            if (bonusGold > 0)
            {
                return AwardType.Gold;
            }
            else
            {
                return AwardType.Dollor;
            }
        }

    }
    public int awardValue
    {
        get
        {
            if (bonusGold > 0)
            {
                return bonusGold;
            }
            else
            {
                return bonusDollor;
            }
        }
    }



    private int bonusDollor
    {
        get
        {
            // A missing race reads as zero.
            if (_rawLevel.Race == null)
            {
                return 0;
            }
            else
            {
                return _rawLevel.Race.BonusDollor;
            }
        }
    }

    private int bonusGold
    {
        get
        {
            if (_rawLevel.Race == null)
            {
                return 0;
            }
            return _rawLevel.Race.BonusGold;
        }
    }

    /// <summary>
    /// Built on first access. While Race is null the result is null, and it is rebuilt on each
    /// access.
    /// </summary>
    public CarProfile carProfile
    {
        get
        {
            if (_car == null)
            {
                _car = GenerateProfileFromRace(_rawLevel.Race);
            }
            return _car;
        }
    }

    public string talkMessage
    {
        get
        {
            if (_rawLevel.Race == null)
            {
                return string.Empty;
            }
            return _rawLevel.Race.TalkMessage;
        }
    }

    public int remainCount
    {
        get
        {
            return _rawLevel.RemainCnt;
        }
        set
        {
            // Negative counts are stored as 0.
            if (value < 0)
            {
                value = 0;
            }
            _rawLevel.RemainCnt = value;
        }
    }
}
