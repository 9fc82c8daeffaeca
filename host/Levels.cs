// The engine's part at a level load: the scene objects each level holds (scenes are engine data and are not written).
// Each level the game loads gets the 2-D UI camera (Camera2D at the game's design size, 854 x 480) and its scene
// scripts, each made as the scene holds it: from a blank prefab, its serialized fields blank but the scene's settings
// of its notification checkers (every kind of banner on); the level's 3-D camera is tagged MainCamera. The additive
// model levels (garageModel, nightCityModel) hold only art, and get nothing. The controls the game's prefabs hold are
// named for the engine stand-in, which adds them to what it makes from them.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	// The scripts of each level, by the level's name (SceneController's scene names).
	public static readonly Dictionary<string, string[]> Scripts = new Dictionary<string, string[]>
	{
		{ "logon", new[] { "LogonBoot" } },
		{ "menu", new[] { "MenuSceneEntry", "TopNotificationChecker" } },
		{ "garage", new[] { "GarageSceneEntry", "GarageScene", "GarageTouch", "GarageLicenseDesign" } },
		{ "carbooth", new[] { "BoothSceneEntry", "BoothBottomList" } },
		{ "race", new[] { "ObserverCamera", "CarActionBeforeRace", "CarInfoMaker", "RacingUIView", "RacingTipBarView", "PauseContinueCTRL", "TutriggerNitrousView", "RacingEndPageControl" } },
	};

	// The script on each level's 3-D camera (the garage's: the looker GarageTouch turns, made blank with it).
	public static readonly Dictionary<string, System.Type> MainCamera = new Dictionary<string, System.Type>
	{
		{ "garage", typeof(GarageLooker) },
		{ "race", typeof(ObserverCamera) },
	};

	// The control each prefab holds that no code adds, by the field the game makes the prefab's copies from (class.field).
	public static readonly Dictionary<string, string> Controls = new Dictionary<string, string>
	{
		{ "ClubPanelView.PrefabClubSocialRankPanel", "ClubSocialRankPanelControl" },
		{ "ClubPanelView.PrefabClubSocialFavorsPanel", "ClubSocialFavorsPanelControl" },
		{ "ClubMainPanelView.PrefabClubMemberPanel", "ClubMemberController" },
		{ "BoothListTab.PrefabItem", "BoothListItemView" },
	};

	// Called after the engine has loaded the level.
	public static void Load(string level)
	{
		EngineHost.prefabControls = Controls;
		if (!Scripts.TryGetValue(level, out string[] scripts))
		{
			return;
		}
		GameObject camera = new GameObject("Camera2D");
		camera.SetActive(false);
		Camera2D camera2D = camera.AddComponent<Camera2D>();
		camera2D.width = 854;
		camera2D.height = 480;
		camera.SetActive(true);
		foreach (string script in scripts)
		{
			GameObject made = (GameObject)Object.Instantiate(Resources.Load(level + "/" + script));
			// The scenes' notification checkers (the menu's, the garage's) show every kind of banner.
			foreach (TopNotificationChecker checker in made.GetComponentsInChildren<TopNotificationChecker>())
			{
				checker.checkFriendRequest = checker.checkChatMessage = checker.checkChallenge = checker.checkCommon = checker.checkToast = true;
			}
		}
		if (MainCamera.TryGetValue(level, out System.Type main))
		{
			((Component)Object.FindObjectOfType(main)).gameObject.tag = "MainCamera";
		}
	}
}
