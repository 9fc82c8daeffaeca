using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Gold prices of the master tools that widen an upgrade's roll, per tier, assembly and master
/// level. Master level 0 means no tool and costs nothing.
/// </summary>
public class UpgradeMasterData
{
	private static List<UpgradeMaster> _masters = new List<UpgradeMaster>();

	public static void Init(ServerGameData data)
	{
		_masters = data.UpgradeMaster ?? new List<UpgradeMaster>();
	}

	public static int GetGoldCost(int tier, CarAssembly assembly, int masterLevel)
	{
		for (int i = 0; i < _masters.Count; i++)
		{
			UpgradeMaster master = _masters[i];
			if (master.Tier == tier && master.Assembly == assembly)
			{
				// Costs holds one price pair per master level, level 0 included.
				if (master.Costs == null || masterLevel < 0 || masterLevel >= master.Costs.Count)
				{
					return 0;
				}
				return master.Costs[masterLevel].Gold;
			}
		}
		return 0;
	}
}
