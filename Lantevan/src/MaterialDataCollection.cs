/*
 * Holds lookup tables for car part materials: which material types each assembly takes and how it
 * weights each attribute, the stats of each material, and a per-car list of special IDs by level.
 * Every lookup is a linear scan in list order that returns the first match, with null, -1 or 0
 * when nothing matches. MaterialMeta entries can be found either by type, level and special ID or
 * by the packed id those three produce, so both routes lead to the same entry while ids stay
 * distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class MaterialDataCollection : ScriptableObject
{
	/// <summary>
	/// One entry per assembly; materialPercent must hold at least as many items as materialTypes,
	/// since GetMaterialPercent reads it at the index where the type was found.
	/// </summary>
	[Serializable()]
	public class AssemblyMaterialInfo
	{
		public int assemblyID;
		
		public List<int> materialTypes;
		
		public List<float> materialPercent;
		
		public float torguePercent;
		
		public float weightPercent;
		
		public float gripPercent;
		
		public float gearboxPercent;
		
		public float maxSpeedPercent;
		
		public float nitrousPercent;
		
		public float partDuty;
		
		public float GetUpgradeCash(int level, int tier)
		{
			// Example: tier 1, level 2, partDuty 1.5 gives 4 × 9 × 10 × 1.5 = 540.
			return (tier + 1) * (tier + 1) * (level + 1) * (level + 1) * 10 * partDuty;
		}
		
		public bool ContainsMaterial(int materialTypeID)
		{
			return materialTypes.Contains(materialTypeID);
		}
		
		/// <summary>
		/// Attributes without a case here give 0 rather than throwing.
		/// </summary>
		public float GetAttributePercent(CarAttributeType attribute)
		{
			switch(attribute)
			{
				case CarAttributeType.Torgue:
					return torguePercent;
					
				case CarAttributeType.Weight:
					return weightPercent;
				
				case CarAttributeType.Grip:
					return gripPercent;
				
				case CarAttributeType.Gearbox:
					return gearboxPercent;
				
				case CarAttributeType.MaxSpeed:
					return maxSpeedPercent;
				
				case CarAttributeType.Nitrous:
					return nitrousPercent;
			}
			
			return 0;
		}
		
		/// <summary>
		/// materialPercent is parallel to materialTypes; the first matching type decides, and an
		/// unknown type gives 0.
		/// </summary>
		public float GetMaterialPercent(int materialType)
		{
			for(int i = 0;i < materialTypes.Count;i++)
			{
				if(materialTypes[i] == materialType)
				{
					return materialPercent[i];
				}	
			}
			return 0;
		}
	}
	
	[Serializable()]
	public class MaterialMeta
	{
		public int typeID;
		
		public string name;
		
		public int level;
		
		public int specialID;
		
		public long id
		{
			get
			{
				// Example: type 7, level 3, special 2 gives 20307. Ids stay distinct only while
				// typeID and level are below 100.
				return typeID + level * 100L + specialID * 10000L;
			}
		}
		
		public float torgue;
		
		public float weight;
		
		public float grip;
		
		public float gearbox;
		
		public float topspeed;
		
		public float nitrous;

        public double performance;
		
		public int unEquipedGold
		{
			// Truncated toward zero: level 2, performance 1.5 gives 225.
			get{return (int)(50 * (level + 1) * performance);}
		}
		
		/// <summary>
		/// Depends only on level, so two materials of the same level sell for the same price
		/// whatever their performance.
		/// </summary>
		public int sellPrice
		{
			get{return BagController.GetSellMatPrice(level);}
		}
		
		/// <summary>
		/// Returns the raw stat field for the attribute; MaxSpeed maps to topspeed, and any
		/// unlisted attribute gives 0.
		/// </summary>
		public float GetAttributeDisplayPercent(CarAttributeType attribute)
		{
			switch(attribute)
			{
				case CarAttributeType.Gearbox:
					return gearbox;
					
				case CarAttributeType.Grip:
					return grip;
					
				case CarAttributeType.MaxSpeed:
					return topspeed;
					
				case CarAttributeType.Nitrous:
					return nitrous;
					
				case CarAttributeType.Torgue:
					return torgue;
					
				case CarAttributeType.Weight:
					return weight;
			}
			return 0;
		}
	}

    [Serializable()]
    public class CarMaterialInfo
    {
        public int carID;
        /// <summary>
        /// Indexed by material level starting at 0; a level past the end is treated as having no
        /// special ID.
        /// </summary>
        public List<int> materialSpecialIDPerLevel;
    }
	
	public List<AssemblyMaterialInfo> assemblyMaterialInfos;
	
	public List<MaterialMeta> materialMeta;

    public List<CarMaterialInfo> carMaterialInfo;
	
	public AssemblyMaterialInfo FindAssemblyMaterialInfo(int assemblyID)
	{
		for(int i = 0;i < assemblyMaterialInfos.Count;i++)
		{
			if(assemblyMaterialInfos[i].assemblyID == assemblyID)
			{
				return assemblyMaterialInfos[i];
			}			
		}
		
		return null;
	}
	
	/// <summary>
	/// All three fields must match; the first such entry in list order is returned, or null when
	/// none does.
	/// </summary>
	public MaterialMeta FindMaterialMeta(int type,int level,int specialID)
	{
		for(int i = 0;i < materialMeta.Count;i++)
		{
			if(materialMeta[i].typeID == type && materialMeta[i].level == level && materialMeta[i].specialID == specialID)
			{
				return materialMeta[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// The predicate runs once per entry, in list order; the result is a new list, empty when
	/// nothing matches.
	/// </summary>
	public List<MaterialMeta> FindMaterialMetas(Func<MaterialMeta,bool> onCompare)
	{
		List<MaterialMeta> ret = new List<MaterialMeta>();
		for(int i = 0;i < materialMeta.Count;i++)
		{
			if(onCompare(materialMeta[i]))
			{
				ret.Add(materialMeta[i]);
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Compares against the computed id, so if two entries pack to the same value, the earlier one
	/// in the list is always returned.
	/// </summary>
	public MaterialMeta FindMaterialMeta(long materialID)
	{
		for(int i = 0;i < materialMeta.Count;i++)
		{
			if(materialMeta[i].id == materialID)
			{
				return materialMeta[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the assemblyID of the first assembly that lists the material, not its list position;
	/// -1 if none does.
	/// </summary>
	public int IndexOfAssembly(int materialTypeID)
	{
		for(int i = 0;i < assemblyMaterialInfos.Count;i++)
		{
			if(assemblyMaterialInfos[i].ContainsMaterial(materialTypeID))
			{
				return assemblyMaterialInfos[i].assemblyID;
			}
		}
		return -1;
	}

    //判断材料的特殊ID,界面用
    public int GetMaterialSpecialID(int carID, int level)
    {
        // The first entry for the car whose list reaches this level wins; 0 when none does.
        foreach (var v in carMaterialInfo)
        {
            if (v.carID == carID && level < v.materialSpecialIDPerLevel.Count)
                return v.materialSpecialIDPerLevel[level];
        }
        return 0;
    }
}
