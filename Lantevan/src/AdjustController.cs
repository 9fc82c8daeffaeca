/*
 * Drives the garage tuning flow for the selected car part, and keeps all of its state in static
 * fields that the page views share. Setup asks the server for the slot cost and the confirm cost.
 * RefreshItems then builds the list of roll values from the part's current and maximum optimize
 * amounts. AdjustSlot pays for a roll and picks an index into that list, NotifySlotEnd marks the
 * roll finished, and ConfirmAdjust sends the chosen value and its checksum to the server and
 * applies it to the car. Nitro and GearBox values are multiplied by 1000 for the roll list and
 * converted back when they are applied or shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Enum = System.Enum;

public class AdjustController
{
	/// <summary>
	/// RefreshItems rebuilds this list in place and returns this same instance, so any caller
	/// holding the returned list sees later refreshes.
	/// </summary>
	private static List<SafeInteger> _itemList = new List<SafeInteger>();
	/// <summary>
	/// Index into _itemList; currentItemValue, currentItemStatus, NotifySlotEnd and ConfirmAdjust
	/// read it without a bounds check.
	/// </summary>
	private static int _selectedIndex = 0;
	private static int _slotCashCost;
	private static int _confirmGoldCost;
	private static AdjustStatus _status = AdjustStatus.Begin;
	
	
	public static event Action onSlotStart;
	public static event Action onSlotEnd;
	public static event Action onConfirmEnd;
	public static event Action onInitComplete;
	
	
	public static void Setup ()
	{
		// The networking overlay stays up until the response arrives. The costs, the page switch
		// and onInitComplete all happen inside the callback, so listeners see the new costs.
		DialogManager.ShowNetworking ();

		CarAssembly assembly = GarageController.currentAssembly;
		int tier = GarageController.displayCar.T;
		int optimizeCount = GarageController.displayCar.GetOptimizeCount (GarageController.currentAssembly);
		
		DRNetwork.RequestAdjustInit (assembly, tier, optimizeCount, (Lantevan.Jallabex.Protocol.RaceBasic.RspCalibrateInit rsp) => {
			_slotCashCost = rsp.CashCost;
			_confirmGoldCost = rsp.GoldCost;
			_status = AdjustStatus.Begin;
			GaragePageController.ToPage (GaragePageController.PageType.Adjust);
			DialogManager.HideNetworking ();
			if (onInitComplete != null) {
				onInitComplete ();
			}
		});
	}
	
	
	public static int selectedIndex {
		get {
			return _selectedIndex;
		}
	}

	public static List <SafeInteger> RefreshItems ()
	{
		float attributeCarryAmount = 1f;
		CarAssembly carAssembly = GarageController.currentAssembly;
		// Nitro and GearBox amounts are multiplied by 1000 before the spread is built;
		// ConfirmAdjust divides by the same factor and ShowCarRateDialog applies it again for
		// display.
		if (carAssembly == CarAssembly.Nitro || carAssembly == CarAssembly.GearBox) {
			attributeCarryAmount = 1000.0f;
		}
		
		float maxAttributeAdd = GarageController.displayCar.GetMaxAssemblyOptimizeAdd (GarageController.currentAssembly) * attributeCarryAmount;
		float currentAttributeAdd = (GarageController.displayCar.GetAssemblyOptimizeAdd (GarageController.currentAssembly) + 
			GarageController.displayCar.GetBasicValueAdd (GarageController.currentAssembly)) * attributeCarryAmount;

		// The roll range is 2% to 8% of the maximum, and near the cap it shrinks to the remaining
		// distance. With max 1000 and current 970 the distance is 30, which is below 80, so min
		// becomes Min(30, 1000*(0.1-0.03)) = 30 and max becomes 30.
		attributeRangeMax = maxAttributeAdd * 0.08f;
		attributeRangeMin = maxAttributeAdd * 0.02f;
		
		float attriDistance = Mathf.Abs (maxAttributeAdd - currentAttributeAdd);
		if (attributeRangeMax > attriDistance) {
			attributeRangeMin = Mathf.Min (attriDistance, maxAttributeAdd * (0.1f - attriDistance / maxAttributeAdd));
			attributeRangeMax = attriDistance;
		}
		
		// A range that is not empty but starts at zero is raised to start at 1.
		if (attributeRangeMin < attributeRangeMax && attributeRangeMin == 0) {
			attributeRangeMin = 1;
		}

		List<int> list = CarCalculateUtil.CalculateAttributeSpread (attributeRangeMin, attributeRangeMax, false);
		_itemList.Clear();
		// Each value is stored with itself as the checksum that ConfirmAdjust later sends to the
		// server.
		for (int i = 0; i < list.Count; i++) {
			int checksum = list [i];
			_itemList.Add (new SafeInteger (list [i], checksum));
		}
		return _itemList;
	}
	
	public static List<SafeInteger> itemList {
		get {
			return _itemList;
		}
	}
	
	/// <summary>
	/// Returns the first index holding the largest value; an empty list, or one with no value above
	/// zero, gives 0.
	/// </summary>
	private static int GetPerfectItemIndex ()
	{
		float maxValue = 0;
		int maxIndex = 0;
		for (int i = 0; i < _itemList.Count; i++) {
			SafeInteger value = _itemList [i];
			if (value.value > maxValue) {
				maxValue = _itemList [i].value;
				maxIndex = i;
			}
		}
		
		return maxIndex;
	}
	
	public static int confirmCost {
		get {
			return _confirmGoldCost;
		}
	}
	
	public static int slotCost {
		get {
			return _slotCashCost;
		}
	}
	
	public static float attributeRangeMax {
		get;
		set;
	}
	
	public static float attributeRangeMin {
		get;
		set;
	}

	public static float attributeMaxValue {
		get;
		set;
	}

	public static AdjustRollItemView.Status currentItemStatus {
		get {
			return GetItemStatus (_itemList [_selectedIndex].value);
		}
	}
	
	public static int currentItemValue {
		get {
			return _itemList [_selectedIndex].value;
		}
	}
	
	/// <summary>
	/// Thresholds sit at 80% and 50% of the way from attributeRangeMin to attributeRangeMax. With a
	/// range of 10 to 40, values of 34 or more are Best, 25 up to 34 are Better, and anything lower
	/// is Good. The bounds are whatever RefreshItems stored last.
	/// </summary>
	public static AdjustRollItemView.Status GetItemStatus (float slotValue)
	{
		float minValue = attributeRangeMin;
		float maxValue = attributeRangeMax;
		
		AdjustRollItemView.Status status = AdjustRollItemView.Status.Good;
		if (slotValue >= Mathf.Lerp (minValue, maxValue, 0.8f)) {
			status = AdjustRollItemView.Status.Best;
		} else if (slotValue >= Mathf.Lerp (minValue, maxValue, 0.5f)) {
			status = AdjustRollItemView.Status.Better;
		} 
		
		return status;
	}
	
	public static void AdjustSlot (Action<int> onDone)
	{
		if (onSlotStart != null) {
			onSlotStart ();
		}
		// Status becomes Adjusting before the server answers; NotifySlotEnd later moves it to
		// Selected.
		_status = AdjustStatus.Adjusting;
		DRNetwork.RequestAdjustCar (slotCost, GarageController.displayCar.T, (RspCalibrateSlot rsp) => {
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentCash;

			// Random.Range with ints excludes the upper bound, so this picks 0 to 9, and the later
			// lookups need _itemList to hold at least ten items.
			_selectedIndex = UnityEngine.Random.Range(0, 10);
			// During the tutorial the roll is forced to the best item once, and the flag is
			// cleared so later rolls are random.
			if (inAjustTutorial == true) {
				_selectedIndex = GetPerfectItemIndex ();
				inAjustTutorial = false;
			}

			// The caller gets the index before the analytics are logged.
			onDone (_selectedIndex);

			DataAnalysis.OptimizeSlot (GarageController.displayCar, GarageController.currentAssembly);
			DataAnalysis.Lose ("Cash", slotCost, "AdjustCar", string.Empty);
		});
	}
	
	public static void NotifySlotEnd ()
	{
		// Relies on AdjustSlot having set _selectedIndex for the current list.
		SafeInteger itemValue = _itemList [_selectedIndex];
		AdjustRollItemView.Status itemStatus = GetItemStatus (itemValue.value);
		if (itemStatus == AdjustRollItemView.Status.Best) {
			AudioController.Play ("slotEnd");
		}
		_status = AdjustStatus.Selected;
		if (onSlotEnd != null) {
			onSlotEnd ();
		}
	}

	public static bool inAjustTutorial = false;

	public static AdjustStatus status {
		get {
			return _status;
		}
	}
	
	public static void ConfirmAdjust ()
	{
		SafeInteger itemValue = _itemList [_selectedIndex];
		CarProfile car = GarageController.displayCar;
		float add = itemValue.value;
		// Undoes the 1000 factor from RefreshItems so the car gets the amount in its own units;
		// the server still receives the scaled value and its checksum.
		if (GarageController.currentAssembly == CarAssembly.Nitro || GarageController.currentAssembly == CarAssembly.GearBox) {
			add /= 1000.0f;
		}

		DialogManager.ShowNetworking ();
		DRNetwork.RequestContirmAdjust (car.uuid, car.T, GarageController.currentAssembly, confirmCost, itemValue.value, itemValue.checkSum, (RspCalibrateComfirm rsp) => {
			DialogManager.HideNetworking ();
			UserProfile.dollor = rsp.CurrentCash;
			UserProfile.gold = rsp.CurrentGold;
			// The next confirm price comes from the response, so CheckHasEnoughGold compares
			// against the updated cost.
			_confirmGoldCost = rsp.NewGoldCost;
			// The score is read before and after the attribute is applied, so the queued dialog
			// can show the change.
			float oldRate = car.score;
			car.AddOptimizeAttribute (GarageController.currentAssembly, add, true);
			float newRate = car.score;
			
			_status = AdjustStatus.Contirmed;
			if (onConfirmEnd != null) {
				onConfirmEnd ();
			}

			// ShowCarRateDialog is an iterator, so calling it only creates the enumerator; none of
			// its body runs until EventQueue iterates it.
			EventQueue.PushAction (ShowCarRateDialog (oldRate, newRate));
			DataAnalysis.OptimizeConfirm (GarageController.displayCar, GarageController.currentAssembly);
		});
		
	}

	private static IEnumerator ShowCarRateDialog (float oldRate, float newRate)
	{
		CarRateUpDialog dialog = DialogManager.LoadDialog <CarRateUpDialog> ();
		CarRateUpDialogSetting setting = new CarRateUpDialogSetting ();
		setting.oldCarRate = oldRate;
		setting.newCarRate = newRate;
		dialog.Setup (setting);
		dialog.Show ();
		// Yields once per loop until the rate dialog is hidden, so the max dialog never opens on
		// top of it.
		while (!dialog.isHidden) {
			yield return 0;
		}
		
		if (GarageController.displayCar.isAssemblyOptimizeMax (GarageController.currentAssembly)) {
			AdjustMaxDialog maxDialog = DialogManager.LoadDialog <AdjustMaxDialog> ();
			
			AdjustMaxDialogSetting maxSetting = new AdjustMaxDialogSetting ();
			maxSetting.carAssembly = GarageController.currentAssembly;
			// attributeMaxValue holds the unscaled amount that CalculateAttributeInfo last stored,
			// so Nitro and GearBox get the 1000 factor before the value is truncated to int.
			float value = attributeMaxValue;

			if (maxSetting.carAssembly == CarAssembly.GearBox || maxSetting.carAssembly == CarAssembly.Nitro) {
				value *= 1000.0f;
			}

			maxSetting.assemblyScore = (int)value; 
			maxSetting.onOK = delegate {
					GaragePageController.Back ();
			};
			maxDialog.Setup (maxSetting);
			maxDialog.Show ();
		}

	}

	
	/// <summary>
	/// Returns unscaled values, unlike RefreshItems, and stores the maximum in attributeMaxValue
	/// for the max dialog shown after a confirm.
	/// </summary>
	public static void CalculateAttributeInfo (out float maxAttribute, out float currentAttribute)
	{
		CarProfile car = GarageController.displayCar;
		maxAttribute = car.GetMaxAssemblyOptimizeAdd(GarageController.currentAssembly);
		currentAttribute = car.GetAssemblyOptimizeAdd(GarageController.currentAssembly) + 
			car.GetBasicValueAdd(GarageController.currentAssembly);
		attributeMaxValue = maxAttribute;
	}
	
	
	public static void ShowQuitDialog ()
	{
		WarningDialog dialog = DialogManager.LoadDialog <WarningDialog> ();
		
		dialog.Setup (new WarningDialogSetting () {
			warning = StringConfig.GetString ("TuneAbandon"),
			onOK = delegate {
				GaragePageController.Back ();
			}
		});

		dialog.Show ();
	}
	
	public static bool CheckHasEnoughCash ()
	{
		if (UserProfile.dollor < _slotCashCost) {
			DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Dollar, _slotCashCost);
			// When cash runs short during the tutorial, the tutorial step is completed and its
			// view destroyed before false is returned.
			if (inAjustTutorial == true)
			{
				inAjustTutorial = false;
				TutriggerUpgradeCarView.instance.DestroySelf();
				TutorialData.CompleteTrigger(TutorialTriggerStep.AjustCar);
			}
			return false;
		}
		return true;
	}
	
	public static bool CheckHasEnoughGold ()
	{
		if (UserProfile.gold < _confirmGoldCost) {
			DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Gold, _confirmGoldCost);
			return false;
		}
		return true;
	}
}
