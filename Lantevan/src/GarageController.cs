/*
 * Keeps the garage's shared state: which car is on show (the player's, a friend's or a league car,
 * picked by the current scene), which assembly is selected and the chosen master level, and raises
 * static events when these change. The upgrade path runs from UpradeAssembly's dollar price dialog
 * through OnConfirmUpgrade to ConfirmUpgrade, whose server response registers a timed Deliver with
 * UpgradeController. DeliverRightNow and AutoUpgradeWithoutConfirm spend gold to pick that Deliver
 * up at once. Paint, decal and plate purchases check totals held by CustomizeOrderRecoder, then
 * send a request and copy gold and dollor back from the response. Most members read displayCar and
 * _currentAssembly, so a car and an assembly must be in place before they are called.
 */
using System.Collections;
using System;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public static class GarageController
{
		/// <summary>
		/// The three car fields back displayCar; which one it returns depends on
		/// SceneController.current at the moment of the read, not on which one was set last.
		/// </summary>
		static CarProfile _friendCar;
		static CarProfile _myCar;
		static CarProfile _leagueCar;
		/// <summary>
		/// Written only through masterLevel so that delegateOnMasterSelected fires; read by the
		/// gold cost, the random stat gain and the power and gear previews.
		/// </summary>
		static int _masterLevel;
		/// <summary>
		/// Raised by all three car setters (myCar, friendCar and leagueCar), not only when the
		/// player's own car changes.
		/// </summary>
		public static event Action<CarProfile> delegateOnMyCarChanged;
		public static event Action<CarAssembly> delegateOnAssemblySelected;
		public static event Action<CarProfile,CarAssembly> delegateOnUpgradeBegin;
		public static event Action<int> delegateOnMasterSelected;
		public static event Action<TouchWrapper> delegateOnScreenDown;
		public static event Action<TouchWrapper> delegateOnScreenMove;
		public static event Action<TouchWrapper> delegateOnScreenUp;
		/// <summary>
		/// Price dialogs raise this with false while they are open and with true from their onNo
		/// callback, but only when a listener is attached.
		/// </summary>
		public static event Action<bool> delegateOnTutorialCommonDialogVisible;
		public static event Action<int> delegateOnAniDoneForTutorial;
		public static event Action<Color,int> delegateOnConfirmDesign;
		public static event Action<CarProfile> onCarMoveOut;
	
		public static void NotifyCarMoveout (CarProfile profile)
		{
				if (onCarMoveOut != null) {
						onCarMoveOut (profile);
				}
		}
	
		#region Method

		/// <summary>
		/// The field is assigned before the event fires, so listeners already read the new value
		/// from currentAssembly.
		/// </summary>
		public static void SelectAssembly (CarAssembly assembly)
		{
				_currentAssembly = assembly;
				if (delegateOnAssemblySelected != null) {
						delegateOnAssemblySelected (assembly);
				}
		}

		/// <summary>
		/// Body is the selection until SelectAssembly is first called.
		/// </summary>
		static  CarAssembly _currentAssembly = CarAssembly.Body;
		public static CarAssembly currentAssembly {
				get{ return _currentAssembly;}
		}

		public static bool isCurrentAssemblyLocked {
				get {
						// During the new-user tutorial, while tier 0 has unlockNpcIndex below 2,
						// only level-0 assemblies stay open; for example level 0 gives false and
						// level 2 gives true. Outside that window nothing is locked.
						if (TutorialData.isNewUser && CareerData.GetCareerInTier (0).unlockNpcIndex < 2) {
								if (currentAssemblyLevel == 0) {
										return false;
								} else {
										return true;
								}
						}
						return false;
				}
		}

		public static int currentAssemblyDollorCost {
				get {
						// Cost of going from the current level to the next; unlike
						// currentAssemblyLevel this has no null check for displayCar.
						return displayCar.Constant.GetAssemblyUpgradeCostByDollor (currentAssembly, currentAssemblyLevel);
				}
		}

		public static int currentMasterGoldCost {
				get{ 
						// The master gold cost depends on the car's tier T, the assembly and
						// masterLevel, so it changes as soon as masterLevel is set.
						int data = UpgradeMasterData.GetGoldCost (displayCar.T,currentAssembly,masterLevel);
						return data;
				}
		}
		/// <summary>
		/// Returns the assembly with the lowest level, scanning in enum value order with Body as
		/// the seed; because the test is strictly less-than, ties keep the earlier one, e.g. Body
		/// 3, Engine 1, Tires 1 gives whichever of Engine and Tires comes first.
		/// </summary>
		public static CarAssembly preferAssembly{
				get{
						Array _assemblys = Enum.GetValues (typeof(CarAssembly));
						CarAssembly result = CarAssembly.Body;
						int max = displayCar.GetLevel (CarAssembly.Body);
						for (int i = 0; i < _assemblys.Length; i++) {
								CarAssembly it = (CarAssembly)_assemblys.GetValue (i);
								int level = displayCar.GetLevel (it);
								if (level < max) {
										max = level;
										result = it;
								}
						}
						return result;
				}
		}

		public static int currentAssemblyLevel {
				get {
						// With no displayed car the level reads as 0, which
						// isCurrentAssemblyLocked then treats as unlocked.
						if (displayCar == null) {
								return 0;
						}
						return displayCar.GetLevel (_currentAssembly);
				}
		}

		/// <summary>
		/// Offers to finish the pending delivery for the shown car and current assembly at once for
		/// gold; returns true as soon as the dialog is shown, not when the pickup completes, and
		/// false when there is no delivery or gold is short.
		/// </summary>
		public static bool DeliverRightNow ()
		{
				var assembly = _currentAssembly;
				var carProfile = displayCar;
				var deliver = UpgradeController.FindDeliver (carProfile.uuid, assembly);
				if (deliver == null) {
						UnityEngine.Debug.Log ("Can not find deliver,uuid=" + carProfile.uuid + ",assembly=" + assembly);
						return false;
				}
		
				// The VIP discount is applied and rounded up, e.g. 25 gold at 0.9 gives 22.5 and
				// so 23.
				var gold = Mathf.CeilToInt ((float)(deliver.instantDeliverCost * UserProfile.vipFavour.CarDeliverDiscount));

				// CheckGoldShortOrPopDialog returns true when gold is short and it has shown its
				// own dialog, so true means stop here.
				if (UserProfile.CheckGoldShortOrPopDialog (gold)) {
						return false;
				}

				PriceDialog dialog = DialogManager.LoadDialog<PriceDialog> ();
				PriceDialogSetting setting = new PriceDialogSetting ();
				setting.description = StringConfig.GetString ("textUpgrade");
				setting.title = "DialogTitleUpgrade";
				// The dialog gets the undiscounted price in gold and the charged price in
				// finalGold.
				setting.gold = deliver.instantDeliverCost;
				setting.isVIP = UserProfile.isVIP;
				setting.vipLevel = UserProfile.vipLevel;
				setting.finalGold = gold;
				// The networking indicator stays up until PickUp calls back.
				setting.onOK = () => {
						DialogManager.ShowNetworking ();
						UpgradeController.PickUp (deliver, true, () => {
								DialogManager.HideNetworking ();
						});
				};
		
				if (delegateOnTutorialCommonDialogVisible != null) {
						delegateOnTutorialCommonDialogVisible (false);
						setting.onNo = () => {
								delegateOnTutorialCommonDialogVisible (true);
						};
				}
				dialog.Setup (setting);
				dialog.Show ();
		
		
				return true;
		}

		/// <summary>
		/// Picks up the current delivery with no dialog, then, unless Nitro is at MaxLevel, starts
		/// the next upgrade with ConfirmUpgrade, whose callback runs this method again one second
		/// later. The chain ends when Nitro is maxed (onDone runs), or stops without calling onDone
		/// when no delivery is found or gold or cash runs short.
		/// </summary>
		public static  void AutoUpgradeWithoutConfirm (Action onDone)
		{
				var assembly = _currentAssembly;
				var carProfile = displayCar;
		
				var deliver = UpgradeController.FindDeliver (carProfile.uuid, assembly);
				if (deliver == null) {
						UnityEngine.Debug.Log ("Can not find deliver,uuid=" + carProfile.uuid + ",assembly=" + assembly);
						return;
				}
		
				var gold = Mathf.CeilToInt ((float)(deliver.instantDeliverCost * UserProfile.vipFavour.CarDeliverDiscount));
				
				if (UserProfile.CheckGoldShortOrPopDialog (gold)) {
						return;
				}
				DialogManager.ShowNetworking ();
				UpgradeController.PickUp (deliver, true, () => {
						DialogManager.HideNetworking ();
						// The stop test reads Nitro's level whatever _currentAssembly is.
						if (displayCar.GetLevel (CarAssembly.Nitro) >= CarProfile.MaxLevel) {
								if (onDone != null) {
										onDone ();
								}
						} else {
								ConfirmUpgrade (() => {
										// The next round goes through AutoUpgradeCoroutine, which
										// waits one second before calling back into this method.
										MainThreadRunner.RunCoroutine (AutoUpgradeCoroutine (onDone));
								});
						}
				
				});
		}

		public static IEnumerator AutoUpgradeCoroutine (Action onDone)
		{
				yield return new WaitForSeconds (1);
				AutoUpgradeWithoutConfirm (onDone);
		}

		/// <summary>
		/// Checks gold for the master cost and then cash for the dollar cost, so at most one
		/// shortage dialog appears, then sends the upgrade request; returns true once the request
		/// is sent, before any reply.
		/// </summary>
		public static bool ConfirmUpgrade (Action eventOnDone = null)
		{
				var assembly = _currentAssembly;
				var carProfile = displayCar;
		
				int carLevel = carProfile.GetLevel (assembly);
				int dollorCost = carProfile.Constant.GetAssemblyUpgradeCostByDollor (assembly, carLevel);
				// The random gain is rolled here, sent to the server and stored in the Deliver, so
				// both sides use the same value.
				float valueAddOnNextLevel = carProfile.RandomValueAddNextLevel (assembly, masterLevel);
				int needGold = currentMasterGoldCost;
				PurchaseType purchaseType;
				int currencyCost = 0;
				// The request is always paid in dollars; any gold spent comes from the master cost
				// checked below.
				purchaseType = PurchaseType.Dollar;
				currencyCost = dollorCost;
		
				if (UserProfile.CheckGoldShortOrPopDialog (needGold)) {
						return false;
				}
		
				if (UserProfile.CheckCashShortOrPopDialog (dollorCost)) {
						return false;
				}
				DialogManager.ShowNetworking ();
				DRNetwork.RequestUpgradeCar (carProfile.uuid, carProfile.typeID, assembly, valueAddOnNextLevel, purchaseType, currencyCost, masterLevel, (rsp) => {
						// The finish time is local now plus LeftDuration in milliseconds, e.g.
						// 90000 means 90 seconds from now.
						var deliver = new UpgradeController.Deliver (displayCar.uuid, assembly, DateTime.Now + TimeSpan.FromMilliseconds (rsp.DeliverInfo.LeftDuration), rsp.DeliverInfo.InstantDeliverCost, valueAddOnNextLevel, false, true, rsp.DeliverInfo.VideoSpeedSeconds);

						UpgradeController.AddDeliver (deliver);
						// The deltas must be taken before UserProfile is overwritten; spending
						// gives a negative delta, so 500 to 450 gold logs a loss of 50.
						int deltaGold = rsp.CurrentGold - UserProfile.gold;
						int deltaDollor = rsp.CurrnetDollar - UserProfile.dollor;
						UserProfile.gold = rsp.CurrentGold;
						UserProfile.dollor = rsp.CurrnetDollar;
						if(delegateOnUpgradeBegin !=null){
								delegateOnUpgradeBegin(carProfile,assembly);
						}
						DialogManager.HideNetworking ();
						DataAnalysis.Lose ("Gold", -deltaGold, "UpgradeCar", string.Empty);
						DataAnalysis.Lose ("Cash", -deltaDollor, "UpgradeCar", string.Empty);
						if (eventOnDone != null) {
								eventOnDone ();
						}
				});
						// Logged right after sending, with the target level carLevel + 1;
						// master-tool use is logged only for the four master assemblies at level 3
						// or above.
						DataAnalysis.LogUpgradeCar (assembly, carLevel + 1);
						if (assembly == CarAssembly.Engine || assembly == CarAssembly.Turbo || assembly == CarAssembly.Intake || assembly == CarAssembly.GearBox) {
								if (carLevel >= 3) {
										DataAnalysis.LogMasterTools (masterLevel);		
								}
				}
				return true;
		}

		private static void OnConfirmUpgrade ()
		{
				ConfirmUpgrade (null);
		}
		
		public static bool UpradeAssembly ()
		{
				// Engine, Intake, Turbo and GearBox at level 3 or above go to the Master page
				// instead of this dialog; the method returns true there as well.
				if (currentAssemblyLevel >= 3) {
						if (currentAssembly == CarAssembly.Engine 		
								|| currentAssembly == CarAssembly.Intake
								|| currentAssembly == CarAssembly.Turbo
								|| currentAssembly == CarAssembly.GearBox
						) {
								GaragePageController.ToPage (GaragePageController.PageType.Master);
								return true;
						}	
				}
				{
						// Resetting through the property also raises delegateOnMasterSelected, and
						// makes ConfirmUpgrade use master level 0 for its gold cost and random
						// gain.
						masterLevel = 0;
				}
				var assembly = _currentAssembly;
				var carProfile = displayCar;
				int carLevel = carProfile.GetLevel (assembly);
				int goldCost = carProfile.Constant.GetAssemblyUpgradeCostByGold (assembly, carLevel);
				int dollorCost = carProfile.Constant.GetAssemblyUpgradeCostByDollor (assembly, carLevel);

				// Cash is checked here to avoid showing the dialog at all; ConfirmUpgrade checks
				// gold and cash again when OK is pressed.
				if (UserProfile.CheckCashShortOrPopDialog (dollorCost)) {
						return false;
				}
		
				PriceDialog dialog = DialogManager.LoadDialog<PriceDialog> ();
				PriceDialogSetting setting = new PriceDialogSetting ();
				setting.description = StringConfig.GetString ("TextUpgradeAssembly");
				setting.title = "DialogTitleUpgrade";
				setting.dollar = dollorCost;
				setting.onOK = OnConfirmUpgrade;
				if (delegateOnTutorialCommonDialogVisible != null) {
						delegateOnTutorialCommonDialogVisible (false);
						setting.onNo = () => {
								delegateOnTutorialCommonDialogVisible (true);
						};
				}
		
				dialog.Setup (setting);
				dialog.Show ();
				return true;
		}

		private static void OnConfirmDesign ()
		{		
				// ConfirmDesign has already shown the shortage dialog, so this returns without
				// one.
				if (CustomizeOrderRecoder.totalGolds > UserProfile.gold || CustomizeOrderRecoder.totalDollors > UserProfile.dollor) {
						return;
				}
				var design = new Lantevan.Jallabex.Protocol.RaceBasic.RequestDesignCar ();
		
				design.Color = OperatorUtil.ColorToInt (CustomizeOrderRecoder.newColor);
				design.DecalId = (short)CustomizeOrderRecoder.newDecalId;
				design.DecalCost = CustomizeOrderRecoder.decalCost;
				design.DecalPurchaseType = CustomizeOrderRecoder.decalPurchaseType;
				design.ColorCost = CustomizeOrderRecoder.colorCost;
				design.ColorPurchaseType = CustomizeOrderRecoder.colorPurchaseType;
				design.Uuid = displayCar.uuid;
				design.UserId = UserProfile.userId;
				DialogManager.ShowNetworking ();
				// On success the balances come from the server, the order is marked done and the
				// new colour and decal join the car's owned lists before listeners are told.
				DRNetwork.RequestDesignCar (design, (rsp) => {
						DialogManager.HideNetworking ();
						if (!rsp.Success) {
								Debug.LogError ("[RequestDesignCar]Save Failed");
								return;
						}
						UserProfile.gold = rsp.CurrentGold;
						UserProfile.dollor = rsp.CurrentDollar;
						CustomizeOrderRecoder.DoneColorAndDecal ();
						displayCar.AddColorToOwned (CustomizeOrderRecoder.newColor);
						displayCar.AddDecalToOwned (CustomizeOrderRecoder.newDecalId);
						if (delegateOnConfirmDesign != null) {
								delegateOnConfirmDesign (CustomizeOrderRecoder.newColor,CustomizeOrderRecoder.newDecalId);
						}
				});
				// This runs right after sending, before the reply adds anything to the owned
				// lists, so the Contains checks still see the old state; a negative decal id means
				// no decal was chosen.
				var decalId = CustomizeOrderRecoder.newDecalId;
				if (decalId >= 0 && !displayCar.ContainsDecal (decalId)) {
						var decalItem = DiscountController.FindDecalItem (CustomizeOrderRecoder.newDecalId);
						// With no discount item the decal is logged with a factor of 1.
						var discount = decalItem != null ? decalItem.Discount : 1;
						DataAnalysis.LogBuyDecal (decalId, CustomizeOrderRecoder.decalCost == 0, CustomizeOrderRecoder.decalPurchaseType == PurchaseType.Dollar, discount);
				}
				var color = CustomizeOrderRecoder.newColor;
				if (!displayCar.ContainsColor (color)) {
						DataAnalysis.LogBuyPaint (color, CustomizeOrderRecoder.colorCost == 0, CustomizeOrderRecoder.colorPurchaseType == PurchaseType.Dollar,1f);
				}
		}

		public static void ConfirmDesign ()
		{
				if (CustomizeOrderRecoder.totalGolds > UserProfile.gold || CustomizeOrderRecoder.totalDollors > UserProfile.dollor) {
						// Gold shortage is reported first; the dollar dialog appears only when
						// gold is enough.
						if (CustomizeOrderRecoder.totalGolds > UserProfile.gold) {
								DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Gold, CustomizeOrderRecoder.totalGolds);
						} else {
								DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Dollar, CustomizeOrderRecoder.totalDollors);
						}
						return;
				}
				// A free change is sent at once with no price dialog.
				if (CustomizeOrderRecoder.totalDollors == 0 && CustomizeOrderRecoder.totalGolds == 0) {
						OnConfirmDesign ();
						return;
				}
		
				var dialog = DialogManager.LoadDialog<PriceDialog> ();
				var setting = new PriceDialogSetting ();				
				// The list price is rebuilt by dividing the discounted total by the discount and
				// truncating, e.g. 90 / 0.9 gives 100.
				setting.dollar = (int)(CustomizeOrderRecoder.totalDollors / UserProfile.vipFavour.ColorDecalDiscount);
				setting.gold = (int)(CustomizeOrderRecoder.totalGolds / UserProfile.vipFavour.ColorDecalDiscount);
				setting.finalDollar = CustomizeOrderRecoder.totalDollors;
				setting.finalGold = CustomizeOrderRecoder.totalGolds;
				setting.description = StringConfig.GetString ("TextBuyDecalBonus");
				setting.onOK = OnConfirmDesign;
				setting.title = "DialogTitleBuyCustom";
				setting.isVIP = UserProfile.isVIP;
				setting.vipLevel = UserProfile.vipLevel;
				dialog.Setup (setting);
				dialog.Show ();
		}

		public static void SavePlate ()
		{
				if (CustomizeOrderRecoder.totalGolds > UserProfile.gold || CustomizeOrderRecoder.totalDollors > UserProfile.dollor) {
						if (CustomizeOrderRecoder.totalGolds > UserProfile.gold) {
								DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Gold, CustomizeOrderRecoder.totalGolds);
						} else {
								DialogManager.ShowCurrencyNotEnoughDialog (PurchaseType.Dollar, CustomizeOrderRecoder.totalDollors);
						}
						return;
				}
				var dialog = DialogManager.LoadDialog<PriceDialog> ();
				var setting = new PriceDialogSetting ();
				setting.description = StringConfig.GetString ("textBuyPlate");
				setting.title = "DialogTitleBuyPlate";
				// The dialog shows licenseCost, while OnConfirmSavePlate sends
				// EconomyData.designPlateCost in gold.
				setting.gold = CustomizeOrderRecoder.licenseCost;
				setting.onOK = OnConfirmSavePlate;
				dialog.Setup (setting);
				dialog.Show ();
		}

		private static void OnConfirmSavePlate ()
		{	
				DialogManager.ShowNetworking ();
				var purchaseType = PurchaseType.Gold;
				var cost = EconomyData.designPlateCost;
				var uuid = displayCar.uuid;
				var text = CustomizeOrderRecoder.newLicenseText;
		
				// The callback copies the server's balances, marks the plate order done and leaves
				// the page with GaragePageController.Back.
				DRNetwork.RequestDesignPlate (purchaseType, cost, uuid, text, rsp => {
						DialogManager.HideNetworking ();
						UserProfile.gold = rsp.CurrentGold;
						UserProfile.dollor = rsp.CurrentDollar;
						CustomizeOrderRecoder.DoneLicense ();
						GaragePageController.Back ();
				});
				// Logged when the request is sent, not when it completes.
				DataAnalysis.LogBuyPlate ();
		}

		#endregion

		#region Property

		public static CarProfile myCar {
				get {
						return _myCar;
				}
				set {
						// A null value is ignored, so _myCar can't be cleared here; assigning the
						// same profile again raises no event.
						if (value == null) {
								return;
						}
						if (_myCar == null || _myCar != value || _myCar.typeID!=value.typeID ) {
								_myCar = value;
								if (delegateOnMyCarChanged != null) {
										delegateOnMyCarChanged (value);
								}
						}
				}
		}
	
		public static CarProfile friendCar {
				set {
						// Unlike myCar this accepts null, and it raises the same
						// delegateOnMyCarChanged event.
						if (_friendCar != value) {
								_friendCar = value;
								if (delegateOnMyCarChanged != null) {
										delegateOnMyCarChanged (value);
								}
						}
				}
		}
	
		public static CarProfile leagueCar {
				set {
						if (_leagueCar != value) {
								_leagueCar = value;
								if (delegateOnMyCarChanged != null) {
										delegateOnMyCarChanged (value);
								}
						}
				}
		}
	
		// 目前显示的车辆，可能是自己的车，也可能是其它用户的车
		public static CarProfile displayCar {
				get {
						// FriendHome shows the friend's car, Garage the player's own, and any
						// other scene the league car.
						if (SceneController.current == SceneController.Type.FriendHome) {
								return _friendCar;
						} else if (SceneController.current == SceneController.Type.Garage) {
								return _myCar;
						} 
						return _leagueCar;
				}
		}
	
		public static int masterLevel {
				get { return _masterLevel; }
				set { 
						// The event fires on every assignment, including the same value.
						_masterLevel = value; 
						if (delegateOnMasterSelected != null) {
								delegateOnMasterSelected (value);
						}
				}
		}

		#endregion

		#region UI Change
		// 升级某个部件后整车的抓地力增加结果
		public static  int GetGripAddOnNextLevel (CarAssembly assembly)
		{
				// 已升到最高级，没有增加
				if (displayCar.isReachedMax (assembly)) {
						return 0;
				}
		
				// Only Body and Tires change grip; each case recomputes grip with the next level
				// swapped in for one of them, e.g. Body 2, Tires 4 and upgrading Body gives
				// GetDisplayGrip(3, 4) minus the current grip.
				var curLevel = displayCar.GetLevel (assembly);
				int nextLevel = curLevel + 1;
				if (assembly == CarAssembly.Body) {
						return displayCar.GetDisplayGrip (nextLevel, displayCar.GetLevel (CarAssembly.Tires)) - displayCar.displayGrip;
				} else if (assembly == CarAssembly.Tires) {
						return displayCar.GetDisplayGrip (displayCar.GetLevel (CarAssembly.Body), nextLevel) - displayCar.displayGrip;
				}
				return 0;
		}
	
		// 升级某个部件后整车的重量增加结果
		public static int GetWeightAddOnNextLevel (CarAssembly assembly)
		{
				if (displayCar.isReachedMax (assembly)) {
						return 0;
				}
		
				var curLevel = displayCar.GetLevel (assembly);
				int nextLevel = curLevel + 1;
				// Only Body changes weight; every other assembly reports 0.
				if (assembly == CarAssembly.Body) {
						return displayCar.GetDisplayWeight (nextLevel) - displayCar.displayWeight;
				} 
		
				return 0;
		}
	
		// 升级某个部件后整车的最大功率的显示范围增加结果
		public static Vector2 GetPowerAddOnNextLevel (CarAssembly assembly)
		{
				if (displayCar.isReachedMax (assembly)) {
						return Vector2.zero;
				}
				var curLevel = displayCar.GetLevel (assembly);
				int nextLevel = curLevel + 1;
		
				// Gives the gain as a min and max range: the current power is subtracted from both
				// ends, so a range of (110, 120) at power 100 becomes (10, 20). Only Engine,
				// Intake and Turbo are handled, and masterLevel shapes the range.
				if (assembly == CarAssembly.Engine) {
						return displayCar.GetDisplayPowerRangeWithNextEngineLv (masterLevel) - new Vector2 (displayCar.displayPower, displayCar.displayPower);
				} else if (assembly == CarAssembly.Intake) {
						return displayCar.GetDisplayPowerRangeWithNextIntakeLv (masterLevel) - new Vector2 (displayCar.displayPower, displayCar.displayPower);
				} else if (assembly == CarAssembly.Turbo) {
						return displayCar.GetDisplayPowerRangeWithNextTurboLv (masterLevel) - new Vector2 (displayCar.displayPower, displayCar.displayPower);
				}
		
				return Vector2.zero;
		}
	
		// 升级某个部件后整车的挡位范围增加结果
		public static  Vector2 GetGearAddOnNextLevel (CarAssembly assembly)
		{
				if (displayCar.isReachedMax (assembly)) {
						return Vector2.zero;
				}
				var curLevel = displayCar.GetLevel (assembly);
				int nextLevel = curLevel + 1;
				// Only GearBox changes the gear range, which is offset from the current gear the
				// same way as the power range.
				if (assembly == CarAssembly.GearBox) {
						return displayCar.GetDisplayGearRangeWithNextLevel (masterLevel) - new Vector2 (displayCar.displayGear, displayCar.displayGear);
				}
		
				return Vector2.zero;
		}
	
		#endregion

		#region Propagate Touch Event
		public static void BroadcastTouchDown (TouchWrapper w)
		{
				// The touch broadcasts only relay the wrapper to whoever subscribed.
				if (delegateOnScreenDown != null) {
						delegateOnScreenDown (w);
				}
		}
	
		public static  void BroadcastTouchMove (TouchWrapper w)
		{
				if (delegateOnScreenMove != null) {
						delegateOnScreenMove (w);
				}
		}
	
		public static void BroadcastTouchUp (TouchWrapper w)
		{
				if (delegateOnScreenUp != null) {
						delegateOnScreenUp (w);
				}
		}
		#endregion

		public static  void AniDoneForTutorial (int index)
		{
				// Relays the index to the tutorial listener, if one is attached.
				if (delegateOnAniDoneForTutorial != null) {
						delegateOnAniDoneForTutorial (index);
				}
		}
}
