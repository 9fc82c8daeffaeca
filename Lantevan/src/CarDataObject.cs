/*
 * Holds one car's static tuning, pricing and cosmetic data and derives engine figures from it. The
 * torque curve is piecewise: part holds the RPM boundaries of up to five segments, and coe0 to
 * coe4 hold each segment's polynomial coefficients in ascending power order, with the curve
 * starting at 1000 RPM. CalculateT evaluates the curve at one RPM, CalculateBaseT finds its peak,
 * and CalculateBasePower finds the peak of torque times RPM; both peak searches gather candidates
 * through CalulateMaxOfQuadratic. Part-delta ranges and upgrade costs are flat arrays read with
 * fixed strides, so their lengths must cover every level callers pass.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;

public class CarDataObject : ScriptableObject
{
	public int id;
	
	/// <summary>
	/// Set by CarDataCollection.Collect to the index of the group the car was added to.
	/// </summary>
	public int T;
	
	public string brands;
	
	public string types;
	
	public string logoName;
	
	public string shortName;
	
	/// <summary>
	/// Reading gives brand and type joined by a space, but setting writes the Unity object name, so
	/// a set value is not what a later get returns.
	/// </summary>
	public new string name
	{
		get
		{
			return brands + " " + types;	
		}
		set
		{
			base.name = value;
		}
	}
	
	public float _tipLightIntervalPercent = 0.5f;
	
	#region  upgrade
	//汽车属性成长部分===================
	public float[] transmission;
	
	public float[] coe0;
	public float[] coe1;
	public float[] coe2;
	public float[] coe3;
	public float[] coe4;
	
	/// <summary>
	/// Ascending RPM boundaries, each ending one torque segment; the first segment begins at 1000
	/// RPM and the last boundary is the curve's upper end.
	/// </summary>
	public int[] part;
	
	public int powerBase;
	// 马力基准值
	public int weightBase;
	//重量基准值
	public float tireRadius;
	//轮胎半径，轮胎直径・・・・・
	public int gripBase;
	// 抓地力基准
	public int fixpoint;
	public int propoint;
	
	public int slipPoint;
	public float gearBase;
	// 齿轮基准
	
	// 游戏功能属性=======
	// 参赛ID
	public int level;
	
	public bool special;
	public int RPMUpSpeed;
	public int RPMDownSpeed;
	public int PerfectStartRegion;
	
	/////////////////////// 零件差异 基准部分 //////////////////
	public int[] engineDeltaT;
	public int[] turboDeltaT;
	public int[] intakeDeltaT;
	public float[] gearDeltaTimeAdd;
	#endregion
	#region ATTRIBUTE ADD
	public float[] nitroAccAdd;
	public int[] nitroTimeAdd;
	public int[] tiresGripAdd;
	public int[] bodyGripAdd;
	public int[] bodyWeightAdd;
	public float[] optimizeAttribtueMaxAdd;
	#endregion
	
	// 购买花费
	public int costDollors;
	public int costGolds;
	# region Upgrade Cost Array
	public int[] _engineUpgradeCost;
	public int[] _turboUpgradeCost;
	public int[] _gearUpgradeCost;
	public int[] _nitroUpgradeCost;
	public int[] _bodyUpgradeCost;
	public int[] _intakeUpgradeCost;
	public int[] _tireUpgradeCost;
	#endregion
	#region Color and Decal
	// 单个汽车颜色可购买对象，允许许多汽车一样颜色
	[System.Serializable()]
	public class ColorInfo
	{
		public Color color;
		
		public bool isCostDollar;
		// 为0时为免费，默认解锁
		public int price;
	}
	// 可用颜色数组
	public ColorInfo[] avaliableColor;
	// 车的原始颜色(不可见)
	public Color defaultColor;
	
	// 车贴,可用的车贴数组
	[System.Serializable()]
	public class DecalInfo
	{
		public int decalID;
		
		public bool isCostDollar;
		
		public int price;
		
		public int bonus;
	}
	public int defalutDecalID = -1;			//原始车贴ID，无车贴请赋-1
	public DecalInfo[] avaliableDecals = new DecalInfo[0];	//可用的颜色及车贴资源
	#endregion
	
	public float upDetTorgue;
	public float upDetWeight;
	public float upDetGrip;
	public float upDetGearbox;
	public float upDetMaxSpeed;
	public float upDetNitrous;
	
	/// <summary>
	/// CarDataCollection.RandomInT only picks cars with this set.
	/// </summary>
	public bool canBuy = true;
	
	/// <summary>
	/// Returns 0 for any attribute not matched below.
	/// </summary>
	public float GetUpAttribute(CarAttributeType attribute)
	{
		switch(attribute)
		{
			case CarAttributeType.Torgue:
				return upDetTorgue;
				
			case CarAttributeType.Weight:
				return upDetWeight;
				
			case CarAttributeType.Grip:
				return upDetGrip;
				
			case CarAttributeType.Gearbox:
				return upDetGearbox;
				
			case CarAttributeType.MaxSpeed:
				return upDetMaxSpeed;
				
			case CarAttributeType.Nitrous:
				return upDetNitrous;
		}
		
		return 0;
	}
	
	public Color randomColor
	{
		get
		{
			// With no colors configured, falls back to defaultColor instead of indexing an empty
			// array.
			if(avaliableColor.Length == 0)
			{
				return defaultColor;
			}
			// Int Range excludes the upper bound, so every index in the array can be picked.
			int index = Random.Range(0,avaliableColor.Length);
			
			return avaliableColor[index].color;
		}
	}
	public int randomDecalID
	{
		get
		{
			if(avaliableDecals.Length == 0)
			{
				// With no decals configured, falls back to defalutDecalID.
				return defalutDecalID;
			}
			int index = Random.Range(0,avaliableDecals.Length);
			
			return avaliableDecals[index].decalID;
		}
	}
	
	/// <summary>
	/// Picks a float between the stored min and max for that level and tool level; the other Random
	/// methods below work the same way on their own arrays.
	/// </summary>
	public float RandomEngineDeltaT(int level,int toolLevel)
	{
		Vector2 range = GetEngineDeltaTRange(level,toolLevel);
		return Random.Range(range.x,range.y);
	}
	
	public float RandomTurboDeltaT(int level,int toolLevel)
	{
		Vector2 range = GetTurboDeltaTRange(level,toolLevel);
		return Random.Range(range.x,range.y);
	}
	
	public float RandomIntakeDeltaT(int level,int toolLevel)
	{
		Vector2 range = GetIntakeDeltaTRange(level,toolLevel);
		return Random.Range(range.x,range.y);
	}
	
	public float RandomGearDeltaTime(int level,int toolLevel)
	{
		Vector2 range = GetGearDeltaTimeRange(level,toolLevel);
		return Random.Range(range.x,range.y);
	}
	
	/// <summary>
	/// Indexes by the enum's integer value, so optimizeAttribtueMaxAdd must follow CarAssembly's
	/// order.
	/// </summary>
	public float GetOptimizeAttributeMaxAdd(CarAssembly assembly)
	{
		return optimizeAttribtueMaxAdd[(int)assembly];	
	}
	
	/// <summary>
	/// Each level spans six entries: three tool levels, each a min and max pair. For level 1, tool
	/// level 2 the range is entries 10 and 11.
	/// </summary>
	public Vector2 GetEngineDeltaTRange(int level,int toolLevel)
	{
		return new Vector2(engineDeltaT[level * 6 + toolLevel * 2],engineDeltaT[level * 6 + toolLevel * 2 + 1]);	
	}
	
	public Vector2 GetTurboDeltaTRange(int level,int toolLevel)
	{
		return new Vector2(turboDeltaT[level * 6 + toolLevel * 2],turboDeltaT[level * 6 + toolLevel * 2 + 1]);	
	}
	
	public Vector2 GetIntakeDeltaTRange(int level,int toolLevel)
	{
		return new Vector2(intakeDeltaT[level * 6 + toolLevel * 2],intakeDeltaT[level * 6 + toolLevel * 2 + 1]);	
	}
	
	public Vector2 GetGearDeltaTimeRange(int level,int toolLevel)
	{
		return new Vector2(gearDeltaTimeAdd[level * 6 + toolLevel * 2],gearDeltaTimeAdd[level * 6 + toolLevel * 2 + 1]);
	}

	/// <summary>
	/// Costs are stored as pairs per level, dollars first and gold second: level 3 reads the dollar
	/// cost at index 6 and the gold cost at index 7.
	/// </summary>
	public int GetEngineUpgradeCostByGold(int currentLevel)
	{
		return _engineUpgradeCost[currentLevel * 2 + 1];
	}
	
	public int GetEngineUpgradeCostByDollor(int currentLevel)
	{
		return _engineUpgradeCost[currentLevel * 2];
	}
	
	public int GetTurboUpgradeCostByGold(int currentLevel)
	{
		return _turboUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetTurboUpgradeCostByDollor(int currentLevel)
	{
		return _turboUpgradeCost[currentLevel * 2];	
	}
	
	public int GetGearUpgradeCostByGold(int currentLevel)
	{
		return _gearUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetGearUpgradeCostByDollor(int currentLevel)
	{
		return _gearUpgradeCost[currentLevel * 2];	
	}
	
	public int GetNitroUpgradeCostByGold(int currentLevel)
	{
		return _nitroUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetNitroUpgradeCostByDollor(int currentLevel)
	{
		return _nitroUpgradeCost[currentLevel * 2];	
	}
	
	public int GetBodyUpgradeCostByGold(int currentLevel)
	{
		return _bodyUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetBodyUpgradeCostByDollor(int currentLevel)
	{
		return _bodyUpgradeCost[currentLevel * 2];	
	}
	
	public int GetIntakeUpgradeCostByGold(int currentLevel)
	{
		return _intakeUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetIntakeUpgradeCostByDollor(int currentLevel)
	{
		return _intakeUpgradeCost[currentLevel * 2];	
	}
	
	public int GetTireUpgradeCostByGold(int currentLevel)
	{
		return _tireUpgradeCost[currentLevel * 2 + 1];	
	}
	
	public int GetTireUpgradeCostByDollor(int currentLevel)
	{
		return _tireUpgradeCost[currentLevel * 2];	
	}
	
	/// <summary>
	/// Returns -1 for any assembly value not matched below; the dollar variant does the same.
	/// </summary>
	public int GetAssemblyUpgradeCostByGold(CarAssembly assembly,int currentLevel)
	{
		switch(assembly)
		{
			case CarAssembly.Engine:
				return GetEngineUpgradeCostByGold(currentLevel);
				
			case CarAssembly.Body:
				return GetBodyUpgradeCostByGold(currentLevel);
				
			case CarAssembly.GearBox:
				return GetGearUpgradeCostByGold(currentLevel);
				
			case CarAssembly.Intake:
				return GetIntakeUpgradeCostByGold(currentLevel);
				
			case CarAssembly.Nitro:
				return GetNitroUpgradeCostByGold(currentLevel);
				
			case CarAssembly.Tires:
				return GetTireUpgradeCostByGold(currentLevel);
				
			case CarAssembly.Turbo:
				return GetTurboUpgradeCostByGold(currentLevel);
		}
		
		return -1;
	}
	
	public int GetAssemblyUpgradeCostByDollor(CarAssembly assembly,int currentLevel)
	{
		switch(assembly)
		{
			case CarAssembly.Engine:
				return GetEngineUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.Body:
				return GetBodyUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.GearBox:
				return GetGearUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.Intake:
				return GetIntakeUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.Nitro:
				return GetNitroUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.Tires:
				return GetTireUpgradeCostByDollor(currentLevel);
				
			case CarAssembly.Turbo:
				return GetTurboUpgradeCostByDollor(currentLevel);
		}
		
		return -1;
	}
	
	public int maxEngineSpeed
	{
		get
		{
			return part[part.Length - 1];
		}
	}
	
	/// <summary>
	/// Shifts each segment's coefficients up one power by inserting a zero constant term, turning
	/// torque T(x) into T(x)·x, then gathers candidate peaks per segment and keeps the highest. The
	/// first segment starts at 1000 RPM. The result scales the peak product by 2π/44760, and
	/// pMaxPoint receives the RPM where it occurs, truncated to int.
	/// </summary>
	public float CalculateBasePower(out int pMaxPoint)
	{
		List<Vector2> pointList = new List<Vector2>();
		float[][] coe = new float[][]{coe0,coe1,coe2,coe3,coe4};
		
		for(int i = 0;i < part.Length;i++)
		{
			float[] eachCoe = new float[coe[i].Length + 1];
			eachCoe[0] = 0;
			for(int co = 1;co < eachCoe.Length;co++)
			{
				eachCoe[co] = coe[i][co - 1];
			}
			CalulateMaxOfQuadratic(eachCoe,i == 0 ? 1000 : part[i - 1],part[i],pointList);
		}
		
		float max = float.MinValue;
		pMaxPoint = 1000;
		
		for(int i = 0;i < pointList.Count;i++)
		{
			Vector2 point = pointList[i];
			// Uses <= so on a tie the candidate added last wins.
			if(max <= point.y)
			{
				max = point.y;
				pMaxPoint = (int)point.x;
			}
		}
		return max * 2 * Mathf.PI / 44760;
	}
	
	/// <summary>
	/// Appends the points where a polynomial of degree up to three can peak on [part0, part1]. It
	/// first drops zero leading coefficients to find the real degree: a constant or line adds only
	/// the right end, a quadratic adds its vertex if inside the range or else both ends, and a
	/// cubic adds both ends plus any critical points strictly inside.
	/// </summary>
	private void CalulateMaxOfQuadratic(float[] coe,float part0,float part1,List<Vector2> pointList)
	{
		int part = coe.Length;
		if(part == 4 && coe[3] == 0)part = 3;
		if(part == 3 && coe[2] == 0)part = 2;
		if(part == 2 && coe[1] == 0)part = 1;
		
		if(part == 1)	//常函数
		{
			pointList.Add(new Vector2(part1,coe[0]));
		}
		else if(part == 2)	//一次函数
		{
			pointList.Add(new Vector2(part1,coe[1] * part1 + coe[0]));
		}
		else if(part == 3)	//二次函数
		{
			// The vertex of c2·x²+c1·x+c0 is at -c1/(2·c2); e.g. c2=-1, c1=6000 puts it at 3000
			// RPM.
			float axis = -coe[1] / (coe[2] * 2);
			if(axis < part0 || axis > part1)
			{
				pointList.Add(new Vector2(part0,coe[2] * part0 * part0 + coe[1] * part0 + coe[0]));
				pointList.Add(new Vector2(part1,coe[2] * part1 * part1 + coe[1] * part1 + coe[0]));
			}
			else
			{
				pointList.Add(new Vector2(axis,coe[2] * axis * axis + coe[1] * axis + coe[0]));
			}
		}
		else		//三次函数
		{
			pointList.Add(new Vector2(part0,coe[3] * part0 * part0 * part0 + coe[2] * part0 * part0 + coe[1] * part0 + coe[0]));
			pointList.Add(new Vector2(part1,coe[3] * part1 * part1 * part1 + coe[2] * part1 * part1 + coe[1] * part1 + coe[0]));
			
			// Derivative of the cubic has coefficients c1, 2·c2, 3·c3; its roots are the cubic's
			// critical points.
			float[] newCoe = new float[3];
			for(int i = 0;i < 3; i++)
			{
				newCoe[i] = coe[i + 1] * (i + 1);
			}
			
			if(newCoe[2] != 0)
			{
				// Discriminant of the derivative: zero gives one double root, positive gives two,
				// negative gives none so only the two ends remain.
				float delt = newCoe[1] * newCoe[1] - 4 * newCoe[0] * newCoe[2];
				if(delt == 0)
				{
					float shaft = -newCoe[1] / (2 * newCoe[2]);
					if(shaft > part0 && shaft < part1)
					{
						pointList.Add(new Vector2(shaft,coe[3] * shaft * shaft * shaft + coe[2] * shaft * shaft + coe[1] * shaft + coe[0]));
					}
				}
				else if(delt > 0)
				{
					float deltSqurt = Mathf.Sqrt(delt);
					float result0 = (- newCoe[1] + deltSqurt) / (2 * newCoe[2]);
					float result1 = (- newCoe[1] - deltSqurt) / (2 * newCoe[2]);
					if(result0 > part0 && result0 < part1)
					{
						pointList.Add(new Vector2(result0,coe[3] * result0 * result0 * result0 + coe[2] * result0 * result0 + coe[1] * result0 + coe[0]));
					}
					if(result1 > part0 && result1 < part1)
					{
						pointList.Add(new Vector2(result1,coe[3] * result1 * result1 * result1 + coe[2] * result1 * result1 + coe[1] * result1 + coe[0]));
					}
				}
			}
			else if(newCoe[1] != 0)
			{
				// The derivative is linear here, so its single root is the only critical point.
				float result = -newCoe[0] / newCoe[1];
				if(result > part0 && result < part1)
				{
					pointList.Add(new Vector2(result,coe[3] * result * result * result + coe[2] * result * result + coe[1] * result + coe[0]));
				}
			}
		}
	}
	
	/// <summary>
	/// Same candidate search as CalculateBasePower but on the raw torque coefficients, returning
	/// the peak torque and, through tMaxPoint, its RPM.
	/// </summary>
	public float CalculateBaseT(out int tMaxPoint)
	{
		List<Vector2> pointList = new List<Vector2>();
		float[][] coe = new float[][]{coe0,coe1,coe2,coe3,coe4};
		
		for(int i = 0;i < part.Length;i++)
		{
			CalulateMaxOfQuadratic(coe[i],i == 0 ? 1000 : part[i - 1],part[i],pointList);
		}
		
		float max = float.MinValue;
		tMaxPoint = 1000;
		
		for(int i = 0;i < pointList.Count;i++)
		{
			Vector2 point = pointList[i];
			// The 0.001 tolerance lets a later, almost equal candidate take over, so max can even
			// drop slightly; e.g. with max 100, a point at 99.9995 replaces it.
			if(max <= point.y + (float)0.001)
			{
				max = point.y;
				tMaxPoint = (int)point.x;
			}
		}
		
		return max;
	}
	
	/// <summary>
	/// Evaluates the torque polynomial of the segment containing engineSpeed. Speeds above the last
	/// boundary give 0, and a coefficient array with one entry or none also gives 0.
	/// </summary>
	public float CalculateT(float engineSpeed)
	{
		float t = 0;
		if(engineSpeed > part[part.Length - 1])
		{
			return 0;
		}
		else if(engineSpeed <= part[0] && engineSpeed >= 1000)
		{
			int len = coe0.Length - 1;
			if(len <= 0)return 0;
			
			t = coe0[len];
			// Horner's rule: for coe0 = {a0,a1,a2} it computes (a2·x + a1)·x + a0.
			for(int len2 = len - 1;len2 >= 0;len2--)
			{
				t = engineSpeed * t + coe0[len2];
			}
			return t;
		}
		else if(engineSpeed <= part[1])
		{
			int len = coe1.Length - 1;
			if(len <= 0)return 0;
			
			t = coe1[len];
			for(int len2 = len - 1;len2 >= 0;len2--)
			{
				t = engineSpeed * t + coe1[len2];
			}
			return t;
		}
		else if(engineSpeed <= part[2])
		{
			int len = coe2.Length - 1;
			if(len <= 0)return 0;
			
			t = coe2[len];
			for(int len2 = len - 1;len2 >= 0;len2--)
			{
				t = engineSpeed * t + coe2[len2];
			}
			return t;
		}
		else if(engineSpeed <= part[3])
		{
			int len = coe3.Length - 1;
			if(len <= 0)return 0;
			
			t = coe3[len];
			for(int len2 = len - 1;len2 >= 0;len2--)
			{
				t = engineSpeed * t + coe3[len2];
			}
			return t;
		}
		else if(engineSpeed <= part[4])
		{
			int len = coe4.Length - 1;
			if(len <= 0)return 0;
			
			t = coe4[len];
			for(int len2 = len - 1;len2 >= 0;len2--)
			{
				t = engineSpeed * t + coe4[len2];
			}
			return t;
		}
		return 0;
	}
	
	public bool ContainsAvaliableColor(Color color)
	{
		for(int i = 0;i < avaliableColor.Length;i++)
		{
			// Uses Unity's Color ==, which compares approximately rather than exactly.
			if(avaliableColor[i].color == color)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool ContainsAvaliableDecal(int decalID)
	{
		for(int i = 0;i < avaliableDecals.Length;i++)
		{
			if(avaliableDecals[i].decalID == decalID)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Inspector context-menu entry that logs gripBase, base torque with its RPM, and base power.
	/// </summary>
	[ContextMenu("PrintBaseT")]
	private void DebugBaseT()
	{
		Debug.Log(gripBase);
		int thorPoint;
		Debug.Log(CalculateBaseT(out thorPoint));
		Debug.Log(thorPoint);
		
		Debug.Log(CalculateBasePower(out thorPoint));
	}
}
