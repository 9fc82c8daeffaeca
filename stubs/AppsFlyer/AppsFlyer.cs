// Stand-in for the AppsFlyer attribution plugin: calls are accepted and recorded nowhere.
public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key) { }
	public static void setCustomerUserID(string id) { }
	public static void setUserEmail(string email) { }
	public static void trackAppLaunch() { }
	public static void trackEvent(string eventName, string eventValue) { }
}
