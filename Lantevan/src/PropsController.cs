using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The race props the player picks before a race: each prop's price depends on the tier raced in
/// and is paid in gold or cash. The pick is taken for the race with generateInfoAndReset.
/// </summary>
public static class PropsController
{
	private static Dictionary<ToolType, int> _equiped = new Dictionary<ToolType, int>();

	public static void Equip(ToolType type, int tier)
	{
		_equiped[type] = tier;
	}

	public static void UnEquip(ToolType type, int tier)
	{
		_equiped.Remove(type);
	}

	public static void Reset()
	{
		_equiped.Clear();
	}

	public static int totalGoldPrice
	{
		get { return GetTotalPrice(PurchaseType.Gold); }
	}

	public static int totalDollarPrice
	{
		get { return GetTotalPrice(PurchaseType.Dollar); }
	}

	/// <summary>
	/// The props picked, with what they cost; the pick is then cleared for the next race.
	/// </summary>
	public static ToolsInfo generateInfoAndReset()
	{
		ToolsInfo info = new ToolsInfo();
		foreach (ToolType type in _equiped.Keys)
		{
			info.Add(type);
		}
		info.totalCostGold = totalGoldPrice;
		info.totalCostCash = totalDollarPrice;
		Reset();
		return info;
	}

	private static int GetTotalPrice(PurchaseType purchaseType)
	{
		int total = 0;
		foreach (KeyValuePair<ToolType, int> pair in _equiped)
		{
			ToolInfo tool = RacingPropsData.GetToolInfo(pair.Key);
			if (tool.PchType == purchaseType)
			{
				total += tool.Prices[pair.Value];
			}
		}
		return total;
	}
}
