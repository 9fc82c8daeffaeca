/// <summary>
/// Five adjust stages, valued zero to four in declared order.
/// </summary>
public enum AdjustStatus
{
    Entry,
    Begin,
    Adjusting,
    Selected,
    Contirmed
}
