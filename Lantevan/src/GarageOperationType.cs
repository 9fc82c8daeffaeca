/// <summary>
/// The garage operation entries. The panel gives its first three items the values 0-2 in the order
/// of their labels (upgrade, deep upgrade = Enhance, customize) and the plate entry 3.
/// </summary>
public enum GarageOperationType
{
	Enhance = 1,
	Plate = 3
}
