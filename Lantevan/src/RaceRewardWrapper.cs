using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// A race reward as the entry views show it: its type and amount, and for a chest its kind and
/// star level.
/// </summary>
public class RaceRewardWrapper
{
    public readonly AwardType type;
    public readonly int amount;
    public readonly ChestType chestType;
    public readonly int starsLevel;

    public RaceRewardWrapper(AwardType type, int amount, ChestType chestType = ChestType.NotChest, int starsLevel = 0)
    {
        this.type = type;
        this.amount = amount;
        this.chestType = chestType;
        this.starsLevel = starsLevel;
    }
}
