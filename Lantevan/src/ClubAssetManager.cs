using UnityEngine;

public class ClubAssetManager
{
	private static AssetBundle _assetBundle;

	public static void Bind(AssetBundle bd)
	{
		_assetBundle = bd;
	}

	/// <summary>
	/// Club badges are named "clubLogo_" plus the logo id. Bundle lookups use the bare name;
	/// without a bound bundle the badge comes from Resources.
	/// </summary>
	public static TextureRegion LoadLogo(string name)
	{
		if (_assetBundle != null)
		{
			return _assetBundle.Load(name, typeof(TextureRegion)) as TextureRegion;
		}
		return Resources.Load("Drawable/ClubLogo/ClubLogo_Regions/" + name, typeof(TextureRegion)) as TextureRegion;
	}
}
