/// <summary>
/// Rating of a launch or a shift, from the tip light at that moment.
/// </summary>
public enum GearPerformance
{
    Perfect,
    Great,
    Good,
    Early,
    Late
}
