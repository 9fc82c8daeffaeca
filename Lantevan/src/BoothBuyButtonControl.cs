/*
 * Keeps the booth's buy button view in step with the displayed car and with booth events. Load
 * creates the BoothBuyButton view and attaches this controller to the same object. Awake then
 * subscribes to five BoothController and DeliverController events, and OnDestroy removes the same
 * five handlers. OnCarChanged sets visibility, lock state, prices and click actions for the car.
 * The other handlers only hide, show or toggle touchability as ownership, orders, deliveries and
 * UI visibility change.
 */
using UnityEngine;
using Lantevan;

public class BoothBuyButtonControl : MonoBehaviour
{
	#region Public Functions
	public static BoothBuyButtonControl Load()
	{
		BoothBuyButton view = BoothBuyButton.Load();
		return view.gameObject.AddComponent<BoothBuyButtonControl>();
	}
	#endregion

	#region Private Functions
	void Awake()
	{
		BoothController.delegateOnUIVisible += OnUIVisible;
		BoothController.delegateOnBuyButtonAble += OnBuyButtonAble;
		DeliverController.delegateOnDeliverDone += OnDeliverDone;
		BoothController.delegateOnCarOrdered += OnOrdered;
		BoothController.delegateOnCarChanged += OnCarChanged;
        // The car-changed event fires only when the id changes, so the view is set up here once
        // for the car that is already on display.
        OnCarChanged(BoothController.displayCarID);
	}

	void OnDestroy()
	{
		BoothController.delegateOnUIVisible -= OnUIVisible;
		BoothController.delegateOnBuyButtonAble -= OnBuyButtonAble;
		DeliverController.delegateOnDeliverDone -= OnDeliverDone;
		BoothController.delegateOnCarOrdered -= OnOrdered;
		BoothController.delegateOnCarChanged -= OnCarChanged;
	}

	/// <summary>
	/// Showing again does not refresh prices or click actions; it reveals the button only when the
	/// displayed car is neither in the garage nor waiting for delivery.
	/// </summary>
	void OnUIVisible(bool isUIVisible)
	{
		if (isUIVisible == true)
		{
			CarProfile car = GarageProfile.FindCar(BoothController.displayCarID);
			bool isOrdered = (DeliverController.GetDeliver(BoothController.displayCarID) != null);
			if (car == null && isOrdered == false)
			{
				view.Show();
			}
		}
		else
		{
			view.Hide();
		}
	}

	/// <summary>
	/// Hides only when the ordered type is the displayed car and a delivery for it now exists.
	/// </summary>
	void OnOrdered(int carType)
	{
		if (BoothController.displayCarID == carType)
		{
			DeliverController.Deliver deliver = DeliverController.GetDeliver(carType);
			if (deliver != null)
			{
				view.Hide();
			}
		}
	}

	void OnBuyButtonAble(bool isEnable)
	{
		view.buyButtonDollar.touchableObject.isTouchAble = isEnable;
		view.buyButtonGold.touchableObject.isTouchAble = isEnable;
	}

	void OnDeliverDone(DeliverController.Deliver deliver)
	{
		if (BoothController.displayCarID == deliver.car.typeID)
		{
			view.Hide();
		}
	}

	/// <summary>
	/// Returns without touching the view when the id has no config entry. An owned car, or one
	/// already being delivered, hides the button. A car in an unlocked tier, or one with a discount
	/// item, gets buttons that order it. Any other car shows the same prices, but its buttons only
	/// show the unlock tip.
	/// </summary>
	void OnCarChanged(int displayCarID)
	{
		CarProfile car = null;
		CarDataObject carData = GameConfig.Instance.CarCollection.FindByID(displayCarID);
		if (carData == null)
		{
			return;
		}
        
	    var carItem = DiscountController.FindCarItem(carData.id);
		car = GarageProfile.FindCar(displayCarID);
		if (car == null)
		{
			if (DeliverController.Contains(displayCarID))
			{
				view.Hide();
			}
			else
			{
                
				if (UserProfile.IsTierUnlocked(carData.T) || carItem != null)
				{
					view.isLocked = false;
					// Dollar status when the car has a positive dollar price, gold otherwise.
					view.currencyStatus = (carData.costDollors > 0) ? BoothBuyButton.CurrencyStatus.Dollar : BoothBuyButton.CurrencyStatus.Gold;
					float dollor =  1f;
					// Gold takes the discount item's Discount, or 1 when there is no item, while
					// dollars are passed 1 here.
					var gold = carItem == null ? 1 : carItem.Discount;
					view.SetCostDollar(carData.costDollors * UserProfile.vipFavour.CarPurchaseDiscount, dollor);
					view.SetCostGold(carData.costGolds * UserProfile.vipFavour.CarPurchaseDiscount, gold);
					view.buyButtonDollar.touchableObject.SetClickEvent(() => BoothController.OrderCarByDollars());
					view.buyButtonGold.touchableObject.SetClickEvent(() => BoothController.OrderCarByGolds());
					view.Show();
					// Any Discount below 1 starts a countdown of the car's remaining discount
					// time, for example 0.8. A value of 1, including the no-item default, does
					// not.
					if (gold < 1 )
					{
						view.StartTimeCount(DiscountController.GetRemainTimeOfCar(carData.id), () => {});
					}
				}
				else
				{
					// locked for current displayed car 
                    
		            view.isLocked = true;
				    view.currencyStatus = (carData.costDollors > 0) ? BoothBuyButton.CurrencyStatus.Dollar : BoothBuyButton.CurrencyStatus.Gold;
					float  dollor = 1 ;
					var gold = carItem ==null? 1 : carItem.Discount;
					view.SetCostDollar(carData.costDollors * UserProfile.vipFavour.CarPurchaseDiscount, dollor);
					view.SetCostGold(carData.costGolds * UserProfile.vipFavour.CarPurchaseDiscount, gold);
					view.buyButtonDollar.touchableObject.SetClickEvent(() => BoothUI.BeatUnlockTip());
					view.buyButtonGold.touchableObject.SetClickEvent(() => BoothUI.BeatUnlockTip());
					view.Show();
                    if (gold < 1 )
					{
						view.StartTimeCount(DiscountController.GetRemainTimeOfCar(carData.id), () => {});
					}
                }
				
			}
		}
		else
		{
			view.Hide();
		}
	}

    /// <summary>
    /// Looked up on each access; Load puts this component on the view's own object, so the lookup
    /// finds the view there.
    /// </summary>
    BoothBuyButton view
    {
        get
        {
            return this.GetComponent<BoothBuyButton>();
        }
    }
	#endregion
}
