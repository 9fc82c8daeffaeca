/*
 * Shows a dealership button while the displayed car's type is not owned and hides it otherwise.
 * Clicking opens the Booth scene on that car's type, or on a random car of the same tier when the
 * type can't be bought. Subscriptions made in Awake are removed in OnDestroy, and Load builds the
 * view prefab and attaches this controller to it.
 */
using System;
using System.Linq;
using UnityEngine;

public class GarageDealerShipControl : MonoBehaviour
{

		private void Awake ()
		{
				GaragePageController.delegateOnPageChange += OnPageChanged;
				GarageController.delegateOnMyCarChanged += OnCarChanged;
				this.view.SetClickEvent (() => {


						var carProfile = GarageController.displayCar;
						if(!carProfile.Constant.canBuy){
								var randomIndex=BoothController.GetRandomCarInTier(carProfile.T);
								BoothController.displayCarID = randomIndex;
						}else{
								BoothController.displayCarID = carProfile.typeID;
						}
						SceneController.ToScene (SceneController.Type.Booth, null, true, SceneLoadType.Scene);
				});
		}

		private void OnDestroy ()
		{
				GaragePageController.delegateOnPageChange -= OnPageChanged;
				GarageController.delegateOnMyCarChanged -= OnCarChanged;
		}

		void OnPageChanged (GaragePageController.PageType from, GaragePageController.PageType to)
		{
				// Leaving Empty or Entry hides the button; arriving at Entry decides again from
				// displayCar.
				switch (from) {
				case GaragePageController.PageType.Empty:	
						view.Hide ();
						break;
				case GaragePageController.PageType.Entry:	
						view.Hide ();
						break;
				}
		
				switch (to) {
				case GaragePageController.PageType.Entry:	
						OnCarChanged (GarageController.displayCar);
						break;
				}
		

		}
	
		void OnCarChanged (CarProfile car)
		{
				if (car == null) {return;}
			
				if (! GarageProfile.IsOwned (car.typeID)) {
						view.Show ();
						return;
				}
				view.Hide ();
		
		
		}
		/// <summary>
		/// Looked up with GetComponent on every access rather than cached.
		/// </summary>
		public  GarageDealerShipView view {
				get { return this.GetComponent<GarageDealerShipView>() ; }
		}
		
		public static GarageDealerShipControl Load ()
		{				
				var view = GarageDealerShipView.Load ();
				
				return view.gameObject.AddComponent<GarageDealerShipControl> ();
		}
}
