/*
 * Groups car data assets into six lists, one per Collection value, each found by the enum's
 * integer value. Each method indexes _carDataMap directly by that value, so ClearDataMap must run
 * before Collect or any lookup whenever the map holds fewer than six lists. Collect stamps the
 * car's T field with its group before adding it. The lookups either search one group or scan all
 * groups in order and return the first ID match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarDataCollection : ScriptableObject {
	#region inner
	[Serializable()]
	public class CarDataObjectList
	{
		public List<CarDataObject> list;
		
		public CarDataObjectList()
		{
			list = new List<CarDataObject>();	
		}
		
		/// <summary>
		/// Returns null for an index past the end; a negative index is not checked.
		/// </summary>
		public CarDataObject FindByIndex(int index)
		{
			if(index >= list.Count)
			{
				return null;
			}
			return list[index];
		}
		
		public int count
		{
			get
			{
				return list.Count;
			}
		}
		
		public CarDataObject FindByID(int id)
		{
			for(int i = 0;i < list.Count;i++)
			{
				if(list[i].id == id)
				{
					return list[i];
				}	
			}
			return null;
		}
		
		public List<CarDataObject> GetCanBuyList()
		{
			return list.FindAll((CarDataObject obj)=>{ return obj.canBuy;});
		}
	}
	
	public enum Collection
	{
		T1,
		T2,
		T3,
		T4,
		T5,
		T6,
	}
	#endregion
	[SerializeField]
	// data
	private List<CarDataObjectList> _carDataMap = new List<CarDataObjectList>();
	// function
	public void ClearDataMap()
	{
		_carDataMap = new List<CarDataObjectList>();
		// Six matches the count of Collection values, T1 to T6.
		for(int i = 0;i < 6;i++)
		{
			_carDataMap.Add(new CarDataObjectList());
		}
	}
	
	public void Collect(Collection c,CarDataObject obj)
	{
		obj.T = (int)c;
		_carDataMap[(int)c].list.Add(obj);
	}
	
	public CarDataObjectList GetCarList(Collection c)
	{
		return _carDataMap[(int)c];
	}
	
	public CarDataObject FindByIndex(Collection ct,int index)
	{
		return _carDataMap[(int)ct].FindByIndex(index);
	}
	
	public CarDataObject FindByID(Collection ct,int id)
	{
		return _carDataMap[(int)ct].FindByID(id);
	}
	
	/// <summary>
	/// Searches the groups in enum order, so if an ID appears in several groups the lowest group
	/// wins.
	/// </summary>
	public CarDataObject FindByID(int id)
	{
		for(int i = 0;i < _carDataMap.Count;i++)
		{
			CarDataObject obj = _carDataMap[i].FindByID(id);
			if(obj!=null)
			{
				return obj;
			}
		}
		return null;
	}
	
	public CarDataObject RandomInT(Collection T)
	{
		CarDataObjectList list = _carDataMap[(int)T];
		
		List<CarDataObject> avaliableList = list.GetCanBuyList();
		
		// Null when the group has no car with canBuy set; otherwise each buyable car is equally
		// likely, since the int Range excludes its upper bound.
		if(avaliableList.Count == 0)return null;
		
		int index = UnityEngine.Random.Range(0,avaliableList.Count);
		
		return avaliableList[index];
	}
	
	public int Count(Collection ct)
	{
		return _carDataMap[(int)ct].list.Count;
	}
	
	public int Count()
	{
		// Sums every group's count by iterating the enum values.
		var arr = Enum.GetValues(typeof(Collection));
		int ret = 0;
		foreach(var item in arr)
		{
			ret += Count((Collection)(int)item);
		}
		return ret;
	}
}
