using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;

/// <summary>
/// One car as the player (or an opponent) has it: the table data of its model (Constant), the
/// level of each assembly, the gain rolled at each Engine/Turbo/Intake/GearBox upgrade, the tuning
/// gains, the fitted materials, paint, decal and plate. The display values and the score are
/// computed from these.
/// Attribute units: torque adds are torque units, gear adds are seconds cut from each shift,
/// Body gains cut weight, Tires gains add grip, Nitro gains add nitro acceleration. Material
/// attributes are percents of the model's base value.
/// </summary>
public class CarProfile
{
	public const int MaxLevel = 5;
	private const int AssemblyCount = 7;

	public event Action<Color> delegateOnColorUpdate;
	public event Action<CarAssembly, int> delegateOnAssemblyLevelUpdate;
	public event Action<int> delegateOnDecalUpdate;
	public event Action<string> delegateOnLicenseUpdate;

	private readonly CarDataObject _constant;
	private string _uuid;
	private int[] _levels = new int[AssemblyCount];
	// One rolled gain per level reached, index 0 for level 1.
	private List<float> _engineTAdd = new List<float>();
	private List<float> _turboTAdd = new List<float>();
	private List<float> _intakeTAdd = new List<float>();
	private List<float> _gearAdd = new List<float>();
	private float[] _optimizeAdd = new float[AssemblyCount];
	private int[] _optimizeCount = new int[AssemblyCount];
	private int[] _qualityLevels = new int[AssemblyCount];
	private HashSet<CarComponent> _materials = new HashSet<CarComponent>();
	private Color _color;
	private int _decalId;
	private string _licenseText = string.Empty;
	private HashSet<int> _ownedColors = new HashSet<int>();
	private HashSet<int> _ownedDecals = new HashSet<int>();
	private int _praiseCount;
	private float _score;
	// Rpm of the model's peak power, where a torque add turns into horsepower.
	private readonly int _powerRpm;

	public CarProfile(CarDataObject constant, CarInfo info = null, bool calculateScore = true)
	{
		_constant = constant;
		_constant.CalculateBasePower(out _powerRpm);
		_color = constant.defaultColor;
		_decalId = constant.defalutDecalID;
		if (info != null)
		{
			_uuid = info.Uuid;
			CopyLevels(info.Level);
			_engineTAdd = ToFloats(info.EngineTAdd);
			_turboTAdd = ToFloats(info.TurboTAdd);
			_intakeTAdd = ToFloats(info.IntakeTAdd);
			_gearAdd = ToFloats(info.GearAdd);
			_color = OperatorUtil.IntToColor(info.Color);
			_decalId = info.DecalId;
			if (info.Colors != null) _ownedColors = new HashSet<int>(info.Colors);
			if (info.DecalIds != null)
			{
				foreach (short decal in info.DecalIds) _ownedDecals.Add(decal);
			}
			_licenseText = info.LicenseText ?? string.Empty;
			_praiseCount = info.PraiseNum;
			CopyOptimize(info.OptimizeAttributeAddMap);
			if (info.OptimizeCountMap != null)
			{
				foreach (KeyValuePair<CarAssembly, byte> pair in info.OptimizeCountMap) _optimizeCount[(int)pair.Key] = pair.Value;
			}
			CopyQualityLevels(info.CpntStrenLv);
			if (info.FitCpnt != null) _materials = new HashSet<CarComponent>(info.FitCpnt);
		}
		if (calculateScore)
		{
			CalculateScore();
		}
	}

	public CarProfile(CarInfo info, bool calculateScore = true)
		: this(GameConfig.FindCarByID(info.Type), info, calculateScore)
	{
	}

	public CarProfile(int typeID, bool calculateScore = true)
		: this(GameConfig.FindCarByID(typeID), (CarInfo)null, calculateScore)
	{
	}

	/// <summary>
	/// A raced car from a replay; the replay keeps only the total of each rolled gain.
	/// </summary>
	public CarProfile(CarReplayData replay, bool calculateScore = true)
		: this(GameConfig.FindCarByID(replay.CarID), (CarInfo)null, false)
	{
		_uuid = replay.Uuid;
		SetRaceData(replay.Level, replay.EngineTAdd, replay.TurboTAdd, replay.IntakeTAdd, replay.GearAdd, replay.Color, replay.DecalID);
		CopyOptimize(replay.OpitimizeAdd);
		CopyQualityLevels(replay.CpntStrenLv);
		if (replay.FitCpnt != null) _materials = new HashSet<CarComponent>(replay.FitCpnt);
		_score = replay.Score;
		if (calculateScore)
		{
			CalculateScore();
		}
	}

	public static CarProfile FromNPCData(NPCCar car)
	{
		CarProfile profile = new CarProfile(GameConfig.FindCarByID(car.CarID), (CarInfo)null, false);
		profile.SetRaceData(car.Level, car.EngineTAdd, car.TurboTAdd, car.IntakeTAdd, car.GearAdd, car.Color, car.DecalID);
		profile.CopyOptimize(car.OpitimizeAdd);
		profile.CalculateScore();
		return profile;
	}

	#region copying
	private void SetRaceData(List<byte> levels, int engineTAdd, int turboTAdd, int intakeTAdd, int gearAdd, int color, int decalId)
	{
		CopyLevels(levels);
		_engineTAdd = TotalAsFirstLevel(engineTAdd);
		_turboTAdd = TotalAsFirstLevel(turboTAdd);
		_intakeTAdd = TotalAsFirstLevel(intakeTAdd);
		// Gear gains travel in thousandths of a second.
		_gearAdd = TotalAsFirstLevel(gearAdd / 1000f);
		_color = OperatorUtil.IntToColor(color);
		_decalId = decalId;
	}

	private static List<float> TotalAsFirstLevel(float total)
	{
		List<float> adds = new List<float>();
		adds.Add(total);
		return adds;
	}

	private static List<float> ToFloats(List<double> values)
	{
		List<float> result = new List<float>();
		if (values != null)
		{
			foreach (double value in values) result.Add((float)value);
		}
		return result;
	}

	private void CopyLevels(List<byte> levels)
	{
		for (int i = 0; levels != null && i < levels.Count && i < AssemblyCount; i++) _levels[i] = levels[i];
	}

	private void CopyQualityLevels(List<byte> levels)
	{
		for (int i = 0; levels != null && i < levels.Count && i < AssemblyCount; i++) _qualityLevels[i] = levels[i];
	}

	private void CopyOptimize(Dictionary<CarAssembly, double> adds)
	{
		if (adds == null) return;
		foreach (KeyValuePair<CarAssembly, double> pair in adds) _optimizeAdd[(int)pair.Key] = (float)pair.Value;
	}
	#endregion

	#region identity
	public CarDataObject Constant { get { return _constant; } }
	public string uuid { get { return _uuid; } }
	public int typeID { get { return _constant.id; } }
	public int id { get { return _constant.id; } }
	public int T { get { return _constant.T; } }
	public int type { get { return _constant.T; } }
	public string name { get { return _constant.name; } }
	public int praiseCount { get { return _praiseCount; } }
	#endregion

	#region look
	public Color color
	{
		get { return _color; }
		set
		{
			_color = value;
			if (delegateOnColorUpdate != null) delegateOnColorUpdate(value);
		}
	}

	public int decalId
	{
		get { return _decalId; }
		set
		{
			_decalId = value;
			if (delegateOnDecalUpdate != null) delegateOnDecalUpdate(value);
		}
	}

	public string licenseText
	{
		get { return _licenseText; }
		set
		{
			_licenseText = value;
			if (delegateOnLicenseUpdate != null) delegateOnLicenseUpdate(value);
		}
	}

	/// <summary>
	/// Bought colours and the model's free ones (price 0).
	/// </summary>
	public bool ContainsColor(Color color)
	{
		if (_ownedColors.Contains(OperatorUtil.ColorToInt(color))) return true;
		foreach (CarDataObject.ColorInfo info in _constant.avaliableColor)
		{
			if (info.price == 0 && info.color == color) return true;
		}
		return false;
	}

	public void AddColorToOwned(Color color)
	{
		_ownedColors.Add(OperatorUtil.ColorToInt(color));
	}

	public bool ContainsDecal(int decalId)
	{
		if (_ownedDecals.Contains(decalId)) return true;
		foreach (CarDataObject.DecalInfo info in _constant.avaliableDecals)
		{
			if (info.price == 0 && info.decalID == decalId) return true;
		}
		return false;
	}

	public void AddDecalToOwned(int decalId)
	{
		_ownedDecals.Add(decalId);
	}
	#endregion

	#region levels
	public int GetLevel(CarAssembly assembly)
	{
		return _levels[(int)assembly];
	}

	public int[] GetLevelArray()
	{
		return (int[])_levels.Clone();
	}

	public int engineLevel { get { return GetLevel(CarAssembly.Engine); } }
	public int turboLevel { get { return GetLevel(CarAssembly.Turbo); } }
	public int intakeLevel { get { return GetLevel(CarAssembly.Intake); } }
	public int gearLevel { get { return GetLevel(CarAssembly.GearBox); } }
	public int nitroLevel { get { return GetLevel(CarAssembly.Nitro); } }

	public bool isReachedMax(CarAssembly assembly)
	{
		return GetLevel(assembly) >= MaxLevel;
	}

	public void IncreaseLevel(CarAssembly assembly)
	{
		if (isReachedMax(assembly)) return;
		_levels[(int)assembly]++;
		if (delegateOnAssemblyLevelUpdate != null) delegateOnAssemblyLevelUpdate(assembly, _levels[(int)assembly]);
	}

	/// <summary>
	/// A finished upgrade: the next level with the gain rolled when it was ordered.
	/// </summary>
	public void LevelUp(CarAssembly assembly, float valueAdd)
	{
		IncreaseLevel(assembly);
		SetAssemblyBasicValueAdd(assembly, valueAdd, true);
	}

	/// <summary>
	/// Rolls the gain of the next level of an Engine, Turbo, Intake or GearBox upgrade within the
	/// model's range for that level and master tool level; other assemblies gain a fixed amount.
	/// </summary>
	public float RandomValueAddNextLevel(CarAssembly assembly, int masterLevel = 0)
	{
		int level = GetLevel(assembly);
		if (level >= MaxLevel) return 0;
		switch (assembly)
		{
			case CarAssembly.Engine: return _constant.RandomEngineDeltaT(level, masterLevel);
			case CarAssembly.Turbo: return _constant.RandomTurboDeltaT(level, masterLevel);
			case CarAssembly.Intake: return _constant.RandomIntakeDeltaT(level, masterLevel);
			case CarAssembly.GearBox: return _constant.RandomGearDeltaTime(level, masterLevel);
		}
		return 0;
	}

	/// <summary>
	/// Stores the rolled gain of the assembly's current level.
	/// </summary>
	public void SetAssemblyBasicValueAdd(CarAssembly assembly, float value, bool updateScore)
	{
		List<float> adds = RolledAdds(assembly);
		int level = GetLevel(assembly);
		if (adds == null || level <= 0) return;
		while (adds.Count < level) adds.Add(0);
		adds[level - 1] = value;
		if (updateScore) CalculateScore();
	}

	private List<float> RolledAdds(CarAssembly assembly)
	{
		switch (assembly)
		{
			case CarAssembly.Engine: return _engineTAdd;
			case CarAssembly.Turbo: return _turboTAdd;
			case CarAssembly.Intake: return _intakeTAdd;
			case CarAssembly.GearBox: return _gearAdd;
		}
		return null;
	}

	private static float Sum(List<float> adds, int level)
	{
		float sum = 0;
		for (int i = 0; i < level && i < adds.Count; i++) sum += adds[i];
		return sum;
	}

	public int GetBasicEngineTAdd(int level) { return Mathf.RoundToInt(Sum(_engineTAdd, level)); }
	public int GetBasicTurboTAdd(int level) { return Mathf.RoundToInt(Sum(_turboTAdd, level)); }
	public int GetBasicIntakeTAdd(int level) { return Mathf.RoundToInt(Sum(_intakeTAdd, level)); }

	/// <summary>
	/// In thousandths of a second.
	/// </summary>
	public int GetBasicGearAdd(int level) { return Mathf.RoundToInt(Sum(_gearAdd, level) * 1000); }

	/// <summary>
	/// What the assembly's levels give, in its attribute's unit.
	/// </summary>
	public float GetBasicValueAdd(CarAssembly assembly)
	{
		return BasicValueAdd(assembly, GetLevel(assembly));
	}

	private float BasicValueAdd(CarAssembly assembly, int level)
	{
		switch (assembly)
		{
			case CarAssembly.Body: return LevelValue(_constant.bodyWeightAdd, level);
			case CarAssembly.Tires: return LevelValue(_constant.tiresGripAdd, level);
			case CarAssembly.Nitro: return LevelValue(_constant.nitroAccAdd, level);
		}
		return Sum(RolledAdds(assembly), level);
	}

	private static float LevelValue(int[] values, int level)
	{
		return values == null || values.Length == 0 ? 0 : values[Math.Max(0, Math.Min(level, values.Length - 1))];
	}

	private static float LevelValue(float[] values, int level)
	{
		return values == null || values.Length == 0 ? 0 : values[Math.Max(0, Math.Min(level, values.Length - 1))];
	}

	/// <summary>
	/// The assembly that is cheapest to upgrade in dollars, among those below the top level; Body
	/// at price 0 when all are at the top.
	/// </summary>
	public CarAssembly GetMinCostAssembly(out int price)
	{
		CarAssembly result = CarAssembly.Body;
		price = 0;
		bool found = false;
		for (int i = 0; i < AssemblyCount; i++)
		{
			CarAssembly assembly = (CarAssembly)i;
			if (isReachedMax(assembly)) continue;
			int cost = _constant.GetAssemblyUpgradeCostByDollor(assembly, GetLevel(assembly));
			if (!found || cost < price)
			{
				found = true;
				price = cost;
				result = assembly;
			}
		}
		return result;
	}
	#endregion

	#region tuning
	public float GetAssemblyOptimizeAdd(CarAssembly assembly)
	{
		return _optimizeAdd[(int)assembly];
	}

	public int GetOptimizeCount(CarAssembly assembly)
	{
		return _optimizeCount[(int)assembly];
	}

	public float GetMaxAssemblyOptimizeAdd(CarAssembly assembly)
	{
		return _constant.GetOptimizeAttributeMaxAdd(assembly);
	}

	/// <summary>
	/// Level gains and tuning together have reached the model's cap for the assembly.
	/// </summary>
	public bool isAssemblyOptimizeMax(CarAssembly assembly)
	{
		return GetBasicValueAdd(assembly) + GetAssemblyOptimizeAdd(assembly) >= GetMaxAssemblyOptimizeAdd(assembly);
	}

	public void AddOptimizeAttribute(CarAssembly assembly, float add, bool updateScore)
	{
		_optimizeAdd[(int)assembly] += add;
		_optimizeCount[(int)assembly]++;
		if (updateScore) CalculateScore();
	}

	/// <summary>
	/// Level gains plus tuning, Nitro and GearBox in thousandths as the tuning screen shows them.
	/// </summary>
	public float GetCurrentAssemblyDisplayValue(CarAssembly assembly)
	{
		float value = GetBasicValueAdd(assembly) + GetAssemblyOptimizeAdd(assembly);
		if (assembly == CarAssembly.Nitro || assembly == CarAssembly.GearBox) value *= 1000;
		return value;
	}
	#endregion

	#region materials
	public int GetQualityLevel(CarAssembly assembly)
	{
		return _qualityLevels[(int)assembly];
	}

	public bool IsMaterialEquiped(CarComponent material)
	{
		return _materials.Contains(material);
	}

	/// <summary>
	/// Every material the assembly takes is fitted.
	/// </summary>
	public bool IsMaterialFull(CarAssembly assembly)
	{
		MaterialDataCollection.AssemblyMaterialInfo info = GameConfig.Instance.MaterialCollection.FindAssemblyMaterialInfo((int)assembly);
		if (info == null) return false;
		foreach (int type in info.materialTypes)
		{
			if (!_materials.Contains((CarComponent)type)) return false;
		}
		return true;
	}

	public void ForEachEquipedMaterials(Action<CarComponent> onMaterial)
	{
		foreach (CarComponent material in _materials) onMaterial(material);
	}

	public void SetMaterialEquiped(CarComponent material, bool equiped)
	{
		if (equiped) _materials.Add(material);
		else _materials.Remove(material);
		CalculateScore();
	}

	/// <summary>
	/// The assembly's quality level rises; the materials fitted at the old level are used up.
	/// </summary>
	public void UpgradeQualityLevel(CarAssembly assembly)
	{
		_qualityLevels[(int)assembly]++;
		_materials.RemoveWhere(material => MaterialsController.IndexOfAssembly(material) == assembly);
		CalculateScore();
	}

	/// <summary>
	/// Sum of one attribute (percent) over the fitted materials, each at its assembly's quality
	/// level.
	/// </summary>
	private float MaterialPercent(CarAttributeType attribute)
	{
		MaterialDataCollection materials = GameConfig.Instance == null ? null : GameConfig.Instance.MaterialCollection;
		if (materials == null) return 0;
		float sum = 0;
		foreach (CarComponent material in _materials)
		{
			int assembly = materials.IndexOfAssembly((int)material);
			if (assembly < 0) continue;
			int quality = _qualityLevels[assembly];
			MaterialDataCollection.MaterialMeta meta = materials.FindMaterialMeta((int)material, quality, materials.GetMaterialSpecialID(typeID, quality));
			if (meta != null) sum += meta.GetAttributeDisplayPercent(attribute);
		}
		return sum / 100f;
	}
	#endregion

	#region display values
	private int[] LevelsWith(CarAssembly assembly, int level)
	{
		int[] levels = GetLevelArray();
		levels[(int)assembly] = level;
		return levels;
	}

	private float TorqueAdd(int[] levels)
	{
		int peakRpm;
		float peakTorque = _constant.CalculateBaseT(out peakRpm);
		return Sum(_engineTAdd, levels[(int)CarAssembly.Engine]) + Sum(_turboTAdd, levels[(int)CarAssembly.Turbo])
			+ Sum(_intakeTAdd, levels[(int)CarAssembly.Intake])
			+ _optimizeAdd[(int)CarAssembly.Engine] + _optimizeAdd[(int)CarAssembly.Turbo] + _optimizeAdd[(int)CarAssembly.Intake]
			+ peakTorque * MaterialPercent(CarAttributeType.Torgue);
	}

	private int PowerOf(int[] levels, float extraTorque)
	{
		// The same torque-to-horsepower factor as CarDataObject.CalculateBasePower.
		return Mathf.RoundToInt(_constant.powerBase + (TorqueAdd(levels) + extraTorque) * _powerRpm * 2 * Mathf.PI / 44760);
	}

	private int WeightOf(int[] levels)
	{
		return Mathf.RoundToInt(_constant.weightBase - BasicValueAdd(CarAssembly.Body, levels[(int)CarAssembly.Body])
			- _optimizeAdd[(int)CarAssembly.Body] - _constant.weightBase * MaterialPercent(CarAttributeType.Weight));
	}

	private int GripOf(int[] levels)
	{
		return Mathf.RoundToInt(_constant.gripBase + LevelValue(_constant.tiresGripAdd, levels[(int)CarAssembly.Tires])
			+ LevelValue(_constant.bodyGripAdd, levels[(int)CarAssembly.Body])
			+ _optimizeAdd[(int)CarAssembly.Tires] + _constant.gripBase * MaterialPercent(CarAttributeType.Grip));
	}

	/// <summary>
	/// Shift time in milliseconds; lower is better.
	/// </summary>
	private int GearOf(int[] levels, float extraGear)
	{
		float seconds = _constant.gearBase - Sum(_gearAdd, levels[(int)CarAssembly.GearBox]) - extraGear
			- _optimizeAdd[(int)CarAssembly.GearBox] - _constant.gearBase * MaterialPercent(CarAttributeType.Gearbox);
		return Mathf.RoundToInt(seconds * 1000);
	}

	public int displayPower { get { return PowerOf(_levels, 0); } }
	public int displayWeight { get { return WeightOf(_levels); } }
	public int displayGrip { get { return GripOf(_levels); } }
	public int displayGear { get { return GearOf(_levels, 0); } }

	/// <summary>
	/// The rev limit, raised by materials.
	/// </summary>
	public int displayTopSpeed { get { return _constant.maxEngineSpeed + GetTopSpeedAdd(); } }

	public int GetTopSpeedAdd()
	{
		return Mathf.RoundToInt(_constant.maxEngineSpeed * MaterialPercent(CarAttributeType.MaxSpeed));
	}

	public int GetDisplayPower(CarAssembly assembly, int level) { return PowerOf(LevelsWith(assembly, level), 0); }
	public int GetDisplayWeight(CarAssembly assembly, int level) { return WeightOf(LevelsWith(assembly, level)); }
	public int GetDisplayWeight(int bodyLevel) { return WeightOf(LevelsWith(CarAssembly.Body, bodyLevel)); }
	public int GetDisplayGrip(CarAssembly assembly, int level) { return GripOf(LevelsWith(assembly, level)); }
	public int GetDisplayGear(CarAssembly assembly, int level) { return GearOf(LevelsWith(assembly, level), 0); }

	public int GetDisplayGrip(int bodyLevel, int tiresLevel)
	{
		int[] levels = LevelsWith(CarAssembly.Body, bodyLevel);
		levels[(int)CarAssembly.Tires] = tiresLevel;
		return GripOf(levels);
	}

	public Vector2 GetDisplayPowerRangeWithNextEngineLv(int masterLevel)
	{
		return PowerRangeWithNextLevel(CarAssembly.Engine, _constant.GetEngineDeltaTRange(engineLevel, masterLevel));
	}

	public Vector2 GetDisplayPowerRangeWithNextTurboLv(int masterLevel)
	{
		return PowerRangeWithNextLevel(CarAssembly.Turbo, _constant.GetTurboDeltaTRange(turboLevel, masterLevel));
	}

	public Vector2 GetDisplayPowerRangeWithNextIntakeLv(int masterLevel)
	{
		return PowerRangeWithNextLevel(CarAssembly.Intake, _constant.GetIntakeDeltaTRange(intakeLevel, masterLevel));
	}

	private Vector2 PowerRangeWithNextLevel(CarAssembly assembly, Vector2 roll)
	{
		int[] levels = LevelsWith(assembly, GetLevel(assembly) + 1);
		return new Vector2(PowerOf(levels, roll.x), PowerOf(levels, roll.y));
	}

	public Vector2 GetDisplayGearRangeWithNextLevel(int masterLevel)
	{
		Vector2 roll = _constant.GetGearDeltaTimeRange(gearLevel, masterLevel);
		int[] levels = LevelsWith(CarAssembly.GearBox, gearLevel + 1);
		return new Vector2(GearOf(levels, roll.x), GearOf(levels, roll.y));
	}
	#endregion

	#region score and shifting
	public float score { get { return _score; } }

	/// <summary>
	/// The mean of the five display values, each scaled to the bar of the attribute screens (power
	/// 1500, grip 50000, rev limit 15000; weight 6500 and shift time 500 count down), times 1000.
	/// </summary>
	public void CalculateScore()
	{
		float sum = displayPower / 1500f + displayGrip / 50000f + displayTopSpeed / 15000f
			+ (6500f - displayWeight) / 6500f + (500f - displayGear) / 500f;
		_score = sum * 200;
	}

	/// <summary>
	/// The rpm at which shifting up pulls harder than staying in the gear: from the torque peak up,
	/// the first rpm where the next gear's torque at the rpm it lands on, times its ratio, is at
	/// least this gear's. The rev limit in the top gear or when no such rpm exists.
	/// </summary>
	public int GetBestShiftPointByGear(int gear)
	{
		float[] ratios = _constant.transmission;
		int limit = _constant.maxEngineSpeed;
		if (ratios == null || gear < 0 || gear + 1 >= ratios.Length) return limit;
		float torqueAdd = TorqueAdd(_levels);
		float drop = ratios[gear + 1] / ratios[gear];
		int peak;
		_constant.CalculateBaseT(out peak);
		for (int rpm = peak; rpm <= limit; rpm += 50)
		{
			float stay = (_constant.CalculateT(rpm) + torqueAdd) * ratios[gear];
			float shift = (_constant.CalculateT(rpm * drop) + torqueAdd) * ratios[gear + 1];
			if (shift >= stay) return rpm;
		}
		return limit;
	}
	#endregion
}
