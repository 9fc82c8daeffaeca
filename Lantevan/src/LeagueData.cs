using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The leagues (rank and elimination races) of every tier, from the racing-info request; the
/// 3v3 league of the same answer goes to Race3v3Data.
/// </summary>
public class LeagueData
{
	private static readonly LeagueData _instance = new LeagueData();

	private Dictionary<int, RacingTierWrapper> _tiers = new Dictionary<int, RacingTierWrapper>();

	public static LeagueData Instance
	{
		get { return _instance; }
	}

	public void ReqFromServer(Action onDone)
	{
		DRNetwork.RequestRacingInfo((RspRacingInfo rsp) =>
		{
			_tiers.Clear();
			if (rsp.RacingTierMap != null)
			{
				foreach (KeyValuePair<byte, RacingTier> pair in rsp.RacingTierMap)
				{
					_tiers[pair.Key] = new RacingTierWrapper(pair.Key, pair.Value);
				}
			}
			Race3v3Data.UpdateRacingInfo(rsp.Vs3Info);
			if (onDone != null)
			{
				onDone();
			}
		});
	}

	public RacingTierWrapper GetTierWrapper(int tier)
	{
		RacingTierWrapper wrapper;
		if (!_tiers.TryGetValue(tier, out wrapper))
		{
			wrapper = new RacingTierWrapper(tier, new RacingTier());
			_tiers[tier] = wrapper;
		}
		return wrapper;
	}

	public RacingInfoWarper GetRacingInfoWrapper(int tier, int raceInfoID)
	{
		return GetTierWrapper(tier).GetLeagueInfo(raceInfoID);
	}

	public RacingInfoWarper SearchLeague(string raceUUID)
	{
		return Find(league => league.raceUUID == raceUUID);
	}

	/// <summary>
	/// The tier's first league of the race type, or null.
	/// </summary>
	public RacingInfoWarper SearchLeague(int tier, RacingType type)
	{
		RacingTierWrapper wrapper;
		if (!_tiers.TryGetValue(tier, out wrapper))
		{
			return null;
		}
		foreach (int key in wrapper.Keys)
		{
			RacingInfoWarper league = wrapper.GetLeagueInfo(key);
			if (league.raceType == type)
			{
				return league;
			}
		}
		return null;
	}

	/// <summary>
	/// Some unlocked rank race pays mainly in this award type.
	/// </summary>
	public bool CheckRankRaceUnlockdByAwardType(AwardType type)
	{
		return Find(league => league.raceType == RacingType.RankRace && league.mainAwardType == type && league.isUnlocked) != null;
	}

	public bool isEliminationUnlocked
	{
		get { return Find(league => league.raceType == RacingType.Elimination && league.isUnlocked) != null; }
	}

	private RacingInfoWarper Find(Func<RacingInfoWarper, bool> match)
	{
		foreach (RacingTierWrapper wrapper in _tiers.Values)
		{
			foreach (int key in wrapper.Keys)
			{
				RacingInfoWarper league = wrapper.GetLeagueInfo(key);
				if (match(league))
				{
					return league;
				}
			}
		}
		return null;
	}
}
