using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the decal icons of the design pages from the decal bundle and keeps them, so a list that
/// shows the same decal again gets it at once.
/// </summary>
public static class DecalManager
{
	private static Dictionary<int, TextureRegion> _icons = new Dictionary<int, TextureRegion>();
	private static int _iconsVersion = -1;

	/// <summary>
	/// Kept icons belong to the asset version they were loaded from; once the server names another
	/// version they are dropped and load again from the new bundle.
	/// </summary>
	public static Coroutine CheckAssetVersions()
	{
		return MainThreadRunner.RunCoroutine(RoutineCheckAssetVersions());
	}

	private static IEnumerator RoutineCheckAssetVersions()
	{
		int version = DynamicResources.serverAssetVersion;
		if (version != _iconsVersion)
		{
			_icons.Clear();
			_iconsVersion = version;
		}
		yield break;
	}

	/// <summary>
	/// The icon of decal 3 is "ui_Decal_3" in the bundle; onDone gets null when it is not there.
	/// </summary>
	public static Coroutine LoadDecalUIAsync(int decalID, Action<TextureRegion> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadDecalUI(decalID, onDone));
	}

	private static IEnumerator RoutineLoadDecalUI(int decalID, Action<TextureRegion> onDone)
	{
		TextureRegion icon;
		if (!_icons.TryGetValue(decalID, out icon))
		{
			AssetBundleRequest req = TextureAssetsManager.LoadDecalAsyn("ui_Decal_" + decalID);
			yield return req;
			icon = req.asset as TextureRegion;
			if (icon != null)
			{
				_icons[decalID] = icon;
			}
		}
		onDone(icon);
	}
}
