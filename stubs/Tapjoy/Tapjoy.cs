// Stand-in for the Tapjoy plugin: calls are accepted and recorded nowhere.
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static void ActionComplete(string actionId) { }
		public static void ShowOffers() { }
	}
}
