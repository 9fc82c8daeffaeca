/*
 * Holds one AssetBundle per texture category (chest, material, assembly, avatar, shop and decal)
 * in static fields set by the Bind methods, and loads TextureRegion assets from them by path. Each
 * Bind must run before its matching load, since only the chest loader has a fallback when no
 * bundle is bound.
 */
using UnityEngine;

public class TextureAssetsManager
{
	private static AssetBundle _chestAssetBundle;

	private static AssetBundle _materialAssetBundle;

	private static AssetBundle _assemblyAssetBundle;

	private static AssetBundle _avatarAssetBundle;

	private static AssetBundle _shopAssetBundle;

	private static AssetBundle _decalAssetBundle;

	public static void BindChest(AssetBundle bundle)
	{
		_chestAssetBundle = bundle;
	}

	/// <summary>
	/// Without a bound chest bundle, every path returns the same built-in chestGold region from
	/// Resources.
	/// </summary>
	public static TextureRegion LoadChest(string path)
	{
		if (_chestAssetBundle != null)
		{
			// A missing asset, or one of another type, yields null through the as cast.
			return _chestAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
		}
		return Resources.Load<TextureRegion>("Drawable/Chest/Chest_Regions/chestGold");
	}

	public static void BindMaterial(AssetBundle bundle)
	{
		_materialAssetBundle = bundle;
	}

	public static TextureRegion LoadMaterial(string path)
	{
		return _materialAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
	}

	public static void BindAssembly(AssetBundle bundle)
	{
		_assemblyAssetBundle = bundle;
	}

	public static TextureRegion LoadAssembly(string path)
	{
		return _assemblyAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
	}

	public static void BindAvatar(AssetBundle bundle)
	{
		_avatarAssetBundle = bundle;
	}

	public static TextureRegion LoadAvatar(string path)
	{
		return _avatarAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
	}

	/// <summary>
	/// LoadAll loads the whole avatar bundle synchronously before the asynchronous request for the
	/// one path starts.
	/// </summary>
	public static AssetBundleRequest LoadAvatarAsyn(string path)
	{
		UnityEngine.Object[] allAssets = _avatarAssetBundle.LoadAll();
		return _avatarAssetBundle.LoadAsync(path, typeof(TextureRegion));
	}

	public static void BindShop(AssetBundle bundle)
	{
		_shopAssetBundle = bundle;
	}

	public static TextureRegion LoadShop(string path)
	{
		return _shopAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
	}

	public static void BindDecal(AssetBundle bundle)
	{
		_decalAssetBundle = bundle;
	}

	public static TextureRegion LoadDecal(string path)
	{
		return _decalAssetBundle.Load(path, typeof(TextureRegion)) as TextureRegion;
	}

	public static AssetBundleRequest LoadDecalAsyn(string path)
	{
		return _decalAssetBundle.LoadAsync(path, typeof(TextureRegion));
	}
}
