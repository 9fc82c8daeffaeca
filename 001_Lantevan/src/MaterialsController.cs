using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The car materials (components): their table entries, names and images, and the events the
/// garage listens to when materials are fitted, removed or the part's quality level rises.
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
}
