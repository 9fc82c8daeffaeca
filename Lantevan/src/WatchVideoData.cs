using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The video offer the server attached to the latest race result; the menu's video button shows
/// its pop-up text.
/// </summary>
public class WatchVideoData
{
	private static StoreAdvertiseInfo _pvpAdsInfo;

	public static void SetUp()
	{
		_pvpAdsInfo = null;
	}

	public static StoreAdvertiseInfo pvpAdsInfo
	{
		get { return _pvpAdsInfo; }
		set { _pvpAdsInfo = value; }
	}

	public static StoreAdvertiseInfo currentVideo
	{
		get { return _pvpAdsInfo; }
	}
}
