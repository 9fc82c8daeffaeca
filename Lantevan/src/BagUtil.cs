/*
 * Decodes the composite ids of bag items by digit arithmetic into a type, a level, display names
 * and images. It also checks whether the bag holds a fitting material for a car part. Chests, part
 * packs and random packs share the same decoding.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Reads bag item ids. A composite id packs type + level × 100 (+ special × 10000), the layout of
/// MaterialDataCollection.MaterialMeta.id; 0 means no item.
/// </summary>
public static class BagUtil
{
    private static int TypeOf(long compositeId)
    {
        // Keeps the lowest two digits; 30205, for example, gives type 5.
        return (int)(compositeId % 100);
    }

    private static int LevelOf(long compositeId)
    {
        // Keeps the hundreds and thousands digits; 30205 gives 302 % 100 = 2, and the digits above
        // are dropped.
        return (int)(compositeId / 100 % 100);
    }

    public static ChestType GetChestType(long compositeId)
    {
        // Only 0 maps to NotChest; any other id is cast from its type digits.
        return compositeId == 0 ? ChestType.NotChest : (ChestType)TypeOf(compositeId);
    }

    public static int GetChestLevel(long compositeId)
    {
        return LevelOf(compositeId);
    }

    public static string GetChestName(long compositeId)
    {
        return StringConfig.GetString("Chest" + GetChestType(compositeId));
    }

    public static TextureRegion LoadChestImage(long compositeId)
    {
        // The image name is "chest_" plus the enum name in lower case.
        return CommonAssetManager.LoadImage("chest_" + GetChestType(compositeId).ToString().ToLower());
    }

    public static BlackShopPackageType GetPartPackType(long compositeId)
    {
        return (BlackShopPackageType)TypeOf(compositeId);
    }

    public static int GetPartPackLevel(long compositeId)
    {
        return LevelOf(compositeId);
    }

    public static string GetPartPackName(long compositeId)
    {
        return StringConfig.GetString("PartPack" + GetPartPackType(compositeId));
    }

    public static BlackShopPackageType GetRandomPackType(long compositeId)
    {
        return (BlackShopPackageType)TypeOf(compositeId);
    }

    public static int GetRandomPackLevel(long compositeId)
    {
        return LevelOf(compositeId);
    }

    public static string GetRandomPackName(long compositeId)
    {
        return StringConfig.GetString("RandomPack" + GetRandomPackType(compositeId));
    }

    /// <summary>
    /// Whether the bag holds a material for this part of the car at the car's quality level.
    /// </summary>
    public static bool HasMaterialForCar(CarProfile car, CarAssembly assembly)
    {
        // True when the filtered material list for that assembly at that quality level is not
        // empty.
        return BagController.FilterMaterials(assembly, car.GetQualityLevel(assembly)).Count > 0;
    }
}
