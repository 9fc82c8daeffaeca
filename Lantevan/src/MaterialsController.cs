using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The car materials (components): their table entries, names and images, the requests that fit,
/// remove and strengthen them, and the events the garage listens to when their answers come in.
/// A material's id is typeID + level * 100 + specialID * 10000, as in MaterialDataCollection.
/// </summary>
public static class MaterialsController
{
	public static event Action<CarComponent> onMaterialEquiped;
	public static event Action<CarComponent> onMaterialUnEquiped;
	public static event Action<CarAssembly> onQualityLevelUpgrade;
	public static event Action onShowOperation;

	public static MaterialDataCollection.MaterialMeta FindMaterialMeta(long materialID)
	{
		return GameConfig.Instance.MaterialCollection.FindMaterialMeta(materialID);
	}

	public static string GetMaterialName(MaterialDataCollection.MaterialMeta meta)
	{
		return StringConfig.GetString(meta.name);
	}

	/// <summary>
	/// The car part a material type belongs to.
	/// </summary>
	public static CarAssembly IndexOfAssembly(CarComponent component)
	{
		return (CarAssembly)GameConfig.Instance.MaterialCollection.IndexOfAssembly((int)component);
	}

	/// <summary>
	/// Material 20307 is the image "material_20307" of the materials bundle.
	/// </summary>
	public static TextureRegion LoadImage(long materialID)
	{
		return TextureAssetsManager.LoadMaterial("material_" + materialID);
	}

	public static TextureRegion LoadImage(MaterialDataCollection.MaterialMeta meta)
	{
		return LoadImage(meta.id);
	}

	public static TextureRegion LoadImage(CarComponent component, int level, int specialID)
	{
		return LoadImage((int)component + level * 100L + specialID * 10000L);
	}

	/// <summary>
	/// The material of this type that the car takes at its part's quality level.
	/// </summary>
	public static MaterialDataCollection.MaterialMeta FindMaterialMeta(CarProfile car, CarComponent component)
	{
		MaterialDataCollection materials = GameConfig.Instance.MaterialCollection;
		int level = car.GetQualityLevel(IndexOfAssembly(component));
		return materials.FindMaterialMeta((int)component, level, materials.GetMaterialSpecialID(car.typeID, level));
	}

	public static int GetStrengthenCost(CarProfile car, CarAssembly assembly)
	{
		return (int)GameConfig.Instance.MaterialCollection.FindAssemblyMaterialInfo((int)assembly).GetUpgradeCash(car.GetQualityLevel(assembly), car.T);
	}

	public static void ShowOperation()
	{
		if (onShowOperation != null) onShowOperation();
	}

	/// <summary>
	/// Fits the material from the bag.
	/// </summary>
	public static void Equip(CarProfile car, CarComponent component)
	{
		long id = FindMaterialMeta(car, component).id;
		DialogManager.ShowNetworking();
		DRNetwork.RequestFitComponent(car.uuid, component, rsp =>
		{
			DialogManager.HideNetworking();
			BagController.ChangeMaterialItemCount(id, -1);
			car.SetMaterialEquiped(component, true);
			if (onMaterialEquiped != null) onMaterialEquiped(component);
		});
	}

	/// <summary>
	/// Takes the material off for its gold; it goes back to the bag.
	/// </summary>
	public static void UnEquip(CarProfile car, CarComponent component)
	{
		MaterialDataCollection.MaterialMeta meta = FindMaterialMeta(car, component);
		if (UserProfile.CheckGoldShortOrPopDialog(meta.unEquipedGold)) return;
		DialogManager.ShowNetworking();
		DRNetwork.RequestUnFitComponent(car.uuid, component, rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			BagController.ChangeMaterialItemCount(meta.id, 1);
			car.SetMaterialEquiped(component, false);
			if (onMaterialUnEquiped != null) onMaterialUnEquiped(component);
		});
	}

	/// <summary>
	/// With every material of the part fitted, raises its quality level for cash.
	/// </summary>
	public static void Strengthen(CarProfile car, CarAssembly assembly)
	{
		if (!car.IsMaterialFull(assembly) || UserProfile.CheckCashShortOrPopDialog(GetStrengthenCost(car, assembly))) return;
		DialogManager.ShowNetworking();
		DRNetwork.RequestStrengthenComponents(car.uuid, assembly, rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.dollor = rsp.CurrentDollar;
			car.UpgradeQualityLevel(assembly);
			if (onQualityLevelUpgrade != null) onQualityLevelUpgrade(assembly);
		});
	}
}
