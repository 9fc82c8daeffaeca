/*
 * Holds the server's discount info for decals and cars, and the local end time of each sale keyed
 * by item ID. Init stores the info, removes sales for cars the player already owns, then records
 * end times from each item's remaining seconds. The decalItems and carItems properties return the
 * info's own dictionaries, so the Remove methods change the stored server data as well as the
 * end-time maps.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using System;
public class DiscountController
{
	private static Dictionary <int, DateTime> _targetDecalTime = new Dictionary<int, DateTime> ();
	private static Dictionary <int, DateTime> _targetCarTime = new Dictionary<int, DateTime> ();
	private static DiscountInfo _discountInfo;

	public static void Init (DiscountInfo discountInfo)
	{
		_discountInfo = discountInfo;
		_targetDecalTime.Clear ();
		_targetCarTime.Clear ();
		
		// Filtering runs before the end times are built, so cars the player already owns never get
		// a sale timer.
		FilterCarItems ();
		
		if (decalItems != null) {
			foreach (short decalID in decalItems.Keys) {
				// End times are fixed against the local clock at Init, so they count down from
				// that moment.
				_targetDecalTime.Add (decalID, DateTime.Now + TimeSpan.FromSeconds (decalItems [decalID].RemainSeconds));
			}
		}
		
		if (carItems != null) {
			foreach (short carID in carItems.Keys) {
				_targetCarTime.Add (carID, DateTime.Now + TimeSpan.FromSeconds (carItems [carID].RemainSeconds));
			}
		}
	}

	private static void FilterCarItems ()
	{
		if (carItems == null) {
			return;
		}
		// Goes through garage groups 0 to 5 and deletes each owned car's ID from the sale list.
		for (int i = 0; i < 6; i++) {
			List <CarProfile> cars = GarageProfile.GetCars (i);
			for (int j = 0; j < cars.Count; j++) {
				short carID = (short)cars [j].Constant.id;
				if (carItems.ContainsKey (carID)) {
					carItems.Remove (carID);
				}
			}
		}
	}

	public static TimeSpan GetRemainTimeOfDecal (int decalID)
	{
		// An unknown ID gives zero, and an end time that has passed gives a negative span.
		if (!_targetDecalTime.ContainsKey (decalID)) {
			return TimeSpan.Zero;
		}
		
		return _targetDecalTime [decalID] - DateTime.Now;
	}

	public static TimeSpan GetRemainTimeOfCar (int carID)
	{
		if (!_targetCarTime.ContainsKey (carID)) {
			return TimeSpan.Zero;
		}
		
		return _targetCarTime [carID] - DateTime.Now;
	}

	public static Dictionary<short, DiscountDecalItem> decalItems {
		get {
			if (_discountInfo == null) {
				return null;
			}

			return _discountInfo.Decals;
		}
	}

	public static bool HasCarSale (int carID)
	{
		// Also rejects cars now in the garage, because the filter in Init covers only cars owned
		// at that time.
		return carItems != null && carItems.ContainsKey ((short)carID) && GarageProfile.FindCar (carID) == null;
	}

	public static bool hasDecalSale {
		get {
			return decalItems != null && decalItems.Count > 0;
		}
	}

	public static void RemoveDecalSale (int decalID)
	{
		if (decalItems == null) {
			return;
		}
		
		decalItems.Remove ((short)decalID);
		_targetDecalTime.Remove (decalID);
	}

	public static bool hasDecalSaleForCurrentCar 
	{
		get 
		{
			var decals = decalItems;
			foreach (var decalItem in decals.Values)
			{
				// True when any sale decal is not on myCar yet but is listed as available for
				// myCar's Constant.
				if (!GarageController.myCar.ContainsDecal(decalItem.Id) && GarageController.myCar.Constant.ContainsAvaliableDecal(decalItem.Id))
				{
					return true;
				}
			}

			return false;
		}
	}

	public static DiscountDecalItem FindDecalItem (int decalID)
	{
		if (decalItems == null) {
			return null;
		}
		
		if (!decalItems.ContainsKey ((short)decalID)) {
			return null;
		}
		
		return decalItems [(short)decalID];
	}

	public static Dictionary <short, DiscountCarItem > carItems {
		get {
			if (_discountInfo == null) {
				return null;
			}

			return _discountInfo.Cars;
		}
	}

	public static DiscountCarItem FindCarItem (int carID)
	{
		if (carItems == null) {
			return null;
		}
		
		if (!carItems.ContainsKey ((short)carID)) {
			return null;
		}
		
		return carItems [(short)carID];
	}

	public static bool hasCarSale {
		get {
			return carItems != null && carItems.Count != 0;
		}
	}

	public static void RemoveCarSale (int carID)
	{
		if (carItems == null) {
			return;
		}
		
		carItems.Remove ((short)carID);
		// Init stored keys taken from short IDs, so the ID goes through short before int to hit
		// the same key.
		_targetCarTime.Remove ((int)(short)carID);
	}
}
