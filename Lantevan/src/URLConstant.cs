using Lantevan.Jallabex.Protocol.GameData;

/// <summary>
/// Outside links the server sends (store page, Facebook page) and the local folder of car shots.
/// </summary>
public class URLConstant
{
	public const string RelativeCarGarageShotCache = "carShotCache/";

	private static SpreadData _spread = new SpreadData();

	public static void Init(ServerGameData data)
	{
		_spread = data.SpreadData ?? new SpreadData();
	}

	public static string RateGameURL { get { return _spread.RateGameUrl; } }

	public static string FacebookURL { get { return _spread.FacebookUrl; } }

	public static string FacebookPageID { get { return _spread.FacebookPageId; } }
}
