using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car picker of the garage's entry page: the player's cars tier by tier, the one picked
/// becomes the car used in its tier, and the dealership button opens the booth on the car shown.
/// </summary>
public class GarageMainPanelControl : MonoBehaviour
{
	private List<CarProfile> _cars = new List<CarProfile>();

	public GarageSelectCarPanelView view
	{
		get { return GetComponent<GarageSelectCarPanelView>(); }
	}

	private void Awake()
	{
		GaragePageController.delegateOnPageChange += OnPageChanged;
		GarageController.delegateOnMyCarChanged += OnCarChanged;
		view.delegateOnCarSelected += OnCarSelected;
		view.SetDealerShipEvent(ToBooth);
		view.SetSelectTierEvent(isUp =>
		{
			if (isUp && GarageController.displayCar != null)
			{
				ShowTier(GarageController.displayCar.T);
			}
		});
		for (int i = 0; i < 6; i++)
		{
			int tier = i;
			view.GetTabItem(i).SetClickEvent(() => ShowTier(tier));
		}
		view.gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		GarageController.delegateOnMyCarChanged -= OnCarChanged;
	}

	private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		if (from == GaragePageController.PageType.Entry)
		{
			view.Hide();
		}
		if (to == GaragePageController.PageType.Entry)
		{
			view.Show();
			OnCarChanged(GarageController.displayCar);
		}
	}

	private void OnCarChanged(CarProfile car)
	{
		if (car != null)
		{
			view.isDealShipVisiable = !GarageProfile.IsOwned(car.typeID);
			view.LocateCarTo(_cars.IndexOf(car));
		}
	}

	private void ShowTier(int tier)
	{
		view.SelectTier(tier);
		view.RemoveAllCars();
		_cars = GarageProfile.GetCars(tier);
		for (int i = 0; i < _cars.Count; i++)
		{
			int index = i;
			GarageSelectCarItemView item = view.AddCar();
			item.SetCar(_cars[i]);
			item.SetClickEvent(() => view.SelectCar(index));
		}
		view.LocateCarTo(_cars.IndexOf(GarageController.displayCar));
	}

	/// <summary>
	/// The picked car is shown and becomes the one used in its tier.
	/// </summary>
	private void OnCarSelected(int index)
	{
		CarProfile car = _cars[index];
		GarageProfile.EquipCar(car.typeID, null);
		GarageController.myCar = car;
	}

	private void ToBooth()
	{
		BoothController.displayCarID = GarageController.displayCar.typeID;
		SceneController.ToScene(SceneController.Type.Booth, null, true, SceneLoadType.Scene);
	}

	public static GarageMainPanelControl Load()
	{
		return GarageSelectCarPanelView.Load().gameObject.AddComponent<GarageMainPanelControl>();
	}
}
