/*
 * Runs the garage screen's UI. Awake builds the upgrade-master, stage, adjust and material panels
 * from prefabs under this object, wires the button clicks, and subscribes to static events of the
 * garage, page, material, upgrade and tutorial controllers; OnDestroy removes each of those
 * subscriptions. Page switches go through OnPageChanged, which first tears down the page being
 * left, then builds the page being entered, then sets top bar visibility. Assembly selection and
 * upgrade events refresh the attribute window and swap between the upgrade button, the delivery
 * countdown and the adjust entry panel. Tutorial triggers lay step-by-step highlights over these
 * same widgets.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageUI : MonoBehaviour {
	/// <summary>
	/// Prefab that CreateMaterialUpgradePanel instantiates once in Awake; the instance is kept in
	/// _materialPanel.
	/// </summary>
	[SerializeField]
	private GameObject PrefabMaterialUpgrade;
	
	public GarageBottomBar bottomBar;
	
	public CarAttributeWindow attributeWindow;
	
	/// <summary>
	/// Looked up in Awake from the child named "UpgradeButton" rather than assigned in the
	/// inspector, so that child must exist under this object.
	/// </summary>
	private GarageUpgradeButton _upgradeBtn;

	/// <summary>
	/// Shared top bar taken from TopBarController in SetupTopBar; Start and OnPageChanged rely on
	/// it already being set.
	/// </summary>
	private TopBarNew topBar;
	
	[SerializeField]
	private GarageDeliverView _timeCounterWithDeliver;
	
	[SerializeField]
	private DeliverButtonView _deliverButton;
	
	[SerializeField]
	private DesignView _designView;
	
	[SerializeField]
	private TakePhotoView _takePhotoView;

	[SerializeField]
	private GameObject PrefabUpgradeMasetrDialog;
	
	/// <summary>
	/// Instantiated from PrefabUpgradeMasetrDialog in Awake, shown on entering the Master page and
	/// hidden on leaving it.
	/// </summary>
	private UpgradeMasterView _upgradeMasterView;

	[SerializeField]
	private GameObject PrefabStageWindow;

	/// <summary>
	/// Stage window whose assemblyLevel is kept in step with the selected assembly and which plays
	/// the deliver and upgrade animations.
	/// </summary>
	private CarStageWindow _stageWindow;

	[SerializeField]
	private GameObject PrefabAdjustEntryPanel;

	/// <summary>
	/// Entry panel for adjusting. It is shown when the selected assembly has reached max level or
	/// when the Adjust page opens, and is hidden otherwise.
	/// </summary>
	private AdjustEntryPanelView _adjustEntryPanel;

	[SerializeField]
	private GameObject PrefabAdjustBottomPanel;

	private AdjustBottomPanelView _adjustBottomPanel;

	[SerializeField]
	private GameObject PrefabAdjustRollPanel;

	private AdjustRollPanelView _adjustRollPanel;
	/// <summary>
	/// Material panel built by CreateMaterialUpgradePanel. The material tutorial reads its main,
	/// operation and bottom sub-panels, so those steps depend on it existing.
	/// </summary>
	private MaterialUpgradePanel _materialPanel;
	/// <summary>
	/// Position of the material currently highlighted by the material tutorial.
	/// ShowMaterialLightTutorial advances it from 0 up to 2, and the highlight's y offset is
	/// derived from it.
	/// </summary>
	private int _index = 0;
	/// <summary>
	/// Marks assemblies whose upgrade finished while they were not on screen, so OnAssemblySelected
	/// can play the upgrade animation once when that assembly is next shown. Awake fills every key,
	/// which the indexer lookups need.
	/// </summary>
	private Dictionary<CarAssembly, bool> _showUpgradeEffect = new Dictionary<CarAssembly, bool>();

	/// <summary>
	/// Sets the top bar for this screen: settings hidden, back and shop buttons enabled.
	/// </summary>
	private void SetupTopBar() {
		topBar = TopBarController.topBarNew.topBar;
		topBar.settingBackItem.isSettingOn = false;
		topBar.settingBackItem.isBackBtnEnabled = true;
		topBar.shopItem.isShopBtnEnabled = true;
	}
	
	/// <summary>
	/// On the Adjust page with an adjustment in progress (status neither Entry nor Contirmed), back
	/// opens the adjust quit dialog instead of leaving the page, so unconfirmed adjust work is not
	/// dropped silently.
	/// </summary>
	private void OnBack() {
		if(GaragePageController.currentPage == GaragePageController.PageType.Adjust &&
		   	AdjustController.status != AdjustStatus.Entry &&
		   	AdjustController.status != AdjustStatus.Contirmed) {
			AdjustController.ShowQuitDialog();
		} else {
			GaragePageController.Back();
		}
	}
	
	/// <summary>
	/// Order matters here: the top bar is set before Start uses it, the dictionary and material
	/// panel are filled before the closing OnAssemblySelected call reads them, and that call syncs
	/// the view with the assembly already selected.
	/// </summary>
	void Awake() {
		// Registers OnBack with the value 10; OnDestroy passes the same 10 to BackController.Pop
		// to remove it.
		BackController.PushBackEvent(OnBack, 10);

		SetupTopBar();
		
		// Garage and LeagueGarage both load the main garage panel and FriendHome loads the friend
		// garage; any other scene loads neither.
		if(SceneController.current == SceneController.Type.Garage) {
			GarageMainPanelControl.Load();
		} else if(SceneController.current == SceneController.Type.FriendHome) {
			FriendGarageControl.Load();
		} else if(SceneController.current == SceneController.Type.LeagueGarage) {
			GarageMainPanelControl.Load();
		}
		
		_upgradeMasterView = (Instantiate(PrefabUpgradeMasetrDialog) as GameObject).GetComponent<UpgradeMasterView>();
		// Each instance is parented to this object before its localPosition is set, so the
		// position is relative to the garage UI.
		_upgradeMasterView.transform.parent = transform;
		_upgradeMasterView.transform.localPosition = new Vector3(0, 0, -1);

		_stageWindow = (Instantiate(PrefabStageWindow) as GameObject).GetComponent<CarStageWindow>();
		_stageWindow.transform.parent = transform;
		_stageWindow.transform.localPosition = new Vector3(885, 355, -10);
		// Seeded with the current assembly level so the stage window is correct before any
		// selection event arrives.
		_stageWindow.assemblyLevel = GarageController.currentAssemblyLevel;

		_adjustEntryPanel = (Instantiate(PrefabAdjustEntryPanel) as GameObject).GetComponent<AdjustEntryPanelView>();
		_adjustEntryPanel.transform.parent = transform;
		_adjustEntryPanel.transform.localPosition = new Vector3(885, 355, -10);
		_adjustEntryPanel.isAdjustBtnTouchAble = true;
		// The adjust button on the entry panel starts the adjust flow through
		// AdjustController.Setup.
		_adjustEntryPanel.SetAdjustEvent(()=>{
			AdjustController.Setup();
		});

		_adjustEntryPanel.descriptionStatus = AdjustEntryPanelView.DescriptionStatus.Begin;
		_adjustEntryPanel.showCommingSoon = false;
		
		_adjustBottomPanel = (Instantiate(PrefabAdjustBottomPanel) as GameObject).GetComponent<AdjustBottomPanelView>();
		_adjustBottomPanel.transform.parent = transform;
		_adjustBottomPanel.SetConfirmEvent(()=>{
		});

		// The bottom and roll panels start with a gold price of 0, a disabled confirm button and
		// zeroed assembly values until the adjust flow fills them in.
		_adjustBottomPanel.SetPrice(PurchaseType.Gold, 0);
		_adjustBottomPanel.isConfirmBtnTouchAble = false;
		_adjustBottomPanel.SetCarAssemblyValue(0, 0, 0, 0);

		_adjustRollPanel = (Instantiate(PrefabAdjustRollPanel) as GameObject).GetComponent<AdjustRollPanelView>();
		_adjustRollPanel.transform.parent = transform;
		_adjustRollPanel.transform.localPosition = new Vector3(0, 0, -0.5f);
		_adjustRollPanel.SetRollEvent(()=>{
		});
		_adjustRollPanel.SetPrice(PurchaseType.Gold, 0);

		_deliverButton.touchableObject.SetClickEvent(()=>{
			GarageController.DeliverRightNow();
		});
		
		_upgradeBtn = transform.Find("UpgradeButton").GetComponent<GarageUpgradeButton>();
		// Clicks are ignored while the button is locked; the lock is refreshed from
		// GarageController.isCurrentAssemblyLocked on selection, on upgrade done and when a
		// tutorial ends.
		_upgradeBtn.touchableObject.SetClickEvent(()=>{
			if(_upgradeBtn.isLocked)
				return;

			GarageController.UpradeAssembly();
		});
		
		_timeCounterWithDeliver.transform.localPosition = new Vector3(525f, -10, -1);
		
		attributeWindow.OnCreate();

		// Every subscription below is to a static event, so OnDestroy must remove each one or the
		// controllers would keep calling into this destroyed component.
		GaragePageController.delegateOnPageChange += OnPageChanged;
		GarageController.delegateOnAssemblySelected += OnAssemblySelected;
		GarageController.delegateOnUpgradeBegin += OnUpgradeBegin;
		GarageController.delegateOnMyCarChanged += OnDisplayCarChange;
		GarageController.delegateOnMasterSelected += OnToolLevelSelect;
		
		MaterialsController.onMaterialEquiped += OnMaterialEquiped;
		// Unequip events go to the same handler as equip events; both just refresh attribute
		// values.
		MaterialsController.onMaterialUnEquiped += OnMaterialEquiped;
		MaterialsController.onQualityLevelUpgrade += OnQualityLevelUp;
		
		TutorialData.onTriggerActive += OnTriggerActive;
		TutorialData.onTriggerCompleted += OnTriggerDeactive;
		MaterialsController.onMaterialEquiped += ShowMaterialLightTutorial;
		MaterialsController.onShowOperation += ShowEquipTutorial;
		
		UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;
		UpgradeController.onDeliverUpdate += OnDeliverUpdate;
		
		// One false entry per assembly, so later lookups by CarAssembly find a key; a repeated Add
		// here would throw.
		_showUpgradeEffect.Add(CarAssembly.Body, false);
		_showUpgradeEffect.Add(CarAssembly.Engine, false);
		_showUpgradeEffect.Add(CarAssembly.GearBox, false);
		_showUpgradeEffect.Add(CarAssembly.Intake, false);
		_showUpgradeEffect.Add(CarAssembly.Nitro, false);
		_showUpgradeEffect.Add(CarAssembly.Tires, false);
		_showUpgradeEffect.Add(CarAssembly.Turbo, false);

		ShopControl.Load(SceneController.Type.Garage);
		ChatControl.Load(SceneController.Type.Garage);

		CreateMaterialUpgradePanel();
		OnAssemblySelected(GarageController.currentAssembly);
	}
	
	/// <summary>
	/// Removes all subscriptions made in Awake and pops the back handler registered with 10.
	/// </summary>
	void OnDestroy() {
		GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
		GarageController.delegateOnUpgradeBegin -= OnUpgradeBegin;
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		GarageController.delegateOnMyCarChanged -= OnDisplayCarChange;
		GarageController.delegateOnMasterSelected -= OnToolLevelSelect;
		
		MaterialsController.onMaterialEquiped -= OnMaterialEquiped;
		MaterialsController.onMaterialUnEquiped -= OnMaterialEquiped;
		MaterialsController.onQualityLevelUpgrade -= OnQualityLevelUp;
		
		UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;
		UpgradeController.onDeliverUpdate -= OnDeliverUpdate;
		
		TutorialData.onTriggerActive -= OnTriggerActive;
		TutorialData.onTriggerCompleted -= OnTriggerDeactive;
		MaterialsController.onMaterialEquiped -= ShowMaterialLightTutorial;
		MaterialsController.onShowOperation -= ShowEquipTutorial;

		BackController.Pop(10);
	}
	
	/// <summary>
	/// Runs after Awake, so topBar and the attribute window exist when the current display car is
	/// pushed into the view.
	/// </summary>
	void Start() {
		Vector3 backBtnPos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(650, 130, -60));
		
		OnDisplayCarChange(GarageController.displayCar);
		topBar.SetPosToInvisible();

		Vector3 switchCarViewPos = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(520, 240, -5));
		// The package sale entry sits 88.6 units below the fitted point (520, 240) at 80% scale;
		// reading packageSaleEntry here creates it on first use.
		switchCarViewPos.y -= 88.6f;
		packageSaleEntry.transform.localPosition = switchCarViewPos;
		packageSaleEntry.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
	}
	
	/// <summary>
	/// Starts the tutorial step for the trigger that just became active, but only when the matching
	/// garage page is open; for any other step/page pair nothing happens.
	/// </summary>
	void OnTriggerActive (TutorialTriggerStep step) {
		if (step == TutorialTriggerStep.MaterialGet 
		    && GaragePageController.currentPage == GaragePageController.PageType.Material) {
			// The material tutorial always works on Nitro, so that assembly is selected first.
			GarageController.SelectAssembly(CarAssembly.Nitro);
			if (_materialPanel.mainPanel.CheckAllMaterialAvailable()) {
				TuTriggerMaterialView.instance.Hide();
				TutorialChatView.Load().needParticle = false;
				TutorialChatView.Load().Show("Guide504", () => {
					TutorialChatView.Load().Hide();
					// If Nitro still has free material slots, the first material is flashed to
					// start the equip sequence; otherwise the tutorial jumps straight to the
					// upgrade button, placed with the screen's FitDeltaY offset.
					if (!UserProfile.equipedCar.IsMaterialFull(CarAssembly.Nitro)) {
						_materialPanel.mainPanel.GetMaterialAt(0).gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
						TuTriggerMaterialView.instance.Show(new Vector2(311, 140), TutorialEnhanceCarStep.MaterialLight, 0);
					} else {
						TutorialBehaviour tutorialBehaviour = _materialPanel.bottomPanel.upgradeButton.AddComponent<TutorialBehaviour>();
						tutorialBehaviour.flashGrey = true;
						tutorialBehaviour.isFlash = true;
						TuTriggerMaterialView.instance.Show(new Vector2(311, (-160 - UIFit.FitDeltaY)), TutorialEnhanceCarStep.Upgrade, 0);
					}
				});
			} else {
				// Without all materials available the material tutorial is ended at once.
				TuTriggerMaterialView.instance.FinishTutorial();
			}
		}
		else if (step == TutorialTriggerStep.UpgradeCarFirst 
		         && GaragePageController.currentPage == GaragePageController.PageType.Upgrade) {
			ShowUpgradeFirstTutorial();
		}
		else if (step == TutorialTriggerStep.UpgradeCarSecond 
		         && GaragePageController.currentPage == GaragePageController.PageType.Upgrade) {
			ShowUpgradeSecondTutorial();
		}
		else if (step == TutorialTriggerStep.UpgradeCar 
		         && GaragePageController.currentPage == GaragePageController.PageType.Upgrade) {
			ShowUpgradeAllTutorial();
			// These two steps are marked complete right after their tutorial is shown, so they run
			// only once.
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCar);
		}
		else if ((step == TutorialTriggerStep.AjustCar) && 
		         (GaragePageController.currentPage == GaragePageController.PageType.Adjust || 
		 		GaragePageController.currentPage == GaragePageController.PageType.Upgrade)) {
			ShowAdjustTutorial();
		}
		else if (step == TutorialTriggerStep.UpgradeT2Car 
		         && GaragePageController.currentPage == GaragePageController.PageType.Upgrade) {
			ShowUpgradeT2Tutorial();
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeT2Car);
		}
	}
	
	/// <summary>
	/// Locks the bottom bar and shows chat "Guide208". If Nitro is already at level 5 or more, the
	/// step is complete at once; otherwise the tier panel and Nitro button are raised and the Nitro
	/// button is pointed at.
	/// </summary>
	private void ShowUpgradeFirstTutorial() {
		bottomBar.isBottomTouchable = false;
		TutriggerUpgradeCarView.step = TutorialTriggerStep.UpgradeCarFirst;
		TutriggerUpgradeCarView.instance.Hide();
		TutorialChatView.Load().needParticle = false;
		TutorialChatView.Load().Show("Guide208", () => {
			TutorialChatView.Load().Hide();
			TutriggerUpgradeCarView.instance.Show();
			if (GarageController.displayCar.GetLevel(CarAssembly.Nitro) >= 5) {
				TutriggerUpgradeCarView.instance.DestroySelf();
				TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCarFirst);
			} else {
				attributeWindow.tierPanel.MoveUp();
				bottomBar.buttonMap[CarAssembly.Nitro].MoveUp();
				TutriggerUpgradeCarView.instance.ShowAssemblyButton(CarAssembly.Nitro);
			}
		});
	}
	
	/// <summary>
	/// A chain of dialogs: "Guide306", then the T panel with "Guide307", then "Guide308" and
	/// "Guide309". After the last one the Body button is raised and pointed at. Each callback opens
	/// the next dialog, so the order is fixed.
	/// </summary>
	private void ShowUpgradeSecondTutorial () {
		bottomBar.isBottomTouchable = false;
		TutriggerUpgradeCarView.step = TutorialTriggerStep.UpgradeCarSecond;
		TutriggerUpgradeCarView.instance.Hide();
		TutorialChatView.Load().needParticle = false;

		attributeWindow.tierPanel.MoveUp();
		TutorialChatView.Load().Show("Guide306", () => {
			TutorialChatView.Load().Hide();
			TutriggerUpgradeCarView.instance.ShowTPanel(() => {
				TutriggerUpgradeCarView.instance.Hide();
				TutorialChatView.Load().Show("Guide308", () => {
					TutorialChatView.Load().Show("Guide309", () => {
						TutorialChatView.Load().Hide();
						bottomBar.buttonMap[CarAssembly.Body].MoveUp();
						TutriggerUpgradeCarView.instance.ShowAssemblyButton(CarAssembly.Body);
					});
				});
			}, "Guide307");
		});
	}
	
	/// <summary>
	/// Selects the lowest-numbered assembly below level 1, then guides the player to upgrade it, or
	/// completes the step if every assembly is at level 1 or more.
	/// </summary>
	private void ShowUpgradeAllTutorial () {
		bottomBar.isBottomTouchable = false;
		TutriggerUpgradeCarView.step = TutorialTriggerStep.UpgradeCar;
		// Walks the assembly values 6 down to 0 and selects each one below level 1, so the last
		// selection, the lowest value, wins. For example, with 2 and 5 below level 1, assembly 5
		// is selected, then 2.
		for (int i = 6; i >= 0; i--) {
			if (GarageController.displayCar.GetLevel((CarAssembly)i) < 1) {
				GarageController.SelectAssembly((CarAssembly)i);
			}
		}
		// If no assembly needed a level, the check falls on whatever was already selected; a level
		// of 1 or more there ends the tutorial.
		if (GarageController.displayCar.GetLevel(GarageController.currentAssembly) < 1) {
			TutorialChatView.Load().needParticle = false;
			TutriggerUpgradeCarView.instance.Hide();
			TutorialChatView dialog = TutorialChatView.Load();
			dialog.Show("Guide406", () => {
				dialog.Hide();
				TutriggerUpgradeCarView.instance.Show();
				// The upgrade button hint ("Guide210") appears only when no delivery is pending
				// for this car and assembly, since a running upgrade hides that button.
				if(UpgradeController.FindDeliver(GarageController.displayCar.uuid, GarageController.currentAssembly) == null) {
					TutriggerUpgradeCarView.instance.ShowUpgradeButton(() => {
						TutriggerUpgradeCarView.instance.DestroySelf();
					}, "Guide210");
				}
			});
		} else {
			TutriggerUpgradeCarView.instance.DestroySelf();
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeCar);
		}
	}

	/// <summary>
	/// Works like ShowUpgradeAllTutorial with chat "Guide518", but leaves the bottom bar's
	/// touchability unchanged.
	/// </summary>
	private void ShowUpgradeT2Tutorial () {
		TutriggerUpgradeCarView.step = TutorialTriggerStep.UpgradeT2Car;
		for (int i = 6; i >= 0; i--) {
			if (GarageController.displayCar.GetLevel((CarAssembly)i) < 1) {
				GarageController.SelectAssembly((CarAssembly)i);
			}
		}

		if (GarageController.displayCar.GetLevel(GarageController.currentAssembly) < 1) {
			TutriggerUpgradeCarView.instance.Hide();
			TutorialChatView dialog = TutorialChatView.Load();
			dialog.Show("Guide518", () => {
				dialog.Hide();
				TutriggerUpgradeCarView.instance.Show();
				if(UpgradeController.FindDeliver(GarageController.displayCar.uuid, GarageController.currentAssembly) == null) {
					TutriggerUpgradeCarView.instance.ShowUpgradeButton(() => {
						TutriggerUpgradeCarView.instance.DestroySelf();
					}, "Guide210");
				}
			});
		} else {
			TutriggerUpgradeCarView.instance.DestroySelf();
			TutorialData.CompleteTrigger(TutorialTriggerStep.UpgradeT2Car);
		}
	}

	/// <summary>
	/// With Nitro at level 5 or more, Nitro is selected and the tune-up button is pointed at,
	/// unless Nitro's optimization is already maxed, which completes the step. Below level 5, chat
	/// "Guide325" leads the player to the Nitro button first.
	/// </summary>
	private void ShowAdjustTutorial() {
		bottomBar.isBottomTouchable = false;
		TutriggerUpgradeCarView.step = TutorialTriggerStep.AjustCar;
		if (GarageController.displayCar.GetLevel(CarAssembly.Nitro) >= 5) {
			GarageController.SelectAssembly(CarAssembly.Nitro);
			if (GarageController.displayCar.isAssemblyOptimizeMax(CarAssembly.Nitro)) {
				TutriggerUpgradeCarView.instance.DestroySelf();
				TutorialData.CompleteTrigger(TutorialTriggerStep.AjustCar);
			} else {
				TutriggerUpgradeCarView.instance.ShowTurningUpButton();
			}
		} else {
			TutriggerUpgradeCarView.instance.Hide();
			TutorialChatView dialog = TutorialChatView.Load();
			dialog.needParticle = false;
			dialog.Show("Guide325", () => {
				dialog.Hide();
				bottomBar.buttonMap[CarAssembly.Nitro].MoveUp();
				TutriggerUpgradeCarView.instance.ShowAssemblyButton(CarAssembly.Nitro);
			});
		}
	}
	
	/// <summary>
	/// Runs when the material operation panel opens. If the material at _index carries the tutorial
	/// highlight, that highlight moves to the equip button at y = 140 - 110 * _index (for example,
	/// 30 for _index 1).
	/// </summary>
	private void ShowEquipTutorial() {
		TutorialBehaviour tutoBehaviour = _materialPanel.mainPanel.GetMaterialAt(_index).GetComponent<TutorialBehaviour>();
		if (tutoBehaviour != null) {
			tutoBehaviour.DestroySelf();
			_materialPanel.mainPanel.GetMaterialAt(_index).ResetShader();
			TuTriggerMaterialView.instance.Show(new Vector2(200, 140 - 110 * _index), TutorialEnhanceCarStep.Equip, 0);
			_materialPanel.operationPanel.equipBtn.AddComponent<TutorialBehaviour>().isFlash = true;
			Utils.SetLocalPosition(_materialPanel.operationPanel.equipBtn, Vector2.zero);
			// When the material's status casts to 0, the equip step is skipped:
			// ShowMaterialLightTutorial finds the behaviour just added to the equip button,
			// removes it and moves the highlight on.
			if ((int)_materialPanel.mainPanel.GetMaterialAt(_index).status == 0) {
				ShowMaterialLightTutorial(CarComponent.NitrousCore);
			}
		}
	}
	
	/// <summary>
	/// Acts only while the equip button carries the tutorial highlight. It advances _index and
	/// flashes the next material, at y 140, 30, then -80 for _index 0 to 2. Once _index has reached
	/// 2, it hands off to the upgrade button instead.
	/// </summary>
	private void ShowMaterialLightTutorial (CarComponent carCom) {
		TutorialBehaviour tutoBehaviour = _materialPanel.operationPanel.equipBtn.GetComponent<TutorialBehaviour>();
		if (tutoBehaviour != null) {
			tutoBehaviour.DestroySelf();
			if (_index >= 2) {
				StartCoroutine(UpgradeButtonLightTutorial());
			} else {
				_index ++;
				_materialPanel.mainPanel.GetMaterialAt(_index).gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
				TuTriggerMaterialView.instance.Show(new Vector2(311, 140 - 110 * _index), TutorialEnhanceCarStep.MaterialLight, _index);
			}
		}
	}
	
	/// <summary>
	/// Waits one frame, then flashes the upgrade button in grey and points the material tutorial at
	/// it.
	/// </summary>
	private IEnumerator UpgradeButtonLightTutorial() {
		yield return 0;
		TutorialBehaviour upgradeBehaviour = _materialPanel.bottomPanel.upgradeButton.AddComponent<TutorialBehaviour>();
		upgradeBehaviour.flashGrey = true;
		upgradeBehaviour.isFlash = true;
		TuTriggerMaterialView.instance.Show(new Vector2(311, (-160 - UIFit.FitDeltaY)), TutorialEnhanceCarStep.Upgrade, 0);
	}
	
	/// <summary>
	/// Undoes tutorial UI when a trigger completes. Material steps drop the Nitro button and
	/// upgrade button highlights. Upgrade and adjust steps restore the button lock, re-enable the
	/// bottom bar and lower the tier panel and all seven assembly buttons.
	/// </summary>
	private void OnTriggerDeactive (TutorialTriggerStep step) {
		if (step == TutorialTriggerStep.MaterialGet) {
			TutorialBehaviour tutoBehaviour = bottomBar.buttonMap[CarAssembly.Nitro].GetComponent<TutorialBehaviour>();
			if (tutoBehaviour != null) {
				tutoBehaviour.DestroySelf();
			}
			HideUpgradeLight();
		}
		else if (step == TutorialTriggerStep.UpgradeCar || 
		         step == TutorialTriggerStep.UpgradeCarFirst || 
		         step == TutorialTriggerStep.UpgradeCarSecond ||
		         step == TutorialTriggerStep.AjustCar ||
		         step == TutorialTriggerStep.UpgradeT2Car) {
			_upgradeBtn.isLocked = GarageController.isCurrentAssemblyLocked;
			bottomBar.isBottomTouchable = true;
			attributeWindow.tierPanel.MoveDown();
			for (int i = 0; i <= 6; i ++) {
				bottomBar.buttonMap[(CarAssembly)i].MoveDown();
			}
		}
	}
	
	private void HideUpgradeLight () {
		TutorialBehaviour tutorialBehaviour = _materialPanel.bottomPanel.upgradeButton.GetComponent<TutorialBehaviour>();
		if (tutorialBehaviour != null) {
			tutorialBehaviour.DestroySelf();
		}
	}
	
	/// <summary>
	/// Instantiates the material panel under this object; it is created once in Awake and kept in
	/// _materialPanel.
	/// </summary>
	private void CreateMaterialUpgradePanel() {
		GameObject op = Instantiate(PrefabMaterialUpgrade) as GameObject;
		MaterialUpgradePanel ui = op.GetComponent<MaterialUpgradePanel>();
		ui.transform.parent = transform;
		_materialPanel = ui;
	}
	
	/// <summary>
	/// Restarts the countdown only when the delivery belongs to the assembly on screen; updates for
	/// other assemblies are ignored here.
	/// </summary>
	private void OnDeliverUpdate(UpgradeController.Deliver deliver) {
		if(GarageController.currentAssembly == deliver.assembly) {
			_timeCounterWithDeliver.timeCounterView.StartTimeCount(deliver.restTime, null);
		}
	}
	
	private void OnMaterialEquiped(CarComponent materialType) {
		UpdateAttributeValue();
	}
	
	private void OnMaterialUnEquiped(CarComponent materialType) {
		UpdateAttributeValue();
	}
	
	private void OnQualityLevelUp(CarAssembly assembly) {
		UpdateAttributeValue();
	}
	
	/// <summary>
	/// A master level selection changes both the current values and the next-level gains, so both
	/// are refreshed.
	/// </summary>
	private void OnToolLevelSelect(int level) {
		UpdateAttributeValue();
		UpdateAttributeTrending();
	}
	
	/// <summary>
	/// Runs only on the Upgrade page. It syncs the stage level, plays any pending upgrade animation
	/// once, refreshes the attributes, then picks one of three states: a pending delivery shows the
	/// countdown, a maxed assembly shows the adjust entry, and otherwise the upgrade button shows
	/// its dollar cost.
	/// </summary>
	private void OnAssemblySelected(CarAssembly assembly) {
		if(GaragePageController.currentPage != GaragePageController.PageType.Upgrade) {
			return;
		}

		CarProfile profile = GarageController.displayCar;
		int assemblyLevel = GarageController.currentAssemblyLevel;
		_stageWindow.assemblyLevel = assemblyLevel;

		// The flag was set by OnUpgradeDone when the upgrade finished off-screen; clearing it
		// makes the animation play only once.
		if(_showUpgradeEffect[assembly]) {
			_stageWindow.AniUpgradeEffect(assemblyLevel);
			EffectManager.PlayUpgradeEffectAndShake(null);
			_showUpgradeEffect[assembly] = false;
		}
		
		UpdateAttributeValue();
		UpdateAttributeTrending();
		
		UpgradeController.Deliver deliver = UpgradeController.FindDeliver(profile.uuid, assembly);
		
		if(deliver != null) {
			AnimUpgradeBtnToTimeCounter(deliver);
			// The stage animates toward the level being built. For example, at level 3 with a
			// delivery pending it animates level 4.
			_stageWindow.AniDeliverEffect(assemblyLevel + 1);
		} else if(profile.isReachedMax(assembly)) {
			_upgradeBtn.Hide();
			_timeCounterWithDeliver.Hide();
			_stageWindow.StopDeliverEffect();

			_adjustEntryPanel.Show(true, GarageController.displayCar.isAssemblyOptimizeMax(GarageController.currentAssembly));
		} else {
			_upgradeBtn.purchaseType = PurchaseType.Dollar;
			// The cost is looked up from the car's constants using the assembly's current level,
			// so it is the price of the next step up.
			_upgradeBtn.number = profile.Constant.GetAssemblyUpgradeCostByDollor(assembly, profile.GetLevel(assembly));
			AnimTimeCounterToUpgradeBtn();
			_stageWindow.StopDeliverEffect();
		}

		_upgradeBtn.isLocked = GarageController.isCurrentAssemblyLocked;
	}

	/// <summary>
	/// Pushes the display car's current values into the five attribute rows, each with its own
	/// fixed constant, plus praise count and score, which is truncated to int.
	/// </summary>
	private void UpdateAttributeValue() {
		CarProfile profile = GarageController.displayCar;
		CarAssembly assembly = GarageController.currentAssembly;
		
		attributeWindow.powerItem.SetValue(profile.displayPower, 1500, true);
		attributeWindow.gripItem.SetValue(profile.displayGrip, 50000, true);
		attributeWindow.gearItem.SetValue(profile.displayGear, 500, true);
		attributeWindow.weightItem.SetValue(profile.displayWeight, 6500, true);
		attributeWindow.maxSpeedItem.SetValue(profile.displayTopSpeed, 15000, true);

		attributeWindow.appreciateCount = profile.praiseCount;
		attributeWindow.tierPanel.carScore = (int)profile.score;
	}
	
	/// <summary>
	/// Shows the gain the next level of the selected assembly would give. Grip and weight have a
	/// single value, while power and gear have a range whose ends are rounded to the nearest int;
	/// for example (2.4, 7.6) becomes 2 and 8.
	/// </summary>
	private void UpdateAttributeTrending() {
		CarProfile profile = GarageController.displayCar;
		CarAssembly assembly = GarageController.currentAssembly;

		int gripAddOn = GarageController.GetGripAddOnNextLevel(assembly);
		int weightAddOn = GarageController.GetWeightAddOnNextLevel(assembly);
		
		Vector2 powerAddOnRange = GarageController.GetPowerAddOnNextLevel(assembly);
		int powerAddOnMin = Mathf.RoundToInt(powerAddOnRange.x);
		int powerAddOnMax = Mathf.RoundToInt(powerAddOnRange.y);
		
		Vector2 gearAddOnRange = GarageController.GetGearAddOnNextLevel(assembly);
		int gearAddOnMin = Mathf.RoundToInt(gearAddOnRange.x);
		int gearAddOnMax = Mathf.RoundToInt(gearAddOnRange.y);
		
		attributeWindow.gripItem.SetTrending(gripAddOn, gripAddOn);
		attributeWindow.weightItem.SetTrending(weightAddOn, weightAddOn);
		attributeWindow.powerItem.SetTrending(powerAddOnMin, powerAddOnMax);
		attributeWindow.gearItem.SetTrending(gearAddOnMin, gearAddOnMax);
		
		// unknown for top speed
		attributeWindow.maxSpeedItem.SetTrending(0, 0);
	}

	/// <summary>
	/// Zeros every trending value; the Material page uses this so no next-level gains show there.
	/// </summary>
	private void ResetAttributeTrending() {
		attributeWindow.gripItem.SetTrending(0, 0);
		attributeWindow.weightItem.SetTrending(0, 0);
		attributeWindow.powerItem.SetTrending(0, 0);
		attributeWindow.gearItem.SetTrending(0, 0);
		
		// unknown for top speed
		attributeWindow.maxSpeedItem.SetTrending(0, 0);
	}
	
	/// <summary>
	/// Swaps the upgrade button for the delivery countdown and hides the adjust entry panel.
	/// </summary>
	private void AnimUpgradeBtnToTimeCounter(UpgradeController.Deliver deliver) {
		_upgradeBtn.Hide();
		_timeCounterWithDeliver.Show(deliver);
		_adjustEntryPanel.Hide();
	}
	
	private void AnimTimeCounterToUpgradeBtn() {
		_timeCounterWithDeliver.Hide();
		_upgradeBtn.Show();
		_adjustEntryPanel.Hide();
	}
	
	/// <summary>
	/// Used when an assembly reaches max: the upgrade button's GameObject is deactivated and the
	/// adjust entry panel is shown with the assembly's optimize-max state.
	/// </summary>
	private void AnimTimeCounterToMax() {
		_timeCounterWithDeliver.Hide();
		_upgradeBtn.gameObject.SetActive(false);
		_adjustEntryPanel.Show(true, GarageController.displayCar.isAssemblyOptimizeMax(GarageController.currentAssembly));
	}
	
	/// <summary>
	/// A null profile is ignored. For a new display car, the attribute window's names, tier and
	/// score are set, and pending upgrade animations are cleared, since they belonged to the
	/// previous car.
	/// </summary>
	private void OnDisplayCarChange(CarProfile profile) {
		if(profile == null) {
			return;
		}
		
		attributeWindow.logoName = profile.Constant.logoName;
		attributeWindow.typeName = profile.Constant.types;
		attributeWindow.brandName = profile.Constant.brands;
		// The tier shown is the constant T plus one; for example, a T of 0 displays as 1.
		attributeWindow.tierPanel.tNumber = profile.Constant.T + 1;
		attributeWindow.tierPanel.carScore = (int)profile.score;
		
		UpdateAttributeValue();
		ResetShowUpgradeEffect();
	}
	
	private void ResetShowUpgradeEffect() {
		_showUpgradeEffect[CarAssembly.Body] = false;
		_showUpgradeEffect[CarAssembly.Engine] = false;
		_showUpgradeEffect[CarAssembly.GearBox] = false;
		_showUpgradeEffect[CarAssembly.Intake] = false;
		_showUpgradeEffect[CarAssembly.Nitro] = false;
		_showUpgradeEffect[CarAssembly.Tires] = false;
		_showUpgradeEffect[CarAssembly.Turbo] = false;
	}
	
	/// <summary>
	/// The delivery just started is looked up so the countdown can show it, and the stage animates
	/// toward level + 1.
	/// </summary>
	private void OnUpgradeBegin(CarProfile profile, CarAssembly assembly) {
		UpgradeController.Deliver deliver = UpgradeController.FindDeliver(profile.uuid, assembly);

		AnimUpgradeBtnToTimeCounter(deliver);
		_stageWindow.AniDeliverEffect(profile.GetLevel(assembly) + 1);
	}
	
	/// <summary>
	/// The button lock is refreshed for any finished upgrade. The rest runs only for the display
	/// car: off the Upgrade page, or for another assembly, the animation is deferred through
	/// _showUpgradeEffect; for the assembly on screen, the view updates and animates now.
	/// </summary>
	private void OnUpgradeDone(UpgradeController.Deliver deliver) {
		CarProfile profile = GarageProfile.FindCarByUUID(deliver.uuid, true);
		CarAssembly carAssembly = deliver.assembly;
		
		_upgradeBtn.isLocked = GarageController.isCurrentAssemblyLocked;
		
		if(profile != GarageController.displayCar) {
			return;
		}
		
		if(GaragePageController.currentPage != GaragePageController.PageType.Upgrade) {
			_showUpgradeEffect[carAssembly] = true;
			return;
		}
		
		if(carAssembly == GarageController.currentAssembly) {
			int assemblyLevel = profile.GetLevel(carAssembly);
			_stageWindow.assemblyLevel = assemblyLevel;
			UpdateAttributeValue();
			UpdateAttributeTrending();
			
			// Below max the upgrade button returns with the next level's dollar cost. At max the
			// countdown is replaced by the adjust entry, and the bottom bar shows the "TuneUpDes"
			// text.
			if(profile.isReachedMax(carAssembly) == false) {
				AnimTimeCounterToUpgradeBtn();
				_upgradeBtn.purchaseType = PurchaseType.Dollar;
				_upgradeBtn.number = profile.Constant.GetAssemblyUpgradeCostByDollor(carAssembly, profile.GetLevel(carAssembly));
			} else {
				AnimTimeCounterToMax();
				bottomBar.SetDescription(StringConfig.GetString("TuneUpDes"), true);
			}

			_stageWindow.StopDeliverEffect();
			_stageWindow.AniUpgradeEffect(assemblyLevel);
			EffectManager.PlayUpgradeEffectAndShake(null);
			_showUpgradeEffect[carAssembly] = false;

		} else {
			_showUpgradeEffect[carAssembly] = true;
		}
	}
	
	/// <summary>
	/// Loaded on first access and parented to this object, so Start and page changes can use it
	/// without creating it twice.
	/// </summary>
	public PackageSaleEntry packageSaleEntry {
		get {
			if(_packageSaleEntry == null) {
				_packageSaleEntry = PackageSaleEntry.Load();							
				_packageSaleEntry.transform.parent = transform;
			}
			
			return _packageSaleEntry;
		}
	}
	
	private PackageSaleEntry _packageSaleEntry;
	
	/// <summary>
	/// Three passes in order: the first hides what belonged to the old page, the second shows what
	/// the new page needs, the third shows the top bar for every page except Empty, TakePhoto and
	/// Chat. Upgrade and Adjust hand the stage window and adjust entry panel to each other without
	/// hiding them in between.
	/// </summary>
	private void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to) {
		switch(from) {
		case GaragePageController.PageType.Empty:
			// Coming from Empty, the attribute window and adjust widgets are not yet shown, so
			// they are brought up here for the Master and Adjust pages.
			if (to == GaragePageController.PageType.Master) {
				attributeWindow.ShowToMaster();
			}
			
			if(to == GaragePageController.PageType.Adjust) {
				_stageWindow.Show();
				_adjustEntryPanel.Show(false, false);
			}
			break;
		case GaragePageController.PageType.TakePhoto:
			_takePhotoView.Hide();
			break;
		case GaragePageController.PageType.NotifyDialogs:
			break;
		case GaragePageController.PageType.Entry:
			packageSaleEntry.HideToRightTop();
			break;
		case GaragePageController.PageType.Main:
			attributeWindow.Hide();
			break;
		case GaragePageController.PageType.Upgrade:
			bottomBar.Hide();
			_upgradeBtn.Hide();
			HideUpgradeLight();
			_timeCounterWithDeliver.Hide();
			
			if (to == GaragePageController.PageType.Master) {
				attributeWindow.ShowToMaster();
			} else {
				attributeWindow.Hide();
			}
			
			// Moving to Adjust keeps the stage window and shows the entry panel here, which is why
			// the Adjust case below skips them when coming from Upgrade.
			if(to == GaragePageController.PageType.Adjust) {
				_stageWindow.Show();
				_adjustEntryPanel.Show(false, false);
			} else {
				_stageWindow.Hide();
				_adjustEntryPanel.Hide();
			}
			
			break;
		case GaragePageController.PageType.DesignColorAndDecal:
			_designView.Hide();
			break;
		case GaragePageController.PageType.ProfileView:
			ProfileViewController.UnloadMyProfileView();
			break;
		case GaragePageController.PageType.ProfileEditor:
			break;
		case GaragePageController.PageType.Chat:
			break;
		case GaragePageController.PageType.Task:
			break;
		case GaragePageController.PageType.Master:
			_upgradeMasterView.Hide();
			break;
		case GaragePageController.PageType.Adjust:
			_adjustBottomPanel.Hide();
			_adjustRollPanel.Hide();
			// Moving back to Upgrade keeps the stage window and entry panel that both pages use.
			if(to != GaragePageController.PageType.Upgrade) {
				_stageWindow.Hide();
				_adjustEntryPanel.Hide();
			}
			break;
		case GaragePageController.PageType.Material:
			_materialPanel.Hide();
			attributeWindow.Hide();
			break;
		case GaragePageController.PageType.Bag:
			BagController.UnloadBagPanel();
			break;
		case GaragePageController.PageType.BlackShop: 
			BlackShopController.Unload();
			break;
		}
		
		switch(to) {
		case GaragePageController.PageType.TakePhoto:
			_takePhotoView.Show();
			break;
		case GaragePageController.PageType.NotifyDialogs:
			break;
		case GaragePageController.PageType.Entry:
			packageSaleEntry.ShowToRightTop();
			break;
		case GaragePageController.PageType.Upgrade:
			_upgradeBtn.Show();
			bottomBar.Show(GarageController.currentAssembly);
			attributeWindow.Show();
			_stageWindow.Show();
			break;
		case GaragePageController.PageType.Main:
			attributeWindow.Show();
			// disable trending in main panel
			attributeWindow.DisableTrending();
			break;
		case GaragePageController.PageType.DesignColorAndDecal:
			_designView.Show(GenerateDesignColorSettingList(), GenerateDesignDecalSettingList());
			break;
		case GaragePageController.PageType.ProfileView:
			ProfileViewController.LoadMyProfileView(true);
			break;
		case GaragePageController.PageType.ProfileEditor:
			break;
		case GaragePageController.PageType.Chat:
			break;
		case GaragePageController.PageType.Task:
			break;
		case GaragePageController.PageType.Master:
			_upgradeMasterView.Show();
			break;
		case GaragePageController.PageType.Adjust:
			// The bottom panel works on the currently selected assembly, so it is set before
			// showing.
			_adjustBottomPanel.carAssembly = GarageController.currentAssembly;
			_adjustBottomPanel.Show();
			_adjustRollPanel.Show();
			if(from != GaragePageController.PageType.Upgrade) {
				_stageWindow.Show();
				_adjustEntryPanel.Show(false, false);
			}
			break;
		case GaragePageController.PageType.Material:
			_materialPanel.Show();
			attributeWindow.Show();
			ResetAttributeTrending();
			break;
		case GaragePageController.PageType.Bag:
			BagController.LoadBagPanel();
			break;
		case GaragePageController.PageType.BlackShop: 
			BlackShopController.Load();
			break;
		}
		switch(to) {
		case GaragePageController.PageType.Empty:
		case GaragePageController.PageType.TakePhoto:
		case GaragePageController.PageType.Chat:
			topBar.Hide();
			break;
		default:
			topBar.Show();
			break;
		}
	}
	
	/// <summary>
	/// Builds one color entry per available color of the display car, marking owned colors and
	/// choosing dollar or gold pricing from each color's isCostDollar flag.
	/// </summary>
	List<ColorDesignBox.ColorItemSetting> GenerateDesignColorSettingList() {
		CarProfile carProfile = GarageController.displayCar;
		List<ColorDesignBox.ColorItemSetting> list = new List<ColorDesignBox.ColorItemSetting>();
		CarDataObject.ColorInfo[] colors = carProfile.Constant.avaliableColor;
		for(int i = 0; i < colors.Length; ++i ) {
			ColorDesignBox.ColorItemSetting setting = new ColorDesignBox.ColorItemSetting();
			setting.color = colors[i].color;
			setting.isOwned = carProfile.ContainsColor(colors[i].color);
			setting.purchaseType = colors[i].isCostDollar ? PurchaseType.Dollar : PurchaseType.Gold;
			setting.costValue = colors[i].price;
			list.Add(setting);
		}
		return list;
	}
	
	/// <summary>
	/// Builds the decal entries for the design view. Each has ownership, price, bonus, remaining
	/// discount seconds (truncated to whole seconds) and a discount factor that defaults to 1 when
	/// no discount item is found. An owned, free entry with decalID -1 is then put first.
	/// </summary>
	List<DecalDesignBox.DecalItemSetting> GenerateDesignDecalSettingList() {
		CarProfile carProfile = GarageController.displayCar;
		List<DecalDesignBox.DecalItemSetting> list = new List<DecalDesignBox.DecalItemSetting>();
		CarDataObject.DecalInfo[] decals = carProfile.Constant.avaliableDecals;
		for(int i = 0; i < decals.Length; ++i) {
			DecalDesignBox.DecalItemSetting setting = new DecalDesignBox.DecalItemSetting();
			setting.decalID = decals[i].decalID;
			setting.isOwned = carProfile.ContainsDecal(decals[i].decalID);
			setting.purchaseType = decals[i].isCostDollar ? PurchaseType.Dollar : PurchaseType.Gold;
			setting.costValue = decals[i].price;
			setting.bonus = decals[i].bonus;

			setting.secondsRemain = (int)DiscountController.GetRemainTimeOfDecal(setting.decalID).TotalSeconds;
			list.Add(setting);

			DiscountDecalItem findItem = DiscountController.FindDecalItem(setting.decalID);
			if(findItem != null) {
				setting.discount = findItem.Discount;
			} else {
				setting.discount = 1;
			}
		}
		
		DecalDesignBox.DecalItemSetting none = new DecalDesignBox.DecalItemSetting();
		none.decalID = -1;
		none.isOwned = true;
		none.costValue = 0;
		// Inserted at index 0 after the loop, so the decalID -1 entry is first in the list.
		list.Insert(0, none);
		
		
		return list;
	}
	
	/// <summary>
	/// Hides the attribute window; MoveIn shows it again.
	/// </summary>
	public void MoveOut() {
		attributeWindow.Hide();
	}
	
	public void MoveIn() {
		attributeWindow.Show();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Space))
		{
			TaskController.JumpTo(string.Empty);
		}
	}
}
