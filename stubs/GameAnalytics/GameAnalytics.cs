// Stand-in for the GameAnalytics SDK: events are accepted and recorded nowhere.
namespace GameAnalyticsSDK
{
	/// <summary>
	/// Unlike the real SDK, which sends these events to the GameAnalytics servers, these empty
	/// bodies send nothing.
	/// </summary>
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) { }
		public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType) { }
		public static void NewErrorEvent(GA_Error.GAErrorSeverity severity, string message) { }
		public static void NewResourceEvent(GA_Resource.GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) { }
	}

	public class GA_Error { public enum GAErrorSeverity { GAErrorSeverityWarning, GAErrorSeverityError } }
	public class GA_Resource { public enum GAResourceFlowType { GAResourceFlowTypeSource, GAResourceFlowTypeSink } }
}
