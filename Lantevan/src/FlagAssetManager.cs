/*
 * Loads flag TextureRegions by lowercased name, from the bound AssetBundle under "Flag_Regions/"
 * when Bind has set one, otherwise from Resources. The async version runs a MainThreadRunner
 * coroutine. That coroutine loads synchronously when no bundle is bound and, if the bundle lacks
 * the asset, waits on a second load of "unknown".
 */
using UnityEngine;
using System.Collections;
using System;

public class FlagAssetManager
{
	private static AssetBundle _assetBundle;
	
	public static void Bind (AssetBundle bd)
	{
		_assetBundle = bd;
	}
	
	public static TextureRegion LoadImage(string name)
	{
		if (name == null) name = "unknown";	

		name = name.ToLower ();
		
		name = name.ToLower ();
		
		if (_assetBundle != null)
		{
			return  _assetBundle.Load("Flag_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
		}
		else
		{
			return  Resources.Load("Drawable/Flag/Flag_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
		}
	}
	
	public static Coroutine LoadImageAsync(string name, Action<TextureRegion> onDone)
	{
		if (name == null) name = "unknown";			
		
		name = name.ToLower ();
		return MainThreadRunner.RunCoroutine(RoutineLoadImageAsync (name, onDone));
	}	

	private static IEnumerator RoutineLoadImageAsync(string name, Action<TextureRegion> onDone)
	{
		if (name == null) name = "unknown";	

		name = name.ToLower ();

		if (_assetBundle == null)
		{
			onDone (LoadImage (name));
			yield break;
		}

		AssetBundleRequest req = _assetBundle.LoadAsync("Flag_Regions/" + name, typeof(TextureRegion));
		yield return req;
		
		// The name check keeps a missing "unknown" from retrying itself; onDone then receives
		// null.
		if (req.asset == null && name != "unknown")
		{
			yield return LoadImageAsync ("unknown", onDone);
		}
		else
		{
			onDone (req.asset as TextureRegion);
		}

	}
}
