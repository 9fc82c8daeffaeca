/// <summary>
/// Lists the states a rank race can be in, from Upcomming to Frozen.
/// </summary>
public enum RankRaceState
{
    Upcomming,
    BeforeRace,
    Racing,
    Caculating,
    Finished,
    Frozen
}
