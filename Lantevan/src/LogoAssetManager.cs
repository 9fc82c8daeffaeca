/*
 * Looks up a car logo TextureRegion by name in the bound AssetBundle, or in Resources when none is
 * bound; a miss returns null.
 */
using UnityEngine;

public class LogoAssetManager
{
	private static AssetBundle _assetBundle;
	
	public static void Bind (AssetBundle bd)
	{
		_assetBundle = bd;
	}
	
	public static TextureRegion LoadImage(string name)
	{
		if (_assetBundle != null)
		{
			return  _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		else
		{
			return  Resources.Load("Drawable/CarLogo/Logo_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
		}
	}
}
