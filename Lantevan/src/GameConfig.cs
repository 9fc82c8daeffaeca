using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's data tables (cars, materials, achievements), ScriptableObjects loaded once from the
/// GameConfig bundle. Set forceUpdate after downloading a new bundle to load them again.
/// </summary>
public class GameConfig
{
	private static GameConfig _instance;

	public static bool forceUpdate;

	public CarDataCollection CarCollection;
	public MaterialDataCollection MaterialCollection;
	public AchievementDataCollection AchievementCollection;

	public static GameConfig Instance
	{
		get { return _instance; }
	}

	public static GameConfig instance
	{
		get { return _instance; }
	}

	public static Coroutine LoadConfig(Action onDone = null)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadConfig(onDone));
	}

	private static IEnumerator RoutineLoadConfig(Action onDone)
	{
		if (_instance == null || forceUpdate)
		{
			AssetBundle bundle = null;
			yield return StorageManager.LoadGameConfigBundle(b => bundle = b);
			GameConfig config = new GameConfig();
			config.CarCollection = bundle.Load("CarDataCollection", typeof(CarDataCollection)) as CarDataCollection;
			config.MaterialCollection = bundle.Load("MaterialDataCollection", typeof(MaterialDataCollection)) as MaterialDataCollection;
			config.AchievementCollection = bundle.Load("AchievementDataCollection", typeof(AchievementDataCollection)) as AchievementDataCollection;
			// Keeps the loaded tables alive; only the bundle's compressed data is dropped.
			AssetBundleManager.Unload(bundle, false);
			_instance = config;
			forceUpdate = false;
		}
		if (onDone != null)
		{
			onDone();
		}
	}

	public static CarDataObject FindCarByID(int id)
	{
		return _instance.CarCollection.FindByID(id);
	}

	public CarDataCollection cars
	{
		get { return CarCollection; }
	}

	public CarDataCollection carData
	{
		get { return CarCollection; }
	}

	/// <summary>
	/// The built-in avatars, avatar_0 to avatar_29 of the avatar atlas (R.Avatars_Regions).
	/// </summary>
	public int default_avatar_count
	{
		get { return 30; }
	}
}
