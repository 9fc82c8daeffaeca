using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The player's cars and the car equipped in each tier. The cars come with the init data; the
/// per-tier choice is kept on the server as the "EquipCars" custom property (a StoreEquipCars).
/// </summary>
public class GarageProfile
{
	private const string EquipCarsKey = "EquipCars";

	private static List<CarProfile> _cars = new List<CarProfile>();
	// Tier to the car type equipped there.
	private static Dictionary<int, int> _equiped = new Dictionary<int, int>();

	public static void Init(ResponseGarage garage)
	{
		_cars = new List<CarProfile>();
		if (garage.Cars != null)
		{
			foreach (CarInfo info in garage.Cars)
			{
				_cars.Add(new CarProfile(info, true));
			}
		}
		// The server's equipped car counts for its tier until the stored choice says otherwise.
		CarProfile car = FindCar(garage.EquipedCarId);
		if (car != null && !_equiped.ContainsKey(car.T))
		{
			_equiped[car.T] = car.typeID;
		}
	}

	public static void ReqServerData()
	{
		DRNetwork.RequestCustomProperty(CustomAction.GET, EquipCarsKey, null, binary =>
		{
			if (binary == null || binary.Count == 0)
			{
				return;
			}
			StoreEquipCars store = StorageManager.binaryToTBase<StoreEquipCars>(binary.ToArray());
			if (store == null || store.EquipCars == null)
			{
				return;
			}
			foreach (KeyValuePair<byte, int> pair in store.EquipCars)
			{
				_equiped[pair.Key] = pair.Value;
			}
		});
	}

	/// <summary>
	/// Makes the car the one used in its tier and stores the choice on the server.
	/// </summary>
	public static void EquipCar(int typeID, Action onDone)
	{
		CarProfile car = FindCar(typeID);
		if (car != null)
		{
			_equiped[car.T] = typeID;
		}
		StoreEquipCars store = new StoreEquipCars();
		store.EquipCars = new Dictionary<byte, int>();
		foreach (KeyValuePair<int, int> pair in _equiped)
		{
			store.EquipCars[(byte)pair.Key] = pair.Value;
		}
		DRNetwork.RequestCustomProperty(CustomAction.PUT, EquipCarsKey, new List<byte>(StorageManager.TBaseToBinary(store)), binary =>
		{
			if (onDone != null)
			{
				onDone();
			}
		});
	}

	public static void AddCar(CarProfile car)
	{
		if (FindCarByUUID(car.uuid, false) == null)
		{
			_cars.Add(car);
		}
	}

	public static int TotalCarCount
	{
		get { return _cars.Count; }
	}

	public static CarProfile FindCar(int typeID)
	{
		return _cars.Find(car => car.typeID == typeID);
	}

	/// <summary>
	/// logIfMissing reports a uuid that should be in the garage but is not.
	/// </summary>
	public static CarProfile FindCarByUUID(string uuid, bool logIfMissing = false)
	{
		CarProfile found = _cars.Find(car => car.uuid == uuid);
		if (found == null && logIfMissing)
		{
			UnityEngine.Debug.LogError("No car in the garage with uuid " + uuid);
		}
		return found;
	}

	public static List<CarProfile> GetCars(int tier)
	{
		return _cars.FindAll(car => car.T == tier);
	}

	public static bool IsOwned(int typeID)
	{
		return FindCar(typeID) != null;
	}

	public static bool IsOwnedOrOnDeliver(int typeID)
	{
		return IsOwned(typeID) || DeliverController.Contains(typeID);
	}

	public static bool HasCarInTier(int tier)
	{
		return _cars.Exists(car => car.T == tier);
	}

	public static CarProfile GetEquipedCar(int tier)
	{
		int typeID;
		return _equiped.TryGetValue(tier, out typeID) ? FindCar(typeID) : null;
	}

	/// <summary>
	/// The car in a garage grid; the common grid holds the current tier's car.
	/// </summary>
	public static CarProfile GetEquipedCar(CarGridType grid)
	{
		return GetEquipedCar(UserProfile.currentTier);
	}

	public static bool HasEquipedCar(int tier)
	{
		return GetEquipedCar(tier) != null;
	}

	/// <summary>
	/// True when the tier has an equipped car; otherwise the buy-a-car tip is shown.
	/// </summary>
	public static bool CheckHasEqupedCarOrPopDialog(int tier, Action onCancel = null)
	{
		if (HasEquipedCar(tier))
		{
			return true;
		}
		DialogManager.LoadWarningWhenCurrenTierHasNoCar(tier, onCancel);
		return false;
	}

	/// <summary>
	/// The car of the last login-reward day: one of the current tier's buyable cars the player
	/// neither owns nor waits for, or null when there is none.
	/// </summary>
	public static CarDataObject FindLoginRewardCar()
	{
		CarDataCollection.CarDataObjectList list = GameConfig.Instance.CarCollection.GetCarList((CarDataCollection.Collection)UserProfile.currentTier);
		List<CarDataObject> candidates = list.GetCanBuyList().FindAll(car => !IsOwnedOrOnDeliver(car.id));
		if (candidates.Count == 0)
		{
			return null;
		}
		return candidates[UnityEngine.Random.Range(0, candidates.Count)];
	}

	/// <summary>
	/// The tier's cars for the car picker, best score first.
	/// </summary>
	public static List<PickingCarPanelView.PickingCarItemSetting> GeneratePickingCarlSettingList(int tier)
	{
		List<CarProfile> cars = GetCars(tier);
		cars.Sort((a, b) => b.score.CompareTo(a.score));
		List<PickingCarPanelView.PickingCarItemSetting> settings = new List<PickingCarPanelView.PickingCarItemSetting>();
		foreach (CarProfile car in cars)
		{
			PickingCarPanelView.PickingCarItemSetting setting = new PickingCarPanelView.PickingCarItemSetting();
			setting.carID = car.typeID;
			setting.tNumber = car.T + 1;
			setting.carScore = (int)car.score;
			setting.carType = car.Constant.types;
			setting.logoName = car.Constant.logoName;
			settings.Add(setting);
		}
		return settings;
	}
}
