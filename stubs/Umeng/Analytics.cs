// Stand-in for the Umeng analytics plugin: calls are accepted and recorded nowhere.
namespace Umeng
{
	public static class Analytics
	{
		public static string appkey = "", channelId = "";
		public static void onResume(string appkey, string channelId) { }
		public static void onPause() { }
		public static void onKillProcess() { }
	}
}
