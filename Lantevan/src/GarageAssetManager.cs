/*
 * Loads garage assets by name from the bound AssetBundle, or from Resources with the requested
 * type, and logs an error when the result is null.
 */
using UnityEngine;

public class GarageAssetManager
{
	private static AssetBundle _assetBundle;
	public static void Bind(AssetBundle bd)
	{
		_assetBundle = bd;
	}
	
	public static Object Load(string name, System.Type type)
	{
		Object ret;
		if (_assetBundle != null)
		{
			ret = _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		else
		{
			ret = Resources.Load("Drawable/Garage/Garage_Regions/" + name, type);
		}
		
		if (ret == null)
		{
			Debug.LogError("load " + name + " failed");
		}
		return ret;
	}
	
	/// <summary>
	/// The cast gives null if the loaded asset is not a TextureRegion.
	/// </summary>
	public static TextureRegion LoadImage(string name)
	{
		return Load(name, typeof(TextureRegion)) as TextureRegion;
	}
}
