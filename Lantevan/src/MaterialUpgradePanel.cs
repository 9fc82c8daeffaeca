using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The material page of the garage: the material tree of the selected part, the part bar at the
/// bottom and the operation panel of one material (shown when its slot is touched).
/// </summary>
public class MaterialUpgradePanel : MonoBehaviour
{
	[SerializeField]
	private MaterialUpgradeMainPanelView _mainPanel;
	[SerializeField]
	private MaterialUpgradeBottom _bottomPanel;
	[SerializeField]
	private MaterialOperationPanel _operationPanel;

	private CarComponent _operated;

	public MaterialUpgradeMainPanelView mainPanel {
		get {
			return _mainPanel;
		}
	}

	public MaterialUpgradeBottom bottomPanel {
		get {
			return _bottomPanel;
		}
	}

	public MaterialOperationPanel operationPanel {
		get {
			return _operationPanel;
		}
	}

	void Awake()
	{
		_operationPanel.SetEquipEvent(() => Operate(MaterialsController.Equip));
		_operationPanel.SetDemountEvent(() => Operate(MaterialsController.UnEquip));
		_operationPanel.SetConfirmEvent(_operationPanel.Hide);
		_bottomPanel.SetUpgradeEvent(() => MaterialsController.Strengthen(GarageController.displayCar, GarageController.currentAssembly));
		GarageController.delegateOnAssemblySelected += Refresh;
		MaterialsController.onMaterialEquiped += OnMaterialChanged;
		MaterialsController.onMaterialUnEquiped += OnMaterialChanged;
		MaterialsController.onQualityLevelUpgrade += Refresh;
	}

	void OnDestroy()
	{
		GarageController.delegateOnAssemblySelected -= Refresh;
		MaterialsController.onMaterialEquiped -= OnMaterialChanged;
		MaterialsController.onMaterialUnEquiped -= OnMaterialChanged;
		MaterialsController.onQualityLevelUpgrade -= Refresh;
	}

	private void Operate(Action<CarProfile, CarComponent> operation)
	{
		_operationPanel.Hide();
		operation(GarageController.displayCar, _operated);
	}

	private void OnMaterialChanged(CarComponent component)
	{
		Refresh(GarageController.currentAssembly);
	}

	/// <summary>
	/// The part's material tree at its quality level; a part of four materials uses slots 1-4.
	/// </summary>
	private void Refresh(CarAssembly assembly)
	{
		CarProfile car = GarageController.displayCar;
		MaterialDataCollection.AssemblyMaterialInfo info = GameConfig.Instance.MaterialCollection.FindAssemblyMaterialInfo((int)assembly);
		// A part the tables give no material tree has no slots to fill.
		if (info == null)
			return;
		int level = car.GetQualityLevel(assembly);
		_mainPanel.carAssembly = assembly;
		_mainPanel.SetAssemblyStars(CarProfile.MaxLevel, level);
		_mainPanel.materialTreeStatus = (MaterialUpgradeMainPanelView.MaterialTreeStatus)info.materialTypes.Count;
		for (int i = 0; level < CarProfile.MaxLevel && i < info.materialTypes.Count; i++)
		{
			CarComponent component = (CarComponent)info.materialTypes[i];
			MaterialDataCollection.MaterialMeta meta = MaterialsController.FindMaterialMeta(car, component);
			MaterialUpgradeMaterialItemView item = _mainPanel.GetMaterialAt(info.materialTypes.Count == 4 ? i + 1 : i);
			item.icon = MaterialsController.LoadImage(meta);
			item.status = car.IsMaterialEquiped(component) ? MaterialUpgradeMaterialItemView.Status.Equiped
				: BagController.HasMaterial(meta) ? MaterialUpgradeMaterialItemView.Status.CanBeEquiped : MaterialUpgradeMaterialItemView.Status.CanNotBeEquiped;
			item.SetTouchEvent(() => ShowOperation(component, meta, item.status));
		}
		_bottomPanel.status = level >= CarProfile.MaxLevel ? MaterialUpgradeBottom.Status.TopMeet
			: car.IsMaterialFull(assembly) ? MaterialUpgradeBottom.Status.UpgardeMeet : MaterialUpgradeBottom.Status.MeterialNeed;
		_bottomPanel.SetCostView(AwardType.Dollor, MaterialsController.GetStrengthenCost(car, assembly));
	}

	/// <summary>
	/// A fitted material offers removal for its gold, one in the bag fitting, any other a confirm.
	/// </summary>
	private void ShowOperation(CarComponent component, MaterialDataCollection.MaterialMeta meta, MaterialUpgradeMaterialItemView.Status status)
	{
		_operated = component;
		_operationPanel.status = status == MaterialUpgradeMaterialItemView.Status.Equiped ? MaterialOperationPanel.Status.DEMOUNT
			: status == MaterialUpgradeMaterialItemView.Status.CanBeEquiped ? MaterialOperationPanel.Status.EQUIP : MaterialOperationPanel.Status.CONFIRM;
		_operationPanel.materialPartName = MaterialsController.GetMaterialName(meta);
		_operationPanel.SetCostView(AwardType.Gold, meta.unEquipedGold);
		_operationPanel.Show();
		MaterialsController.ShowOperation();
	}

	/// <summary>
	/// Opens on the part selected in the garage.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		_mainPanel.Show();
		_bottomPanel.Show(GarageController.currentAssembly);
		_operationPanel.Hide();
	}

	public void Hide()
	{
		_operationPanel.Hide();
		_mainPanel.Hide();
		_bottomPanel.Hide();
	}
}
