/// <summary>
/// A car attribute that upgrades and materials raise; the switches over it follow this order.
/// </summary>
public enum CarAttributeType
{
    Torgue,
    Weight,
    Grip,
    Gearbox,
    MaxSpeed,
    Nitrous
}
