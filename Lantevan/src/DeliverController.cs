/*
 * Tracks cars that have been bought but not yet delivered, keeping at most one per car type ID. It
 * moves each car into the garage when its timer ends or the player pays to take it early. Setup
 * rebuilds the map from the login data, and AddDeliver registers each entry and schedules a
 * real-time delayed PickUp for its remaining duration. PickUp asks the server to release the car;
 * the callback removes any sale for that car type, adds the car to the garage, drops the map
 * entry, and either equips the car or queues an arrival dialog. PushToNotification schedules
 * device notifications for the pending arrival times.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public static class DeliverController
{
	public class Deliver
	{
		/// <summary>
		/// Absolute local time, fixed at construction as DateTime.Now plus the remaining duration;
		/// restTime turns negative once this time passes.
		/// </summary>
		public readonly DateTime targetTime;
		public readonly int instantDeliverCost;
		public readonly CarProfile car;

		public Deliver (CarProfile car, TimeSpan remainTime, int instantDeliverCost)
		{
			this.car = car;
			this.targetTime = DateTime.Now + remainTime;
			this.instantDeliverCost = instantDeliverCost;
		}

		public TimeSpan restTime {
			get {
				return targetTime - DateTime.Now;
			}
		}
	}

	public static event Action <Deliver> delegateOnDeliverDone;

	/// <summary>
	/// key is car type id (not equiped)
	/// </summary>
	private static Dictionary <int, Deliver> _deliverMap = new Dictionary<int, Deliver> ();

	public static void Setup (ResponseInit initData)
	{
		// Clearing first means a repeated Setup replaces the entries rather than merging with
		// them.
		_deliverMap.Clear ();
		CarDeliverInfos carDelivers = initData.Garage.CarDeliverInfos;
		var deliverInfoList = carDelivers.DeliverInfos;
		foreach (var carDeliverInfo in deliverInfoList.Values) {
			CarProfile car = new CarProfile (carDeliverInfo.BoughtCar, true);
			// LeftDuration is read as milliseconds.
			Deliver deliver = new Deliver (car, TimeSpan.FromMilliseconds (carDeliverInfo.LeftDuration), carDeliverInfo.InstantDeliverCost);
			AddDeliver (deliver);
		}
	}

	public static int FindBestTierOnDeliver ()
	{
		// Returns 0 when nothing is being delivered.
		int result = 0;
		foreach (var key in keys) {
			int carTier = GetDeliver (key).car.T;
			if (carTier > result) {
				result = carTier;
			}
		}

		return result;

	}
	
	public static bool Contains (int carTypeID)
	{
		return _deliverMap.ContainsKey (carTypeID);
	}

	public static bool hasDeliver {
		get {
			return _deliverMap.Count > 0;
		}
	}

	/// <summary>
	/// Get all carType id in delivering
	/// </summary>
	public static Dictionary <int, Deliver>.KeyCollection keys {
		get {
			return _deliverMap.Keys;
		}
	}

	public static Deliver GetDeliver (int carTypeID)
	{
		Deliver d = null;
		_deliverMap.TryGetValue(carTypeID, out d);
		return d;
	}

	/// <summary>
	/// Get delivers of cars of the given tier
	/// </summary>
	public static List <DeliverController.Deliver> GetDeliversByTier (int tier)
	{
		List<Deliver> result = new List<Deliver> ();
		foreach (var item in _deliverMap.Values) {
			int carTier = item.car.T;
			if (carTier == tier) {
				result.Add (item);
			}
		}

		return result;
	}
	
	public static void PickUp (Deliver deliver, bool isInstance = false, Action onDone = null)
	{
		int carTypeID = deliver.car.typeID;
		// A deliver already removed from the map is ignored with a warning, such as when the timer
		// fires after an instant pickup.
		if (!Contains (carTypeID)) {
			Debug.LogWarning (carTypeID + " is not in deliver");
			return;
		}
		
		DialogManager.ShowNetworking ();
		
		DRNetwork.PickUpCar (deliver.car.uuid, deliver.car.T, isInstance, delegate(ResponsePickupCar rsp) {
			DialogManager.HideNetworking ();
			DiscountController.RemoveCarSale (carTypeID);
			GarageProfile.AddCar (deliver.car);
			_deliverMap.Remove (carTypeID);
			// Gold is updated only for an instant pickup; a timed pickup leaves it unchanged.
			if (rsp.InstantPick) {
				UserProfile.gold = rsp.CurrentGold;
			}

			// If the tier already has an equipped car, the new one waits for an arrival dialog.
			// Otherwise it is equipped, and the menu changes tier only when it is on the Main page
			// and the current tier matches the car's.
			if (GarageProfile.HasEquipedCar (deliver.car.T)) {
				// tips 
				AddArrivedTriggerEvent (deliver);
			} else {
				// instant enter
				GarageProfile.EquipCar (deliver.car.typeID, delegate {
					if (UserProfile.currentTier == deliver.car.T && SceneController.current == SceneController.Type.Menu
						&& MenuDirector.currentPage == MenuDirector.PageType.Main) {
						MenuControl.ChangeTier (deliver.car.T);
					}
				});
			}
			
			if (delegateOnDeliverDone != null) {
				delegateOnDeliverDone (deliver);
			}
			
			if (onDone != null) {
				onDone ();
			}
		});

		// These analytics run right after the request is sent, not in the callback, so they are
		// logged before the server confirms; restTime is what remained at that moment.
		if (isInstance) {
			DataAnalysis.LogDeliverCar (deliver.car.Constant, (int)deliver.restTime.TotalSeconds);
			DataAnalysis.Lose ("Gold", deliver.instantDeliverCost, "DeliverCar", string.Empty);
		}
	}

	private static void AddArrivedTriggerEvent (Deliver deliver)
	{
		TriggerEvent arrivedEvent = new TriggerEvent ();
		arrivedEvent.condition = () => {
			// && binds tighter than ||, so this reads as (Menu scene and Main page) or Garage
			// scene.
			return SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Main
			|| SceneController.current == SceneController.Type.Garage;
		};
		
		arrivedEvent.action = () => {
			CarDeliverDoneDialog.Load (deliver.car);
		};
		
		EventManager.AddTriggerEvent (arrivedEvent);
	}

	public static void AddDeliver (Deliver deliver)
	{

		int carTypeID = deliver.car.typeID;
		// A second deliver for the same car type is dropped, and the first entry keeps its timer.
		if (Contains(carTypeID)) {
			return;
		}

		_deliverMap.Add (carTypeID, deliver);
		// The delay is recomputed from targetTime at this point, so a past target gives zero or a
		// negative delay; the car uuid is passed to the timer with the callback.
		GameTimer.INSTANCE.ExcuteDelayWithRealTime (delegate {
			PickUp (deliver);
		}, (float)(deliver.targetTime - DateTime.Now).TotalSeconds, deliver.car.uuid);
	}

	public static void PushToNotification()
	{
        foreach (int carTypeId in keys)
        {
			// Cars already in the garage get no notification.
			if (GarageProfile.FindCar(carTypeId) != null) continue;
            Deliver car  = GetDeliver (carTypeId);
            OffLineNotificationController.Notification notification = new OffLineNotificationController.Notification();
            notification.message = "Car Deliver is done!";
            notification.title = "Car Deliver is done!";
            notification.ticker = "Car Deliver is done!-ticker";
            notification.targetTime = car.targetTime;
            notification.requestCode = OffLineNotificationController.RequestCodeDeliver;
            OffLineNotificationController.Add(notification);
        }
       
	}
}
