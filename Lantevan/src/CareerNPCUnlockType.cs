/// <summary>
/// Kinds of career NPC unlock: none, a random race or a taste race.
/// </summary>
public enum CareerNPCUnlockType
{
    None,
    RandomRace,
    TasteRace
}
