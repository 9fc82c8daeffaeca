using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The dollar sum of a PVP award.
/// </summary>
public class PVPData
{
	/// <summary>
	/// The init data's PVP dollar table is shown nowhere in this client; awards arrive whole.
	/// </summary>
	public static void InitFrom(ResponseInit init)
	{
	}

	/// <summary>
	/// Win dollars plus every bonus paid in dollars.
	/// </summary>
	public static int GetTotalDollar(PVPAward award)
	{
		return award.WinDollar + award.PerfectStartDollar + award.PerfectShiftDollar + award.GreatShiftDollar
			+ award.GoodShiftDollar + award.DecalBonus;
	}
}
