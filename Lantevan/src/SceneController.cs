/*
 * Static scene navigation and asset-bundle loading for a Unity game. A stack of scene types
 * records where the player has been: ToScene pushes a scene (or replaces the top one), and Back
 * pops one. Both then call OnSceneChanged, which shows a loading dialog and raises
 * delegatePreSceneChange. It then loads the Unity scene over the first half of the progress bar
 * and the target's after-level bundles over the second half. Finally it unloads the previous
 * scene's bundles that the target does not share and raises delegateOnCompleteSceneChange. The
 * static constructor builds every table, and each bundle's onLoad hook hands the loaded bundle to
 * a manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SceneController
{    
    /// <summary>
    /// Scene kinds used as stack entries and as keys for every lookup table below.
    /// </summary>
    public enum Type
    {
        FirstLoading,
        Logon,
        Menu,
        Garage,
        Booth,
        RaceNight,
        RaceTrack,
        FriendHome,
        LeagueGarage,
    }

    /// <summary>
    /// Scene type to Unity scene name; OnSceneChanged returns without loading anything when a type
    /// has no entry here, though the static constructor gives each enum value a name.
    /// </summary>
    private static Dictionary<Type, string> _type2Name = new Dictionary<Type, string>();
    private static Dictionary<Type, AssetsObject[]> _type2KeepInMemoryAssets = new Dictionary<Type, AssetsObject[]>();
    /// <summary>
    /// Bundles that Unload(type) releases; the arrays registered in the static constructor are
    /// empty, so for those types Unload(type) has nothing to release.
    /// </summary>
    private static Dictionary<Type, AssetsObject[]> _type2Assets = new Dictionary<Type, AssetsObject[]>();
    /// <summary>
    /// Bundles loaded after the Unity scene is in, during the second half of the progress bar; the
    /// entry of the scene being left also decides what is unloaded once loading finishes.
    /// </summary>
    private static Dictionary<Type, AssetsObject[]> _type2AfterLevelAssets = new Dictionary<Type, AssetsObject[]>();
    /// <summary>
    /// Loaded in list order by RoutineLoadBootAssets, with no error check.
    /// </summary>
    private static List<AssetsObject> _bootAssets = new List<AssetsObject>();
    /// <summary>
    /// Loaded in list order by RoutineLoadCommonAssets, which shows the failure dialog when a
    /// bundle reports an error.
    /// </summary>
    private static List<AssetsObject> _commonAssets = new List<AssetsObject>();

    /// <summary>
    /// Types listed here are loaded with LoadLevelAsync; the rest (FirstLoading, Logon, RaceTrack)
    /// go through LoadLevel.
    /// </summary>
    private static HashSet<Type> _asyncScene = new HashSet<Type>();
    /// <summary>
    /// Navigation history; the top entry is the current scene and an empty stack reads as
    /// FirstLoading.
    /// </summary>
    private static Stack<Type> _stack = new Stack<Type>();

    /// <summary>
    /// Both events receive (from, to, attachedObject); the pre event fires after the loading dialog
    /// is shown, and the complete event fires after the after-level bundles have loaded and the old
    /// ones are unloaded.
    /// </summary>
    public static event Action<Type, Type, object> delegatePreSceneChange;
	public static event Action<Type, Type, object> delegateOnCompleteSceneChange;

    static SceneController()
    {
        _type2Name.Add(Type.FirstLoading, "firstLoading");
        _type2Name.Add(Type.Menu, "menu");
        _type2Name.Add(Type.Garage, "garage");
        _type2Name.Add(Type.Booth, "carbooth");
        _type2Name.Add(Type.RaceNight, "race");
        _type2Name.Add(Type.RaceTrack, "race_track");
        // FriendHome and LeagueGarage load the same Unity scene as Garage; only the attached
        // object and the event handlers tell them apart.
        _type2Name.Add(Type.FriendHome, "garage");
        _type2Name.Add(Type.LeagueGarage, "garage");
        _type2Name.Add(Type.Logon, "logon");

        _asyncScene.Add(Type.Menu);
        _asyncScene.Add(Type.Garage);
        _asyncScene.Add(Type.Booth);
        _asyncScene.Add(Type.FriendHome);
        _asyncScene.Add(Type.RaceNight);
        _asyncScene.Add(Type.LeagueGarage);

        // Hooks that return null make the yield in LoadAssetBundle wait a single frame before the
        // load counts as done.
        AssetsObject uiPrefabs = new AssetsObject("PrefabsUI.unity3d");
        uiPrefabs.onLoad =
            arg =>
            {
                UIPrefabManager.AddBundle(arg);
                return null;
            };

        AssetsObject dialogs = new AssetsObject("PrefabCommonDialogs.unity3d");
        dialogs.onLoad = 
            arg => 
            {
                UIPrefabManager.AddBundle(arg);
                return null;
            };
        // The dialogs bundle is the first boot bundle, ahead of shaders, while the plain UI prefab
        // bundle waits for the common pass.
        _bootAssets.Add(dialogs);

        _commonAssets.Add(uiPrefabs);

        AssetsObject shaders = new AssetsObject("Shaders.unity3d");
        shaders.onLoad =
            bd =>
            {
                ShaderAssetManager.Bind(bd);
                return null;
            };

        AssetsObject fonts = new AssetsObject("Fonts.unity3d");
        AssetsObject commonDialogs = new AssetsObject("UI_CommonDialog2.unity3d");
        AssetsObject bootstrapLoading = new AssetsObject("UI_BootstrapLoading.unity3d");
        AssetsObject uiCommon = new AssetsObject("UI_UICommons.unity3d");
        AssetsObject uiLoading = new AssetsObject("UI_Loading.unity3d");
        AssetsObject uiClub = new AssetsObject("UI_Club.unity3d");

        _bootAssets.Add(shaders);
        _bootAssets.Add(bootstrapLoading);
        _bootAssets.Add(commonDialogs);
        _bootAssets.Add(fonts);
        _bootAssets.Add(uiCommon);
        _bootAssets.Add(uiLoading);
        _bootAssets.Add(uiClub);

        AssetsObject flag = new AssetsObject("UI_Flag.unity3d");
        AssetsObject logo = new AssetsObject("UI_Decals.unity3d");
        AssetsObject skateMap = new AssetsObject("UI_CityMap.unity3d");

        _commonAssets.Add(flag);
        _commonAssets.Add(logo);
        _commonAssets.Add(skateMap);

        // This hook returns a coroutine, so LoadAsync does not finish until the additive
        // garageModel scene is loaded and the bundle released; the lambda can name garageModel
        // because it runs only after the assignment.
        AssetsObject garageModel = new AssetsObject("GarageModel.unity3d");
        garageModel.onLoad =
            arg =>
            {
                return MainThreadRunner.RunCoroutine(LoadGarageModelLevel(garageModel));
            };

        // Same pattern as garageModel, but for the nightCityModel additive scene.
        AssetsObject nightCityModel = new AssetsObject("NightCityModel.unity3d");
        nightCityModel.onLoad =
            bd =>
            {
                return MainThreadRunner.RunCoroutine(LoadNightCityLevel(nightCityModel));
            };

        AssetsObject uiMore = new AssetsObject("UI_LoginReward.unity3d");
        AssetsObject uiDialog = new AssetsObject("UI_CommonDialogs.unity3d");
        AssetsObject uiPanelBGs = new AssetsObject("UI_CommonPanelBGs.unity3d");
        AssetsObject uiMessage = new AssetsObject("UI_Message.unity3d");
        AssetsObject uiProfileEditor = new AssetsObject("UI_ProfileEditor.unity3d");
        AssetsObject uiSetting = new AssetsObject("UI_Setting.unity3d");
        AssetsObject uiAvatar = new AssetsObject("UI_Avatars.unity3d");
        AssetsObject uiGarage = new AssetsObject("UI_Garage.unity3d");
        AssetsObject uiTask = new AssetsObject("UI_Task.unity3d");
        AssetsObject uiLogoBase = new AssetsObject("UI_CarLogo.unity3d");
        AssetsObject uiWorld = new AssetsObject("UI_World.unity3d");
        AssetsObject uiBooth = new AssetsObject("UI_Booth.unity3d");
        AssetsObject uiSocialSearch = new AssetsObject("UI_SocialSearch.unity3d");
        AssetsObject uiRankRacing = new AssetsObject("UI_RankRacing.unity3d");
        AssetsObject uiEliminationRacing = new AssetsObject("UI_Elimination.unity3d");
        AssetsObject uiTutorialRacing = new AssetsObject("UI_Trainning.unity3d");
        AssetsObject uiProps = new AssetsObject("UI_Props.unity3d");
        AssetsObject uiRacing = new AssetsObject("UI_Racing.unity3d");
        AssetsObject uiRanking = new AssetsObject("UI_Ranking.unity3d");
        AssetsObject uiRankingNew = new AssetsObject("UI_RankingNew.unity3d");
        AssetsObject uiTutorial = new AssetsObject("UI_Tutorial.unity3d");
        AssetsObject uiShop = new AssetsObject("UI_Shop.unity3d");
        AssetsObject uiLeagueImage = new AssetsObject("UI_LeagueImage.unity3d");
        AssetsObject ui3V3Race = new AssetsObject("UI_3v3Race.unity3d");
        AssetsObject uiAssembly = new AssetsObject("UI_Assembly.unity3d");
        AssetsObject uiCarWastage = new AssetsObject("UI_CarWastage.unity3d");
        AssetsObject uiChest = new AssetsObject("UI_Chest.unity3d");
        AssetsObject uiMaterials = new AssetsObject("UI_Materials.unity3d");
        AssetsObject uiRedeemCode = new AssetsObject("UI_RedeemCode.unity3d");
        AssetsObject uiStory = new AssetsObject("UI_Story.unity3d");
        AssetsObject uiMainMenu = new AssetsObject("UI_Menu.unity3d");
        AssetsObject uiBlackShop = new AssetsObject("UI_BlackShop.unity3d");
        AssetsObject uiRate = new AssetsObject("UI_Rate.unity3d");
        AssetsObject uiPush = new AssetsObject("UI_PushIAP.unity3d");
        AssetsObject uiCarShot = new AssetsObject("UI_CarShot.unity3d");

        _commonAssets.Add(uiMore);
        _commonAssets.Add(uiDialog);
        _commonAssets.Add(uiPanelBGs);
        _commonAssets.Add(uiMessage);
        _commonAssets.Add(uiProfileEditor);
        _commonAssets.Add(uiSetting);
        _commonAssets.Add(uiAvatar);
        _commonAssets.Add(uiGarage);
        _commonAssets.Add(uiTask);
        _commonAssets.Add(uiLogoBase);
        _commonAssets.Add(uiWorld);
        _commonAssets.Add(uiBooth);
        _commonAssets.Add(uiSocialSearch);
        _commonAssets.Add(uiRankRacing);
        _commonAssets.Add(uiEliminationRacing);
        _commonAssets.Add(uiTutorialRacing);
        _commonAssets.Add(uiProps);
        _commonAssets.Add(uiRacing);
        _commonAssets.Add(uiRanking);
        _commonAssets.Add(uiRankingNew);
        _commonAssets.Add(uiTutorial);
        _commonAssets.Add(uiShop);
        _commonAssets.Add(uiLeagueImage);
        _commonAssets.Add(uiMainMenu);
        _commonAssets.Add(ui3V3Race);
        _commonAssets.Add(uiAssembly);
        _commonAssets.Add(uiCarWastage);
        _commonAssets.Add(uiChest);
        _commonAssets.Add(uiMaterials);
        _commonAssets.Add(uiRedeemCode);
        _commonAssets.Add(uiStory);
        _commonAssets.Add(uiBlackShop);
        _commonAssets.Add(uiRate);
        _commonAssets.Add(uiPush);
        _commonAssets.Add(uiCarShot);

        uiCommon.onLoad =
            bd =>
            {
                CommonAssetManager.Bind(bd);
                return null;
            };
        uiChest.onLoad =
            bd =>
            {
                TextureAssetsManager.BindChest(bd);
                return null;
            };
        uiMaterials.onLoad =
            bd =>
            {
                TextureAssetsManager.BindMaterial(bd);
                return null;
            };
        uiAssembly.onLoad =
            bd =>
            {
                TextureAssetsManager.BindAssembly(bd);
                return null;
            };
        uiAvatar.onLoad =
            bd =>
            {
                TextureAssetsManager.BindAvatar(bd);
                return null;
            };
        logo.onLoad =
            bd =>
            {
                TextureAssetsManager.BindDecal(bd);
                return null;
            };
        uiShop.onLoad =
            bd =>
            {
                TextureAssetsManager.BindShop(bd);
                return null;
            };
        uiBooth.onLoad =
            bd =>
            {
            	BoothAssetManager.Bind(bd);
                
                return null;
            };
        uiClub.onLoad =
            bd =>
            {
                ClubAssetManager.Bind(bd);
                return null;
            };
        uiEliminationRacing.onLoad =
            bd =>
            {
                EliminationAssetManager.Bind(bd);
                return null;
            };
        flag.onLoad =
            bd =>
            {
                FlagAssetManager.Bind(bd);
                return null;
            };
        uiGarage.onLoad =
            bd =>
            {
                GarageAssetManager.Bind(bd);
                return null;
            };
        uiLogoBase.onLoad =
            bd =>
            {
                LogoAssetManager.Bind(bd);
                return null;
            };
        uiLeagueImage.onLoad =
            bd =>
            {
                LeagueImageAssetManager.Bind(bd);
                return null;
            };
        uiCarShot.onLoad =
            bd =>
            {
                CarShotManager.Bind(bd);
                return null;
            };

        AssetsObject carShaders = new AssetsObject("CarShaders.unity3d");
        AssetsObject uiPvpRacing = new AssetsObject("UI_Pvp.unity3d");
        AssetsObject uiBag = new AssetsObject("UI_Bag.unity3d");
        carShaders.onLoad =
            (obj) =>
            {
                CarShaderManager.Bind(obj);
                return null;
            };
        _commonAssets.Add(carShaders);
        _commonAssets.Add(uiPvpRacing);
        _commonAssets.Add(uiBag);

        // Empty arrays, so Unload(type) walks nothing for these types.
        _type2Assets.Add(Type.Garage, new AssetsObject[]{});
        _type2Assets.Add(Type.FriendHome, new AssetsObject[]{});
        _type2Assets.Add(Type.Booth, new AssetsObject[]{});
        _type2Assets.Add(Type.RaceNight, new AssetsObject[] { });

        // Garage, FriendHome and LeagueGarage share one garageModel object, and Difference matches
        // by reference. On Garage to FriendHome, the from list ends empty and garageModel is
        // loaded again into the freshly loaded garage scene. On Garage to RaceNight, garageModel
        // is in the from list and nightCityModel is loaded.
        _type2AfterLevelAssets.Add(Type.RaceNight, new[] {nightCityModel});
        _type2AfterLevelAssets.Add(Type.Garage, new[] { garageModel });
        _type2AfterLevelAssets.Add(Type.FriendHome, new[] { garageModel });
        _type2AfterLevelAssets.Add(Type.LeagueGarage, new[] { garageModel });

        // Runs last, so handlers are attached only once every table above has been filled.
        GaragePageController.RegisterSceneDelegate();
        RacingController.RegisterSceneDelegate();
    }

    /// <summary>
    /// One bundle path plus optional hooks. onLoad runs after the bundle arrives, and the coroutine
    /// it returns is awaited; onUnload runs after a loaded bundle is released.
    /// </summary>
    public class AssetsObject
    {
        public string assetPath;
        public Func<AssetBundle, Coroutine> onLoad;
        public Action onUnload;

        private AssetBundle _bundle;
        private bool _hasError;

        public AssetsObject(string path)
        {
            assetPath = path;
        }

        /// <summary>
        /// Runs LoadAssetBundle through MainThreadRunner; yielding the returned Coroutine waits for
        /// both the bundle and any onLoad coroutine.
        /// </summary>
        public Coroutine LoadAsync(Action<float> onProgress = null)
        {
            return MainThreadRunner.RunCoroutine(LoadAssetBundle(onProgress));
        }

        /// <summary>
        /// False both before loading and after Unload, and also when the storage load handed back
        /// null.
        /// </summary>
        public bool isLoaded
        {
            get
            {
                return _bundle != null;
            }
        }

        public bool hasError
        {
            get
            {
                return _hasError;
            }
        }

        public AssetBundle bundle
        {
            get
            {
                return _bundle;
            }
        }
        
        /// <summary>
        /// The callback sets _bundle and _hasError together. onLoad still runs when the load failed
        /// and then receives null, so a hook must cope with a null bundle.
        /// </summary>
        private IEnumerator LoadAssetBundle(Action<float> progress = null)
        {
            yield return StorageManager.LoadAssetBundle(assetPath, 
                bundle =>
                {
                    _bundle = bundle;
                    _hasError = bundle == null;
                },
                progress);
            if (onLoad != null)
            {
                yield return onLoad(_bundle);
            }
        }


        /// <summary>
        /// Returns at once when nothing is loaded, so repeated calls are harmless. onUnload fires
        /// only when a bundle was actually released; unloadAll is passed straight to
        /// AssetBundleManager.
        /// </summary>
        public void Unload(bool unloadAll = true)
        {
            if (_bundle == null)
                return;

            AssetBundleManager.Unload(_bundle, unloadAll);
            _bundle = null;

            if (onUnload != null)
            {
                onUnload();
            }
        }
    }

    //  Data.
    private static IEnumerator LoadNightCityLevel(AssetsObject bd)
    {
        // Adds the model scene on top of the already loaded race scene. Afterwards Unload(false)
        // clears the bundle, so the later Unload() call from OnLoadAfterLevelAssets on this object
        // returns at once.
        AsyncOperation req = Application.LoadLevelAdditiveAsync("nightCityModel");
        yield return req;
        bd.Unload(false);
    }

    private static IEnumerator LoadGarageModelLevel(AssetsObject bd)
    {
        // Same as LoadNightCityLevel, for the garage model scene.
        AsyncOperation req = Application.LoadLevelAdditiveAsync("garageModel");
        yield return req;
        bd.Unload(false);
    }

    //  General utilities.
    public static Type current
    {
        get
        {
            // An empty stack, for example after Reset or before the first ToScene, reports
            // FirstLoading.
            if (_stack.Count == 0)
            {
                return Type.FirstLoading;
            }
            return _stack.Peek();
        }
    }

    public static Coroutine LoadBootAssets(Action onDone)
    {
        // onDone is invoked from inside the coroutine only after every boot bundle has been
        // awaited in turn.
        return MainThreadRunner.RunCoroutine(RoutineLoadBootAssets(onDone));
    }

    private static IEnumerator RoutineLoadBootAssets(Action onDone)
    {
        // Sequential loading keeps list order, so bundles such as shaders bind before the UI
        // bundles that follow them.
        for (int i = 0; i < _bootAssets.Count; ++i)
        {
            yield return _bootAssets[i].LoadAsync();
        }
        onDone();
    }

    public static Coroutine LoadCommonAssets()
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadCommonAssets());
    }

    /// <summary>
    /// When a bundle reports an error, this waits on the failure dialog routine, which keeps
    /// yielding; recovery goes through the dialog's relogon buttons rather than through the rest of
    /// this loop.
    /// </summary>
    private static IEnumerator RoutineLoadCommonAssets()
    {
        for (int i = 0; i < _commonAssets.Count; ++i)
        {
            yield return _commonAssets[i].LoadAsync();
            if (_commonAssets[i].hasError)
            {
                yield return ShowLoadAssetFailedDialog();
            }
        }

        // Runs only after every common bundle has been loaded and its onLoad hook awaited.
        yield return TextureCache.LoadCommons();
        yield return ShopController.CachePrefabs();
    }

    /// <summary>
    /// Releases a scene type's registered bundles with unloadAll false; types without an entry are
    /// ignored.
    /// </summary>
    public static void Unload(Type type)
    {
        if (_type2Assets.ContainsKey(type))
        {
            AssetsObject[] list = _type2Assets[type];

            foreach(AssetsObject obj in list)
            {
                obj.Unload(false);
            }
        }
    }

    /// <summary>
    /// Raises the complete event from the current scene to FirstLoading before the stack is
    /// cleared, so handlers still see the scene being left. No pre event fires and no scene is
    /// loaded.
    /// </summary>
    public static void Reset()
    {
		if (delegateOnCompleteSceneChange != null)
		{
			delegateOnCompleteSceneChange(current, Type.FirstLoading, null);
		}

        _stack.Clear();
    }

    /// <summary>
    /// Pushes in argument order, so the last argument becomes current. For example,
    /// ResetStack(Menu, Garage) makes current Garage, and Back then goes to Menu.
    /// </summary>
    public static void ResetStack(params Type[] scenes)
    {
        _stack.Clear();
        for (int i = 0; i < scenes.Length; ++i)
        {
            _stack.Push(scenes[i]);
        }
    }

    /// <summary>
    /// Set by ToScene; LoadLoadingDialog and UnloadLoadingDialog both read it to pick the same
    /// dialog type.
    /// </summary>
    public static SceneLoadType loadType { get; set;}

    /// <summary>
    /// Mirrors LoadLoadingDialog for the four named values. For any other value, LoadLoadingDialog
    /// shows BlackLoading but nothing is unloaded here.
    /// </summary>
    public static void UnloadLoadingDialog()
    {
        if(loadType == SceneLoadType.Black)
        {
            DialogManager.UnloadDialog<BlackLoading>();
        }
        else if (loadType == SceneLoadType.Boot)
        {
            DialogManager.UnloadDialog<BootstrapLoading>();
        }
        else if (loadType == SceneLoadType.Story)
        {
            DialogManager.UnloadDialog<StoryLoading>();
        }
        else if (loadType == SceneLoadType.Scene)
        {
            DialogManager.UnloadDialog<SceneLoadingDialog>();
        }
    }

    /// <summary>
    /// With pushCurrentScene false the top entry is replaced instead of stacked. For example, stack
    /// [Menu, Garage] plus ToScene(Booth, null, false) gives [Menu, Booth], so Back returns to
    /// Menu. from is read before the pop, so events still report Garage as the origin.
    /// </summary>
    public static void ToScene(Type sceneType, object attachedObject = null, bool pushCurrentScene = true, SceneLoadType loadType = SceneLoadType.Scene)
    {
        SceneController.loadType = loadType;

        Type from = current;
        Type to = sceneType;
        if (!pushCurrentScene && _stack.Count > 0)
        {
            _stack.Pop();
        }
        _stack.Push(to);

        Debug.Log(from + ":" + to);
        OnSceneChanged(from, to, attachedObject);
    }

    public static void Back(object attachedObject = null)
    {
        // Only an already empty stack quits. With a single entry, the pop empties the stack and to
        // becomes FirstLoading, so the firstLoading scene is loaded.
        if (_stack.Count == 0)
        {
            Application.Quit();
            return;
        }

        Type from = current;
        _stack.Pop();
        Type to = current;

        OnSceneChanged(from, to, attachedObject);
    }

    //  Scene change.
	private static string Type2Name(Type type)
	{
        // Returns null for types missing from _type2Name, which OnSceneChanged treats as "do
        // nothing".
        string res = null;
        _type2Name.TryGetValue(type, out res);
        return res;
	}

    private static void NotifyCompleteLoading(Type from, Type to, object attachedObject)
    {
		if (delegateOnCompleteSceneChange != null)
		{
			delegateOnCompleteSceneChange(from, to, attachedObject);
		}
    }

    /// <summary>
    /// Falls back to BlackLoading for any loadType other than Boot, Story or Scene, and shows the
    /// dialog before returning it.
    /// </summary>
    private static BaseLoading LoadLoadingDialog(Type from, Type to)
    {
        BaseLoading loadingDialog = null;
        if (SceneController.loadType == SceneLoadType.Boot)
        {
            loadingDialog = DialogManager.LoadDialog<BootstrapLoading>();
        }
        else if (SceneController.loadType == SceneLoadType.Story)
        {
            loadingDialog = DialogManager.LoadDialog<StoryLoading>();
        }
        else if(SceneController.loadType == SceneLoadType.Scene)
        {
            loadingDialog = DialogManager.LoadDialog<SceneLoadingDialog>();
        }
        else
        {
            loadingDialog = DialogManager.LoadDialog<BlackLoading>();
        }
        loadingDialog.Show();
        return loadingDialog;
    }

    /// <summary>
    /// Keeps listA's order and drops items that listB holds, comparing with List.Contains; no
    /// Equals override appears on AssetsObject, so matching is by reference.
    /// </summary>
    private static List<AssetsObject> Difference(this List<AssetsObject> listA, List<AssetsObject> listB)
    {
        List<AssetsObject> list = new List<AssetsObject>(listA);
        list.RemoveAll(obj => listB.Contains(obj));
        return list;
    }

    private static List<AssetsObject> Intersect(this List<AssetsObject> listA, List<AssetsObject> listB)
    {
        List<AssetsObject> list = new List<AssetsObject>(listA);
        list.RemoveAll(obj => !listB.Contains(obj));
        return list;
    }

    private static void OnSceneChanged(Type from, Type to, object attachedObject)
    {
        // An unmapped target returns before any dialog or event, but the caller has already
        // changed the stack.
        string toSceneName = Type2Name(to);
		if (toSceneName == null)
            return;

        BackController.Reset();

        BaseLoading loadingDialog = LoadLoadingDialog(from, to);
        loadingDialog.Show();//show it

		if (delegatePreSceneChange != null)
		{
			delegatePreSceneChange(from, to, attachedObject);
		}

        //  Prepare assets
        List<AssetsObject> fromAssets = new List<AssetsObject>();
        List<AssetsObject> afterLevelAssets = new List<AssetsObject>();

        if (_type2AfterLevelAssets.ContainsKey(from))
        {
             AssetsObject[] tempAssetsObj = _type2AfterLevelAssets[from];
             fromAssets.AddRange(tempAssetsObj);
        }
        if (_type2AfterLevelAssets.ContainsKey(to))
        {
            afterLevelAssets.AddRange(_type2AfterLevelAssets[to]);
        }
        // After this, fromAssets holds only bundles that the target does not also list, so shared
        // ones are not unloaded on leaving.
        fromAssets = Difference(fromAssets, afterLevelAssets);
        afterLevelAssets.RemoveAll(obj => fromAssets.Contains(obj));

        // The scene load drives the bar from 0 to 0.5, and the after-level bundles drive it from
        // 0.5 to 1.0.
        float fromPercent = 0.0f;
        float secondStep = 0.5f;
        float thirdStep = 1.0f;

        //简易进度条
        loadingDialog.progress = fromPercent;

        //  Load scene
        if (_asyncScene.Contains(to))
        {
            // The continuation captures the prepared lists, so the asset phase starts only once
            // the Unity scene load has reported completion.
            loadingDialog.LoadLevelAsync(toSceneName, fromPercent, secondStep, () => OnLoadAfterLevelAssets(from, to, attachedObject, loadingDialog, fromAssets, afterLevelAssets, secondStep, thirdStep));
        }
        else
        {
            loadingDialog.LoadLevel(toSceneName, fromPercent, secondStep, () => OnLoadAfterLevelAssets(from, to, attachedObject, loadingDialog, fromAssets, afterLevelAssets, secondStep, thirdStep));
        }
    }

    private static void OnLoadAfterLevelAssets(Type from, Type to, object attachedObject, BaseLoading loadingDialog, 
                                               List<AssetsObject> fromAssets, List<AssetsObject> afterLevelAssets, float secondStep, float thirdStep)
    {
        //  进度条
        MainThreadRunner.RunCoroutine(RoutineLoadAssets(loadingDialog, afterLevelAssets,
            () =>
            {
                //  Unload the resource of fromScene, otherwise some temporaty objects will be not deleted.
                for (int i = 0; i < fromAssets.Count; ++i)
                {
                    // Default unloadAll true. It runs only after the target's bundles are in, so
                    // the old resources are released after the new scene no longer needs them.
                    fromAssets[i].Unload();
                }
                // Fires after every old bundle is released; the loading dialog is not removed
                // here.
                NotifyCompleteLoading(from, to, attachedObject);
            }, secondStep, thirdStep));
    }

    /// <summary>
    /// Before each load, the bar moves over 0.1 to fromPercent + (toPercent - fromPercent) * (i +
    /// 1) / count. With 0.5 to 1.0 and two bundles, it moves to 0.75 and then to 1.0. An empty list
    /// skips the bar and calls onDone at once.
    /// </summary>
    private static IEnumerator RoutineLoadAssets(BaseLoading loadingDialog, List<AssetsObject> assetObjects, Action onDone, float fromPercent = 0.0f, float toPercent = 0.90f)
    {
        for (int i = 0; i < assetObjects.Count; ++i)
        {
            loadingDialog.MoveProgressTo(fromPercent + (toPercent - fromPercent) * (i + 1) / assetObjects.Count ,0.1f);

            // An empty progress callback, so the bar moves only in the per-item steps above.
            yield return assetObjects[i].LoadAsync(progress =>
            {
            });

            if (assetObjects[i].hasError)
            {
                // Logs the failing bundle path before the blocking failure dialog.
                Debug.LogError(assetObjects[i].assetPath);
                yield return ShowLoadAssetFailedDialog();    
            }
        }

        onDone();
    }

    private static Coroutine ShowLoadAssetFailedDialog()
    {
        return MainThreadRunner.RunCoroutine(RoutineLoadAssetFailedDialog());
    }

    private static IEnumerator RoutineLoadAssetFailedDialog()
    {
        // Both buttons relogon; OK first stores asset version 0 through StorageManager.
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warning = StringConfig.GetString("DialogLoadAssetsFailed");
        int ret = 0;
        setting.onNo = () =>
        {
            LogonController.Relogon();
        };
        setting.onOK = () =>
        {
            StorageManager.SaveAssetsVersion(0);
            LogonController.Relogon();
        };
        dialog.Setup(setting);

        dialog.Show();

        // ret is never changed after it is set to 0, so this routine keeps yielding every frame
        // and any caller awaiting it stays paused.
        while (ret == 0)
        {
            yield return ret;
        }
    }

    public static void ToOtherGarage(int userID)
    {
        // Shows the networking indicator until the response arrives; the whole scene change runs
        // inside the response callback.
        DialogManager.ShowNetworking();
        DRNetwork.RequestOtherGarage(userID, (rsp) =>
        {
            GaragePageController.ResetPages();

            // loadSetting becomes the attachedObject passed to both scene events, so FriendHome
            // handlers can open the Friend page with the other user's car and garage response.
            GaragePageController.LoadSetting loadSetting = new GaragePageController.LoadSetting();
            CarProfile carProfile = new CarProfile(rsp.EquipedCar, true);
            loadSetting.displayCar = carProfile;
            loadSetting.firstShowPage = GaragePageController.PageType.Friend;
            loadSetting.otherGarageInfo = rsp;

            DialogManager.HideNetworking();
			
            // Uses the default push, so Back returns to the scene that called ToOtherGarage.
            ToScene(Type.FriendHome, loadSetting);
        });
    }
}
