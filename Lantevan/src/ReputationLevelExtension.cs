using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// A reputation level counted over all tiers: five levels a tier, so 0-29.
/// </summary>
public static class ReputationLevelExtension
{
	public static int GetGlobalReputationLevel(this ReputationLevel level)
	{
		return level.Tier * 5 + level.Level;
	}
}
