/// <summary>
/// When the world map's events open: the challenge events from a player level, the random event
/// from a VIP level. Each flag is true when the event is open.
/// </summary>
public class WorldEventUnlockCondition
{
	/// <summary>
	/// Player level that opens the world and friend challenges.
	/// </summary>
	public const int level = 5;

	/// <summary>
	/// VIP level that opens the random event.
	/// </summary>
	public const int randomEventLevel = 0;

	public static bool locked { get { return UserProfile.level >= level; } }
	public static bool lockedFriend { get { return UserProfile.level >= level; } }
	public static bool lockedFriendDefense { get { return UserProfile.level >= level; } }
	public static bool isFriendChallengeUnlock { get { return UserProfile.level >= level; } }

	public static bool randomEventClicked { get { return UserProfile.vipLevel >= randomEventLevel; } }
	public static bool isRandomRaceVisible { get { return UserProfile.vipLevel >= randomEventLevel; } }
}
