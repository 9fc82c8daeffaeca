/// <summary>
/// Phase of the race scene. Wait covers loading, the roll to the line and the time after my car
/// has crossed it.
/// </summary>
public enum RacingProgress
{
    Wait,
    BeforeReady,
    Ready,
    Racing
}
