// Stand-in for the SponsorPay (offer wall) plugin: calls are accepted and recorded nowhere.
using UnityEngine;

public class SponsorPayPluginMonoBehaviour : MonoBehaviour
{
	public static Plugin PluginInstance { get; } = new Plugin();
	public class Plugin
	{
		public void ReportActionCompletion(string actionId) { }
		public void LaunchOfferWall() { }
	}
}
