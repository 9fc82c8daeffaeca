/*
 * Drives the garage entry card on the main menu from the player's current tier and from tutorial
 * triggers. Awake subscribes to the tier and tutorial events, and OnDestroy removes the same
 * handlers. Start applies the current tier once. Each tier change shows the tier's equipped car,
 * or else a random car of that tier as a dimmed placeholder, and rebinds the click that opens the
 * garage.
 */
using UnityEngine;

public class MenuGarageControl : MonoBehaviour {
	
	public MenuGarageEntryView view
	{
		get
		{
			return GetComponent<MenuGarageEntryView>();
		}
	}
	
	void Awake()
	{
		UserProfile.onTierUpdate += OnCurrentTierChanged;
		TutorialData.onTriggerActive += OnTriggerActive;
		TutorialData.onTriggerCompleted += OnTriggerDeactive;
	}
	
	void OnDestroy()
	{
		UserProfile.onTierUpdate -= OnCurrentTierChanged;
		TutorialData.onTriggerActive -= OnTriggerActive;
		TutorialData.onTriggerCompleted -= OnTriggerDeactive;
	}
	
	/// <summary>
	/// The first-upgrade step highlights the card at once, while the T2 step first shows the
	/// Guide516 chat and highlights only inside the chat's callback.
	/// </summary>
	void OnTriggerActive (TutorialTriggerStep step)
	{
		if(step == TutorialTriggerStep.UpgradeCarFirst)
		{
			view.ShowHighLight();
			TutriggerUpgradeCarView.step = step;
			TutriggerUpgradeCarView.instance.ShowGarageEntry();
		}
		else if(step == TutorialTriggerStep.UpgradeT2Car)
		{
			TutorialChatView.Load().Show("Guide516",()=>
			{
				TutorialChatView.Load().Hide();
				view.ShowHighLight();
				TutriggerUpgradeCarView.step = step;
				TutriggerUpgradeCarView.instance.ShowGarageEntry();
			});
		}
	}
	
	void OnTriggerDeactive (TutorialTriggerStep step)
	{
		if(step == TutorialTriggerStep.UpgradeCarFirst || step == TutorialTriggerStep.UpgradeT2Car)
		{
			view.HideHighLight();
		}
	}

	void Start()
	{
		OnCurrentTierChanged(UserProfile.currentTier);
	}
	
	private void OnCurrentTierChanged(int tier)
	{
		CarProfile carProfile = GarageProfile.GetEquipedCar(tier);
		if(carProfile != null)
		{
			view.hasCar	= true;
		}
		else
		{
			// With no equipped car, a random car of the tier is built only for display, and hasCar
			// false makes the view darken it.
			CarDataObject	Data	= GameConfig.Instance.CarCollection.RandomInT((CarDataCollection.Collection)tier);
			carProfile = new CarProfile(Data.id,true);
			view.hasCar	= false;
		}
		
		view.carID						= carProfile.typeID;
		// T is passed plus one because the view shows a 1-based tier and indexes its colours with
		// tier-1.
		view.SetCarTierAndScore			(carProfile.T+1,(int)carProfile.score);
		view.SetCarInfo					(carProfile.Constant.logoName,carProfile.Constant.shortName);
		view.SetClickEvent				(()=>
		                                 {
			AudioController.PlayButtonClick();
			// This checks UserProfile.equipedCar, not carProfile; when that is null, the warning
			// for the current tier appears instead of the garage.
			if(UserProfile.equipedCar == null)
			{
				DialogManager.LoadWarningWhenCurrenTierHasNoCar(UserProfile.currentTier);
			}
			else
			{
				GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
				setting.displayCar						= carProfile;
				setting.firstShowPage					= GaragePageController.PageType.Entry;
				SceneController.ToScene					(SceneController.Type.Garage,setting,true,SceneLoadType.Scene);
			}
		                                 });
		view.tipStatus					= MenuGarageEntryView.TipStatus.IsNormal;
	}
}
