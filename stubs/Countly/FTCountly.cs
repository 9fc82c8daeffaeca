// Stand-in for the "FT" copy of the Countly analytics SDK: events are accepted and recorded nowhere.
using System.Collections.Generic;

public class FTCountlyEvent
{
	public string Key { get; set; }
	public Dictionary<string, string> Segmentation { get; set; }
	public int Count { get; set; }
	public double Sum { get; set; }
}

public class FTCountly
{
	public static FTCountly Instance { get; } = new FTCountly();
	public void PostEvent(FTCountlyEvent evt) { }
}

namespace Lantevan.Empire.Util
{
	public static class FTCountlyUtil
	{
		public static class DeviceInformation
		{
			public static string UDID { get; set; }
		}
	}
}
