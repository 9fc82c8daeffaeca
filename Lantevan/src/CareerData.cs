/*
 * Holds career progress in static state, keyed by tier index, and shares it with the career UI.
 * Setup builds one tier wrapper per NpcProgress entry from the init response. ReqInfos then
 * fetches each tier's NPC list and fuel costs on demand and caches them, and Reset clears the
 * cache on relogon. Also holds the one-shot load config, the current selectType and per-tier flags
 * kept in UserPref.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;

public class CareerData
{
    /// <summary>
    /// The key is the tier index. Setup fills keys 0 to Count-1, and ReqInfos may add the requested
    /// tier.
    /// </summary>
    private static Dictionary<int, CareerTierWrapper> _levels = new Dictionary<int, CareerTierWrapper>();

	private static CareerLoadConfig _loadConfig;

	public static Action eventOnGetCareerInfoDone;

	private static int _careerOilCost = 0;
	private static int _randomOilCost = 0;
	private static int _tasteOilCost = 0;

    public static bool isLastCareerRaceWin = true;
    
    private static string FIRST_RACE = "Career_FirstRacing";
    private static string NEED_SPEAK = "Career_NeedSpeak";

    /// <summary>
    /// Runs on first use of the type, so any relogon after that clears the cached tiers.
    /// </summary>
    static CareerData()
    {
        LogonController.onRelogon+=Reset;
    }

    public static void Reset()
    {
        _levels.Clear();
        // Only the tier cache and the load config are cleared. Oil costs, selectType and
        // isLastCareerRaceWin keep their values.
        _loadConfig = null;
    }
    
    public static void Setup(Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit init)
    {
        // Earlier wrappers are discarded along with their NPC lists, so each tier's levels must be
        // fetched again through ReqInfos.
        _levels.Clear();
        List<NPCEntry> list = init.NpcProgress;
        for (int i = 0; i < list.Count; i++)
        {
            NPCEntry entry = list[i];
            CareerTierWrapper tier = new CareerTierWrapper(i, list[i]);
            _levels.Add(i, tier);
        }
    }

    //每次进入career界面，向服务器请求
    public static void ReqInfos(Action onDone)
    {
        // On a cache hit, onDone runs synchronously. Otherwise it runs inside the network
        // callback.
        if (HasNpcInfos(UserProfile.currentTier))
        {
            onDone();
        }
        else
        {
            // The tier is captured so the response is stored under the tier that was requested,
            // even if currentTier changes before the reply.
            var reqTier = UserProfile.currentTier;
            DRNetwork.RequestCareerInfo(reqTier, (RspCareerInfo rsp) =>
            {
                // A tier missing from the init data gets a wrapper built from the tier-only
                // constructor.
                if (!_levels.ContainsKey(reqTier)) _levels.Add(reqTier, new CareerTierWrapper(reqTier));

                _levels[reqTier].Setup(rsp);

				// 油耗
				_careerOilCost = rsp.CareerOil;
				randomOilCost = rsp.RandomOil;
				tasteOilCost = rsp.TasteOil;
				
                // onDone runs before eventOnGetCareerInfoDone. The event fires only after a
                // network fetch, not on the cached path.
                onDone();

				if (eventOnGetCareerInfoDone != null)
					eventOnGetCareerInfoDone();
            });
        }
    }

	public static int careerOilCost
	{
		get{return _careerOilCost;}
	}
	
	public static int randomOilCost
	{
		get{return _randomOilCost;}
		set{_randomOilCost = value;}
	}
	public static int tasteOilCost
	{
		get{return _tasteOilCost;}
		set{_tasteOilCost = value;}
	}

	public static void SetLoadConfig(CareerLoadConfig config)
	{
		_loadConfig = config;
	}

	public static CareerLoadConfig loadConfig
	{
		get
		{
			return _loadConfig;
		}
	}

	//是否请求到当前tier的TiersInfo时的response.Teams
    public static bool HasNpcInfos(int tier)
    {
        if (!_levels.ContainsKey(tier))
        {
            return false;
        }
        if (!_levels[tier].hasNpcs)
        {
            return false;
        }

        return true;
    }

    public static CareerTierWrapper GetCareerInTier(int tier)
    {
        if (!_levels.ContainsKey(tier))
        {
            return null;
        }

        return _levels[tier];
    }

    /// <summary>
    /// Scans keys from Count-1 down to 0 and returns the highest unlocked tier, or null if none is
    /// unlocked.
    /// </summary>
    public static CareerTierWrapper maxUnlockTier
    {
        get
        {
            int tier = _levels.Count-1;
            for (; tier >= 0; tier--)
            {
                if (_levels[tier].isUnlocked)
                {
                    return _levels[tier];
                }
            }
            return null;
        }
    }

	public static bool hasPassedT1
	{
		get{
			return GetCareerInTier(0).isPassed;
		}
	}


	public static bool hasWarning
	{
		get{
			int curTier = UserProfile.currentTier;
			// Warns only when the current tier is loaded, an NPC race is selected and the
			// selection is at or below the unlocked NPC. It is then true if there is no equipped
			// car or if CalculateHardLevel returns 2 or more.
			if (HasNpcInfos(curTier) && selectType == CareerRaceType.CareerNPC
				&& GetCareerInTier(curTier).selectIndex <= GetCareerInTier(curTier).unlockNpcIndex)
			{
				float honor = GetCareerInTier(curTier).selectedLevel.carProfile.score;
				if (UserProfile.equipedCar == null)
                    return true;
				else if(CareerUtil.CalculateHardLevel(curTier, UserProfile.equipedCar.score,honor)>=2)
					return true;
			}
			return false;
		}
	}

    /// <summary>
    /// Stored under NEED_SPEAK plus the tier number, defaulting to 1, so a tier that was never set
    /// reads as true.
    /// </summary>
    public static bool needSpeak
    {
        get { return (UserPref.GetInt(NEED_SPEAK + UserProfile.currentTier.ToString(), 1) == 1) ? true : false; }
        set { UserPref.SetInt(NEED_SPEAK + UserProfile.currentTier.ToString(), (value ? 1 : 0)); }
    }

    /// <summary>
    /// Reads FIRST_RACE plus currentTier, defaulting to 0, so it is false until SetBeatNewestNPC
    /// stores 1.
    /// </summary>
    public static bool IsWinNewestNPC(int tier)
    {
        return (UserPref.GetInt(FIRST_RACE + UserProfile.currentTier, 0) == 1) ? true : false;
    }


    public static void SetBeatNewestNPC(int t, bool isFirst)
    {
        if (isFirst)
            UserPref.SetInt(FIRST_RACE + t, 1);//解锁下一个NPC
        else
            UserPref.SetInt(FIRST_RACE + t, 0);
    }
    
    
    /// <summary>
    /// CareerControl reads this to restore the selection and to choose which info panel to show.
    /// </summary>
    public static CareerRaceType selectType = CareerRaceType.CareerNPC;
}
