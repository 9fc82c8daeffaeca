/*
 * Keeps an optional asset bundle reference that only feeds the availability check, and loads three
 * fixed cubemaps from Resources. The loaders never read the bound bundle, so they behave the same
 * whether or not Bind was called.
 */
using UnityEngine;

/// <summary>
/// Cube map manager.
/// </summary>
public class CubeMapManager
{

	private static AssetBundle _bundle;

	public static void Bind (AssetBundle bd)
	{
		_bundle = bd;
	}

	public static void UnBind ()
	{
		_bundle = null;
	}

	public static bool isAvaliable {
		get {
			return _bundle != null;
		}
	}

	public static Cubemap LoadGarageBox ()
	{
		return Resources.Load ("CubeMap/GarageBox", typeof(Cubemap)) as Cubemap;
	}

	public static Cubemap LoadNightCityBox ()
	{
		return Resources.Load ("CubeMap/RacingBox", typeof(Cubemap)) as Cubemap;
	}

	public static Cubemap LoadBoothBox()
	{
		return Resources.Load ("CubeMap/BoothBox", typeof(Cubemap)) as Cubemap;
	}
}
