using System;
using UnityEngine;

/// <summary>
/// The "my cars" window: one page per tier, the car picked becomes the one used in its tier, a car
/// on its way can be delivered at once for gold, and a car not owned leads to the booth.
/// </summary>
public static class MyCarsController
{
	private static int _lastPage = -1;

	public static event Action<int> delegateOnPageFocused;

	/// <summary>
	/// The tier page shown last, -1 before any.
	/// </summary>
	public static int lastPage
	{
		get { return _lastPage; }
	}

	public static void SwitchTo(int page)
	{
		_lastPage = page;
		if (delegateOnPageFocused != null)
		{
			delegateOnPageFocused(page);
		}
	}

	public static void Select(int carID)
	{
		CarProfile car = GarageProfile.FindCar(carID);
		if (car == null)
		{
			return;
		}
		GarageProfile.EquipCar(carID, null);
		GarageController.myCar = car;
	}

	/// <summary>
	/// Offers to end the car's delivery now for its gold price, less the VIP discount.
	/// </summary>
	public static void ShowDeliverNowDialog(DeliverController.Deliver deliver)
	{
		int gold = Mathf.CeilToInt((float)(deliver.instantDeliverCost * UserProfile.vipFavour.CarDeliverDiscount));
		if (UserProfile.CheckGoldShortOrPopDialog(gold))
		{
			return;
		}
		PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
		PriceDialogSetting setting = new PriceDialogSetting();
		setting.description = StringConfig.GetString("textDeliver");
		setting.gold = deliver.instantDeliverCost;
		setting.finalGold = gold;
		setting.isVIP = UserProfile.isVIP;
		setting.vipLevel = UserProfile.vipLevel;
		setting.onOK = () => DeliverController.PickUp(deliver, true, null);
		dialog.Setup(setting);
		dialog.Show();
	}

	/// <summary>
	/// Offers the booth where the car is sold.
	/// </summary>
	public static void ShowToBoothDialog(CarDataObject car)
	{
		DialogManager.LoadGarageBuyCarDialog(car.id);
	}
}
