/// <summary>
/// State of the city shown on the menu's right bar: locked, unlocked, or unlocked with no car of its
/// tier.
/// </summary>
public enum MenuCityState
{
	Lock,
	Unlock,
	UnlockAndNocar
}
