/// <summary>
/// The client's version string, sent in support mails.
/// </summary>
public class GameApplication
{
	public const string version = "1.0.0";
}
