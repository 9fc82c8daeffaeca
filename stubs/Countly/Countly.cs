// Stand-in for the Countly analytics SDK: events are accepted and recorded nowhere.
using System.Collections.Generic;

public class CountlyEvent
{
	public string Key { get; set; }
	public Dictionary<string, string> Segmentation { get; set; }
	public int Count { get; set; }
	public double Sum { get; set; }
}

public class Countly
{
	public static Countly Instance { get; } = new Countly();
	public void PostEvent(CountlyEvent evt) { }
}
