/// <summary>
/// The two parts of the menu's shop card.
/// </summary>
public enum MenuShopEntryType
{
	Shop,
	Package,
}
