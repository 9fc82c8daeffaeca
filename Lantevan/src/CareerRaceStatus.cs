/// <summary>
/// Lock greys an entry and blocks taps, Current shows race progress, and Complete shows its mark.
/// </summary>
public enum CareerRaceStatus
{
    Lock,
    Unlock,
    Current,
    Complete
}
