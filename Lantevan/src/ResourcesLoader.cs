using UnityEngine;
using System.Threading;
using System;

public class ResourcesLoader
{
	public static void LoadAsync(string fileName, Action<UnityEngine.Object> onDone)
	{
		// Resources.Load and onDone run on the main thread, in MainThreadRunner's next Update.
		ThreadPool.QueueUserWorkItem((object state) => {
			MainThreadRunner.Run(() => {
				UnityEngine.Object res = Resources.Load(fileName);
				onDone(res);
			});
		});
	}
}
