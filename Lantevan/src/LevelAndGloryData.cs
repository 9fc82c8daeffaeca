using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;

/// <summary>
/// Level, reputation and VIP thresholds from the init data. Experience is a running total:
/// GetUpgradeExp(level) is the total that ends that level, so a level spans
/// GetUpgradeExp(level - 1) to GetUpgradeExp(level). Reputation levels are counted per tier from
/// 0, and GetUpgradeReputation(tier, level) is the reputation that starts that level.
/// </summary>
public class LevelAndGloryData
{
	private static Dictionary<int, int> _expLevel = new Dictionary<int, int>();
	private static int _maxLevel;
	private static List<List<int>> _repuLevelMap = new List<List<int>>();
	private static List<int> _vipExpList = new List<int>();
	private static double _vipExpUSDRatio;

	public static void Init(ServerGameData data)
	{
		_expLevel = data.ExpLevel ?? new Dictionary<int, int>();
		_maxLevel = 0;
		foreach (int level in _expLevel.Keys)
		{
			if (level > _maxLevel)
			{
				_maxLevel = level;
			}
		}
		_repuLevelMap = data.RepuLevelMap ?? new List<List<int>>();
		_vipExpList = data.VipExpList ?? new List<int>();
		_vipExpUSDRatio = data.VipExpUSDRatio;
	}

	/// <summary>
	/// 0 below level 1; past the last configured level the last threshold holds.
	/// </summary>
	public static int GetUpgradeExp(int level)
	{
		if (level <= 0)
		{
			return 0;
		}
		if (level > _maxLevel)
		{
			level = _maxLevel;
		}
		int exp;
		return _expLevel.TryGetValue(level, out exp) ? exp : 0;
	}

	public static bool isLevelMax(int level, int exp)
	{
		return level >= _maxLevel || exp >= GetUpgradeExp(_maxLevel);
	}

	/// <summary>
	/// The level whose span holds this much experience, from 1 to the last level.
	/// </summary>
	public static int GetLevelByExp(int exp)
	{
		int level = 1;
		while (level < _maxLevel && exp >= GetUpgradeExp(level))
		{
			level++;
		}
		return level;
	}

	public static int GetUpgradeReputation(int tier, int level)
	{
		if (tier < 0 || tier >= _repuLevelMap.Count || level <= 0)
		{
			return 0;
		}
		List<int> levels = _repuLevelMap[tier];
		if (levels.Count == 0)
		{
			return 0;
		}
		return levels[level < levels.Count ? level : levels.Count - 1];
	}

	/// <summary>
	/// The reputation level of a tier that this much reputation reaches.
	/// </summary>
	public static int GetReputationLevel(int tier, int reputation)
	{
		if (tier < 0 || tier >= _repuLevelMap.Count)
		{
			return 0;
		}
		List<int> levels = _repuLevelMap[tier];
		int level = 0;
		while (level + 1 < levels.Count && reputation >= levels[level + 1])
		{
			level++;
		}
		return level;
	}

	/// <summary>
	/// VIP experience that starts a VIP level; VipExpList holds the start of each level from 0.
	/// </summary>
	public static int GetVipExpStart(int vipLevel)
	{
		if (_vipExpList.Count == 0 || vipLevel < 0)
		{
			return 0;
		}
		return _vipExpList[vipLevel < _vipExpList.Count ? vipLevel : _vipExpList.Count - 1];
	}

	public static int GetVipExpEnd(int vipLevel)
	{
		return GetVipExpStart(vipLevel + 1);
	}

	/// <summary>
	/// Dollars (real money) per point of VIP experience.
	/// </summary>
	public static float vipExp2USD
	{
		get { return (float)_vipExpUSDRatio; }
	}
}
