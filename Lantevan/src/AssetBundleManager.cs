using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads asset bundles from a URL (file:// for bundles on disk) through the engine's bundle cache,
/// which keeps one copy per version and checks the CRC when one is given (0: no check). The
/// callback always runs before the returned coroutine ends: with the bundle, or with null when
/// the load failed.
/// </summary>
public class AssetBundleManager
{
	public static Coroutine LoadAssetBundle(string url, Action<AssetBundle> onDone, Action<float> onProgress, int version, uint crc)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadAssetBundle(url, onDone, onProgress, version, crc));
	}

	private static IEnumerator RoutineLoadAssetBundle(string url, Action<AssetBundle> onDone, Action<float> onProgress, int version, uint crc)
	{
		WWW www = WWW.LoadFromCacheOrDownload(url, version, crc);
		while (!www.isDone)
		{
			if (onProgress != null)
			{
				onProgress(www.progress);
			}
			yield return null;
		}
		if (onProgress != null)
		{
			onProgress(1f);
		}

		AssetBundle bundle = null;
		if (string.IsNullOrEmpty(www.error))
		{
			bundle = www.assetBundle;
		}
		else
		{
			Debug.LogError("Load asset bundle " + url + " failed: " + www.error);
		}
		www.Dispose();
		onDone(bundle);
	}

	public static void Unload(AssetBundle bundle, bool unloadAllLoadedObjects)
	{
		if (bundle != null)
		{
			bundle.Unload(unloadAllLoadedObjects);
		}
	}
}
