using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceCareer;

/// <summary>
/// The taste race of each career tier: a stronger car to try out, its award, and when it can be
/// raced again.
/// </summary>
public class TasteRaceData
{
	public class TasteRaceTier
	{
		public LeagueAward award;
		public DateTime targetTime;
		public CarProfile Car;

		public TasteRaceTier(RspTasteRaceInit rsp)
		{
			award = rsp.Award;
			targetTime = DateTime.Now + TimeSpan.FromSeconds(rsp.SecondRemain);
			Car = CarProfile.FromNPCData(rsp.NpcCar);
		}
	}

	private static Dictionary<int, TasteRaceTier> _tiers = new Dictionary<int, TasteRaceTier>();

	public static void ReqFromServer(int tier, Action<TasteRaceTier> onDone)
	{
		DRNetwork.RequestTasteRaceInit(tier, (RspTasteRaceInit rsp) =>
		{
			TasteRaceTier data = rsp.NpcCar == null ? null : new TasteRaceTier(rsp);
			_tiers[tier] = data;
			if (onDone != null)
			{
				onDone(data);
			}
		});
	}

	public static TasteRaceTier GetTasteRaceTier(int tier)
	{
		TasteRaceTier data;
		return _tiers.TryGetValue(tier, out data) ? data : null;
	}

	/// <summary>
	/// Which opponent of the current tier opens the taste race.
	/// </summary>
	public static string GetUnlockString()
	{
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		int npc = tier == null ? 0 : tier.unlockTasteNPCIndex + 1;
		return string.Format(StringConfig.GetString("CareerTasteRaceUnlock"), npc);
	}
}
