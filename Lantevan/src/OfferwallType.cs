/// <summary>
/// The offer wall providers; the name is what analytics records.
/// </summary>
public enum OfferwallType
{
	SponsePay,
	Tapjoy,
}
