/// <summary>
/// Kind of career race; a special entry shows the taste-race icon and title unless RandomRace is
/// given.
/// </summary>
public enum CareerRaceType
{
    CareerNPC,
    RandomRace,
    TasteRace
}
