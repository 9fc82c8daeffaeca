/*
 * Returns the named TextureRegion from the AssetBundle set by Bind, or from Resources when none is
 * bound; a missing asset gives null without logging.
 */
using UnityEngine;

public class LeagueImageAssetManager
{
	private static AssetBundle _assetBundle;

	public static void Bind(AssetBundle bd)
	{
		_assetBundle = bd;
	}

	public static TextureRegion LoadImage(string name)
	{
		TextureRegion ret = null;
		if (_assetBundle != null)
		{
			ret = _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		else
		{
			ret = Resources.Load<TextureRegion> ("Drawable/LeagueImage/LeagueImage_Regions/" + name);
		}
		return ret;
	}
}
