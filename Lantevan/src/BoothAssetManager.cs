using UnityEngine;

public class BoothAssetManager
{
	private static AssetBundle _assetBundle;

	public static void Bind(AssetBundle bd)
	{
		_assetBundle = bd;
	}

	/// <summary>
	/// Bundle lookups use the bare name; without a bound bundle the image comes from Resources.
	/// </summary>
	public static TextureRegion LoadImage(string name)
	{
		if (_assetBundle != null)
		{
			return _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		return Resources.Load("Drawable/Booth/Booth_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
	}
}
