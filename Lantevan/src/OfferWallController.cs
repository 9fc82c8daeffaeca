using System;

/// <summary>
/// The offer walls where players earn free currency by trying partners' offers: SponsorPay's wall
/// gives gold, Tapjoy's gives cash. The server's shop answer says which of the two is on.
/// </summary>
public static class OfferWallController
{
	private static DateTime _eventTime;

	public static void Setup()
	{
		_eventTime = DateTime.Today.AddDays(1);
	}

	public static bool isAvaliable
	{
		get { return ShopController.isFreeGoldOn || ShopController.isFreeCashOn; }
	}

	/// <summary>
	/// True when the wall on offer pays gold.
	/// </summary>
	public static bool isGold
	{
		get { return ShopController.isFreeGoldOn; }
	}

	public static OfferwallType OfferwallType1
	{
		get { return isGold ? OfferwallType.SponsePay : OfferwallType.Tapjoy; }
	}

	/// <summary>
	/// The offers are there once the server has turned a wall on.
	/// </summary>
	public static bool OfferWallCollected
	{
		get { return isAvaliable; }
	}

	/// <summary>
	/// The offers of a day last until midnight.
	/// </summary>
	public static DateTime EventTime
	{
		get { return _eventTime; }
	}

	public static void OpenFreeGold()
	{
		DataAnalysis.LogStartOfferwall(OfferwallType.SponsePay);
		SponsorPayPluginMonoBehaviour.PluginInstance.LaunchOfferWall();
	}

	public static void OpenFreeCash()
	{
		DataAnalysis.LogStartOfferwall(OfferwallType.Tapjoy);
		TapjoyUnity.Tapjoy.ShowOffers();
	}
}
