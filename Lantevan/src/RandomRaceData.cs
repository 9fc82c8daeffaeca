using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceCareer;

/// <summary>
/// The random race of each career tier: today's random opponent, its car and award, and the
/// attempts left. The server picks the opponent around the score of the tier's equipped car.
/// </summary>
public class RandomRaceData
{
	public class RandomRaceTier
	{
		public int remainCnt;
		public LeagueAward award;
		public RandomNPC Npc;
		public int age;
		public string npcDescription;
		public CarProfile Car;

		public RandomRaceTier(RspInitRandomRace rsp)
		{
			remainCnt = rsp.RemainCnt;
			award = rsp.Award;
			Npc = rsp.Npc;
			age = rsp.NpcAge;
			npcDescription = rsp.NpcDescription;
			Car = CarProfile.FromNPCData(rsp.NpcCar);
		}
	}

	private static Dictionary<int, RandomRaceTier> _tiers = new Dictionary<int, RandomRaceTier>();

	/// <summary>
	/// Asks for the tier's random race; onDone gets null when the tier has none.
	/// </summary>
	public static void ReqFromServer(int tier, Action<RandomRaceTier> onDone)
	{
		CarProfile car = GarageProfile.GetEquipedCar(tier);
		DRNetwork.RequestInitRandomRace(tier, car == null ? 0 : (int)car.score, (RspInitRandomRace rsp) =>
		{
			RandomRaceTier data = rsp.NpcCar == null ? null : new RandomRaceTier(rsp);
			_tiers[tier] = data;
			if (onDone != null)
			{
				onDone(data);
			}
		});
	}

	public static RandomRaceTier GetRandomRaceTier(int tier)
	{
		RandomRaceTier data;
		return _tiers.TryGetValue(tier, out data) ? data : null;
	}

	/// <summary>
	/// Which opponent of the current tier opens the random race.
	/// </summary>
	public static string GetUnlockString()
	{
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		int npc = tier == null ? 0 : tier.unlockRandomNPCIndex + 1;
		return string.Format(StringConfig.GetString("CareerRandomRaceUnlock"), npc);
	}
}
