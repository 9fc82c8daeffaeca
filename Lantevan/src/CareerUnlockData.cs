using System.Collections.Generic;

/// <summary>
/// What the career opens as the player beats its opponents. Progress is counted over all tiers
/// (tier × 5 + opponents beaten in the highest unlocked tier), the same numbering as
/// CareerLevelWrapper.globalNpcIndex.
/// </summary>
public class CareerUnlockData
{
	private const int GarageUpgradeProgress = 1;
	private const int MaterialProgress = 3;
	private const int BlackShopProgress = 5;

	// The progress at which each new-player hint starts.
	private static readonly Dictionary<TutorialTriggerStep, int> _tutorialProgress = new Dictionary<TutorialTriggerStep, int>()
	{
		{ TutorialTriggerStep.UpgradeCarFirst, 1 },
		{ TutorialTriggerStep.UpgradeCarSecond, 2 },
		{ TutorialTriggerStep.UpgradeCar, 3 },
		{ TutorialTriggerStep.AjustCar, 4 },
	};

	private static int progress
	{
		get
		{
			CareerTierWrapper tier = CareerData.maxUnlockTier;
			return tier == null ? 0 : tier.tier * 5 + tier.unlockNpcIndex;
		}
	}

	public static bool isGarageUpgradeOpen { get { return progress >= GarageUpgradeProgress; } }

	/// <summary>
	/// The career has paid out its first materials.
	/// </summary>
	public static bool hasGetMaterial { get { return progress >= MaterialProgress; } }

	public static bool isBlackShopOpen { get { return progress >= BlackShopProgress; } }

	public static bool isNewTutorialTriggered(TutorialTriggerStep step)
	{
		int start;
		return _tutorialProgress.TryGetValue(step, out start) && progress >= start;
	}

	/// <summary>
	/// The newest opponent of the current tier has just been beaten, so an unlock is fresh.
	/// </summary>
	public static bool isFirstUnlock
	{
		get { return CareerData.IsWinNewestNPC(UserProfile.currentTier); }
	}

	/// <summary>
	/// What beating the opponent at npcIndex of the current tier opens: the random or the taste
	/// race, or nothing, whichever race of that opponent the player is at.
	/// </summary>
	public static CareerNPCUnlockType GetUnlcokType(int npcIndex, int raceIndex)
	{
		CareerTierWrapper tier = CareerData.GetCareerInTier(UserProfile.currentTier);
		if (tier == null)
		{
			return CareerNPCUnlockType.None;
		}
		if (npcIndex == tier.unlockRandomNPCIndex)
		{
			return CareerNPCUnlockType.RandomRace;
		}
		if (npcIndex == tier.unlockTasteNPCIndex)
		{
			return CareerNPCUnlockType.TasteRace;
		}
		return CareerNPCUnlockType.None;
	}
}
