using UnityEngine;
using System.Threading;
using System;

public class ResourcesLoader
{
	public static void LoadAsync(string fileName, Action<UnityEngine.Object> onDone)
	{
		// Resources.Load runs on a pool thread, and onDone is invoked on that thread.
		ThreadPool.QueueUserWorkItem((object state) => {
			UnityEngine.Object res = Resources.Load(fileName);
			onDone(res);
		});
	}
}
