using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The world map's random race: the random race of the player's current city, with its opponent,
/// its data and the opponent's car.
/// </summary>
public static class RandomRaceController
{
	/// <summary>
	/// The opponent, null while the city has no random race loaded.
	/// </summary>
	public static IMUser enemy
	{
		get
		{
			RandomRaceData.RandomRaceTier tier = raceLeague;
			if (tier == null || tier.Npc == null)
			{
				return null;
			}
			IMUser user = new IMUser();
			user.avatarId = (byte)tier.Npc.NPCAvatarID;
			user.nickname = tier.Npc.NPCName;
			return user;
		}
	}

	public static RandomRaceData.RandomRaceTier raceLeague
	{
		get { return RandomRaceData.GetRandomRaceTier(UserProfile.currentTier); }
	}

	public static void ToRace()
	{
		RandomRaceUtil.ToRace(UserProfile.currentTier);
	}
}
