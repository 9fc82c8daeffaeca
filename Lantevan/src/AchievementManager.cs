using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The player's achievements. The init data carries no achievement list and no screen asks for
/// one, so there is nothing to set up yet; the record shown in the profile is
/// UserProfile.achievement.
/// </summary>
public class AchievementManager
{
	public static void Setup(ResponseInit initData)
	{
	}
}
