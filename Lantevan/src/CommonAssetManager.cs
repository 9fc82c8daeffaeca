using UnityEngine;

/// <summary>
/// Serves the images of the common UI bundle; before the bundle is bound they come from Resources.
/// </summary>
public class CommonAssetManager
{
	private static AssetBundle _assetBundle;

	public static void Bind(AssetBundle bd)
	{
		_assetBundle = bd;
	}

	public static TextureRegion LoadImage(string name)
	{
		if (_assetBundle != null)
		{
			return _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		return Resources.Load("Drawable/UICommons/UICommons_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
	}
}
