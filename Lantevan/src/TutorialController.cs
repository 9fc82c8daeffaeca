/*
 * Tracks the player's progress through a scripted tutorial and manages the on-screen helpers that
 * guide it. Progress lives in two static values: a TutorialStep and a set of finished
 * TriggerTutorial ids. Each is written to and read from a server custom property: "TutorialStep"
 * holds the step as a packed int and "Tutorial" holds serialized TutorialCustomData. The Load
 * methods therefore have to call back before these values reflect saved progress. Scene-changing
 * methods set or save the step and then hand control to SceneController. Each helper prefab under
 * "Tutorial/" is created on first use and kept in its own static field until its Unload destroys
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Client;

public class TutorialController
{
  /// <summary>
  /// Values are stored as ints in the done-trigger set and saved to the server, so member order is
  /// part of the saved data. CheckTierTutorial also relies on T2 through T6 sitting at 4 through 8.
  /// </summary>
  public enum TriggerTutorial
  {
    Friends,
    Club,
    NoTip,
    NoNitro,
    T2,
    T3,
    T4,
    T5,
    T6,
    RankRace,
    ChallengeRaceFriend,
    ChallengeRaceWorld,
    EliminationRace,
    RandomRace,
    RaceConditionHalfMile,
    RaceConditionNoNitro,
    RaceConditionPro,
    Prop,
    EliminationRaceSubmitted,
    EliminationRaceMissed,
    CareerEnd,
    UpgradeMaster,
    AdjustClickRollBtn,
    AdjustClickConfirmBtn,
    TutorialTaskOne,
    TutorialTaskTwo,
    TutorialTaskThree,
    TutorialTaskFour,
    ChatPanel,
    RankingPanel,
    GarageGoRaceBtn
  }

  /// <summary>
  /// NextStep advances by adding one, and the server stores the int value, so declaration order
  /// defines both the sequence and the saved number.
  /// </summary>
  public enum TutorialStep
  {
    Null,
    Racing,
    BoothEntry,
    BoothBuyCar,
    BoothDeliverCar,
    EditProfile,
    GoWorldMap,
    CarrerEntry,
    CarrerGo,
    CarrerRacing,
    UpgradeEntry,
    Upgrade,
    UpgradeDeliver,
    AccountBinding,
    End
  }

  /// <summary>
  /// Starts as Null and is shared by every method here; outside code reads and writes it through
  /// the step property.
  /// </summary>
  private static TutorialStep _step = TutorialStep.Null;

  private static GameObject _arrow;
  private static GameObject _arrow1;
  private static GameObject _circle;
  private static GameObject _mask;
  private static GameObject _guideDialog;
  private static GameObject _commonDialog;
  private static GameObject _commonDialog1;
  private static GameObject _highLight;
  private static GameObject _highLight1;

  private static GameObject _bootStrap;
  private static GameObject _gearUp;
  private static GameObject _nitro;
  private static GameObject _bootDialog;
  private static GameObject _taskDialog;

  private static GameObject _backBtnHightLight;
  private static GameObject _entryBottomBarHightLight;

  private static int _friendsTriggerLevel = 4;
  private static int _clubTriggerLevel = 6;
  /// <summary>
  /// Level gates for tiers 2 to 6: CheckTierTutorial reads index tier-2, so tier 2 uses 10 and tier
  /// 6 uses 30.
  /// </summary>
  private static int[] _tierTriggerLevel = new int[] { 10, 15, 20, 25, 30 };
  private static int _rankRaceTriggerLevel = 3;
  private static int _challengeRaceWorldTriggerLevel = 5;
  private static int _eliminationRaceTriggerLevel = 7;
  private static int _randomRaceTriggerLevel = 8;

  /// <summary>
  /// Holds (int)TriggerTutorial values; LoadTriggerFromServer replaces the whole set rather than
  /// merging into it.
  /// </summary>
  public static HashSet<int> _doneTrigger = new HashSet<int>();
  
  public static void LoadStepFromServer(System.Action onDone)
  {
    // The callback receives the saved raw bytes as a list, or null when nothing comes back.
    DRNetwork.RequestCustomProperty(CustomAction.GET, "TutorialStep", null, step =>
      {
        // Only a 4-byte reply is decoded; anything else counts as no saved step. In both branches
        // a local Racing step is left as it is.
        if (step == null || step.Count != 4) {
          if (_step != TutorialStep.Racing)
            _step = TutorialStep.Null;
        }
        else {
          if (_step != TutorialStep.Racing)
            _step = (TutorialStep)OperatorUtil.BytesToInt(step.ToArray());   
        }
        _step = TutorialStep.End;
        onDone();
      });
  }
  
  public static void LoadTriggerFromServer(System.Action onDone)
  {
    DRNetwork.RequestCustomProperty(CustomAction.GET, "Tutorial", null, 
      binary=>{
        // The set is replaced before the null check, so a missing reply leaves no trigger marked
        // done while onDone still runs.
        _doneTrigger = new HashSet<int>();
        if(binary==null)
        {
          onDone();
          return;
        }
  
        TutorialCustomData triggers = StorageManager.binaryToTBase<TutorialCustomData>(binary.ToArray());
        // Adding to a HashSet drops any duplicate ids found in the stored data.
        foreach(int v in triggers.TutorialTrigger)
          _doneTrigger.Add(v);
        onDone();
      });
  }

  public static void SaveTriggerToServer(System.Action onDone)
  {
    TutorialCustomData data = new TutorialCustomData();
    // The payload field takes a Thrift THashSet, so the ids are copied over one by one before
    // TBaseToBinary serializes the data.
    data.TutorialTrigger = new Thrift.Collections.THashSet<int>();
    foreach(int i in _doneTrigger)
      data.TutorialTrigger.Add(i);
   
    byte[] binary =  StorageManager.TBaseToBinary(data);
    // The reply is ignored: onDone runs when the request calls back, whatever the reply holds.
    DRNetwork.RequestCustomProperty(CustomAction.PUT, "Tutorial", new List<byte>(binary), obj=>onDone());
  }

  public static void SaveStepToServer(System.Action onDone)
  {
    // Writes the enum's int value, the same value LoadStepFromServer reads back through
    // BytesToInt.
    DRNetwork.RequestCustomProperty(CustomAction.PUT, "TutorialStep", new List<byte>(OperatorUtil.IntToBytes((int)_step)), obj=>onDone());
  }

  public static void LoadToTutorialRacing()
  {
    // Saves the current step unchanged; the empty callback means nothing waits for the save to
    // finish, here or in the other fire-and-forget saves below.
    SaveStepToServer(() =>
      {
      });

    AISetting ai = new AISetting();
    // Builds a fixed tutorial race against the AI. The player's identity, both cars, their colours
    // and decals are all set here, not taken from the user's profile or garage.
    RacingLoadSetting setting = new RacingLoadSetting(RacingType.Tutorial, false, RacingLen.ForthMile, ai);
    setting.myInfo = new PlayerInfo(0, "KingOfRacer", new ReputationLevel(), 0, null, 0, false);
    setting.myCarProfile = new CarProfile(GameConfig.FindCarByID(24), null, true);
    setting.myCarProfile.IncreaseLevel(CarAssembly.Nitro);
    setting.myCarProfile.color = new Color(0.043137256f, 0.39607844f, 0.8235294f, 1f);
    setting.myCarProfile.decalId = 35;

    // Two passes raise Engine by two levels. Each pass rolls the value before IncreaseLevel and
    // then applies it with SetAssemblyBasicValueAdd.
    for (int i = 0; i < 2; i++)
    {
      var next = setting.myCarProfile.RandomValueAddNextLevel(CarAssembly.Engine);
      setting.myCarProfile.IncreaseLevel(CarAssembly.Engine);
      setting.myCarProfile.SetAssemblyBasicValueAdd(CarAssembly.Engine, next, false);
    }
    // Runs after the nitro and engine upgrades so the score includes them; the opponent car below
    // gets no upgrades.
    setting.myCarProfile.CalculateScore();

    setting.oppCarProfile = new CarProfile(GameConfig.FindCarByID(23), null, true);
    setting.oppCarProfile.color = new Color(0.8901961f, 0.03137255f, 0.03137255f, 1f);
    setting.oppCarProfile.decalId = 27;
    setting.isReplayMode = true;
    SceneController.ToScene(SceneController.Type.RaceNight, setting, false);
  }
  
  public static void LoadToTutorialBooth()
  {
    SaveStepToServer(() =>
      {
      });

    // The booth opens with no load setting, so the booth scene works from the current tutorial
    // step alone.
    SceneController.ToScene(SceneController.Type.Booth, null);
  }

  public static void LoadToTutorialBooth(TutorialStep step)
  {
    // Writes the field, so only LoadToTutorialBooth saves the new step.
    _step = step;
    LoadToTutorialBooth();
  }

  public static void LoadToGarage()
  {
    // Set before saving so the server stores GoWorldMap, not the previous step.
    _step = TutorialStep.GoWorldMap;
    
    DataAnalysis.LogCompleteBuyCar();
    
    SaveStepToServer(() =>
      {
      });
    
    GaragePageController.LoadSetting garageSetting = new GaragePageController.LoadSetting();
    garageSetting.firstShowPage = GaragePageController.PageType.Entry;
    garageSetting.displayCar = UserProfile.equipedCar;
    // Opens the garage on its entry page, showing the currently equipped car.
    SceneController.ToScene(SceneController.Type.Garage, garageSetting, false, SceneLoadType.Scene);
  }

  /// <summary>
  /// Only changes the field. Unlike the step setter it does not save, so the server keeps the
  /// previous step until another call saves.
  /// </summary>
  public static void LoadToCareerRacing(TutorialStep step = TutorialStep.CarrerGo)
  {
    _step = step;
  }

  /// <summary>
  /// Has the same effect as setting the step property to Null: the field is reset and saved.
  /// </summary>
  public static void MakeStepToNull()
  {
    _step = TutorialStep.Null;

    SaveStepToServer(() =>
      {
      });
  }

  public static void NextStep()
  {
    // Adding one follows declaration order, so AccountBinding + 1 gives End; the step is never
    // moved past End.
    if (_step != TutorialStep.End)
      _step = _step + 1;

    // The completion events are sent before the step is saved, so they do not wait on the server.
    if (_step == TutorialStep.End)
    {
      TapjoyUnity.Tapjoy.ActionComplete("complete_tutorial");
      SponsorPayPluginMonoBehaviour.PluginInstance.ReportActionCompletion("complete_tutorial");
      DataAnalysis.CompleteTutorial();
    }

    SaveStepToServer(() =>
      {
      });
  }
  
  /// <summary>
  /// Setting persists the new value to the server; reading never contacts the server.
  /// </summary>
  public static TutorialStep step
  {
    get
    {
      return _step;
    }
    set
    {
      _step = value;
      SaveStepToServer(() =>
        {
        });
    }
  }
  
  /// <summary>
  /// Creates the arrow on first use and returns that same instance until UnloadArrow destroys it.
  /// LoadArrow1 keeps a second, independent copy of the same prefab.
  /// </summary>
  public static TutorialArrow LoadArrow()
  {
    if (_arrow == null)
    {
      _arrow = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialArrow")) as GameObject;
    }
    return _arrow.GetComponent<TutorialArrow>();
  }
  
  /// <summary>
  /// Destroys the arrow and nulls the field so the next LoadArrow builds a fresh instance; with
  /// nothing loaded, the call does nothing.
  /// </summary>
  public static void UnloadArrow()
  {
    if (_arrow == null)
      return;
    
    Object.Destroy(_arrow);
    _arrow = null;
  }
  
  public static TutorialArrow LoadArrow1()
  {
    if (_arrow1 == null)
    {
      _arrow1 = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialArrow")) as GameObject;
    }
    return _arrow1.GetComponent<TutorialArrow>();
  }
  
  public static void UnloadArrow1()
  {
    if (_arrow1 == null)
      return;
    
    Object.Destroy(_arrow1);
    _arrow1 = null;
  }

  public static Sprite LoadCircle()
  {
    if (_circle == null)
    {
      _circle = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCircle")) as GameObject;
    }
    return _circle.GetComponent<Sprite>();
  }
  
  public static void UnloadCircle()
  {
    if (_circle == null)
      return;
    
    Object.Destroy(_circle);
    _circle = null;
  }

  public static TutorialMask LoadMask()
  {
    if (_mask == null)
    {
      _mask = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialMask")) as GameObject;
    }
    return _mask.GetComponent<TutorialMask>();
  }
  
  public static void UnloadMask()
  {
    if (_mask == null)
      return;
    
    Object.Destroy(_mask);
    _mask = null;
  }

  public static TutorialGuideDialog LoadGuideDialog()
  {
    if (_guideDialog == null)
    {
      _guideDialog = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialGuideDialog")) as GameObject;
    }
    return _guideDialog.GetComponent<TutorialGuideDialog>();
  }
  
  public static void UnloadGuideDialog()
  {
    if (_guideDialog == null)
      return;
    
    Object.Destroy(_guideDialog);
    _guideDialog = null;
  }

  public static TutorialCommonDialog LoadCommonDialog()
  {
    if (_commonDialog == null)
    {
      _commonDialog = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCommonDialog")) as GameObject;
    }
    // Deactivated on every call, including when the instance is reused, so the dialog stays hidden
    // until the caller activates it.
    _commonDialog.gameObject.SetActive(false);
    return _commonDialog.GetComponent<TutorialCommonDialog>();
  }
  
  public static void UnloadCommonDialog()
  {
    if (_commonDialog == null)
      return;
    
    Object.Destroy(_commonDialog);
    _commonDialog = null;
  }

  public static TutorialCommonDialog LoadCommonDialog1()
  {
    if (_commonDialog1 == null)
    {
      _commonDialog1 = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCommonDialog")) as GameObject;
    }
    // Same as LoadCommonDialog but with its own instance, so two common dialogs can exist at once.
    _commonDialog1.gameObject.SetActive(false);
    return _commonDialog1.GetComponent<TutorialCommonDialog>();
  }
  
  public static void UnloadCommonDialog1()
  {
    if (_commonDialog1 == null)
      return;
    
    Object.Destroy(_commonDialog1);
    _commonDialog1 = null;
  }

  public static TutorialHighLight LoadHighLight()
  {
    if (_highLight == null)
    {
      _highLight = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialHighLight")) as GameObject;
    }
    return _highLight.GetComponent<TutorialHighLight>();
  }

  public static bool isHighLightActive
  {
    get
    {
      // Searches the scene for any TutorialHighLight instead of reading the cached fields, so
      // either highlight copy counts.
      TutorialHighLight highlight = Object.FindObjectOfType(typeof(TutorialHighLight)) as TutorialHighLight;
      if (highlight == null || !highlight.gameObject.activeInHierarchy)
      {
        return false;
      }
      else
        return true;
    }
  }

  public static void UnloadHighLight()
  {
    if (_highLight == null)
      return;
    
    Object.Destroy(_highLight);
    _highLight = null;
  }

  public static TutorialHighLight LoadHighLight1()
  {
    if (_highLight1 == null)
    {
      _highLight1 = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialHighLight")) as GameObject;
    }
    return _highLight1.GetComponent<TutorialHighLight>();
  }
  
  public static void UnloadHighLight1()
  {
    if (_highLight1 == null)
      return;
    
    Object.Destroy(_highLight1);
    _highLight1 = null;
  }

  public static TutorialBootStrap LoadBootStrap()
  {
    if (_bootStrap == null)
    {
      _bootStrap = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialBootStrap")) as GameObject;
    }
    return _bootStrap.GetComponent<TutorialBootStrap>();
  }
  
  public static void UnloadBootStrap()
  {
    if (_bootStrap == null)
      return;
    
    Object.Destroy(_bootStrap);
    _bootStrap = null;
  }

  public static TutorialGearUp LoadGearUp()
  {
    if (_gearUp == null)
    {
      _gearUp = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialGearUp")) as GameObject;
    }
    return _gearUp.GetComponent<TutorialGearUp>();
  }
  
  public static void UnloadGearUp()
  {
    if (_gearUp == null)
      return;
    
    Object.Destroy(_gearUp);
    _gearUp = null;
  }

  public static TutorialNitro LoadNitro()
  {
    if (_nitro == null)
    {
      _nitro = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialNitro")) as GameObject;
    }
    return _nitro.GetComponent<TutorialNitro>();
  }
  
  public static void UnloadNitro()
  {
    if (_nitro == null)
      return;
    
    Object.Destroy(_nitro);
    _nitro = null;
  }

  public static TutorialBootDialog LoadBootDialog()
  {
    if (_bootDialog == null)
    {
      _bootDialog = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialBootDialog")) as GameObject;
    }
    return _bootDialog.GetComponent<TutorialBootDialog>();
  }
  
  public static TutorialTaskDialog LoadTaskDialog()
  {
    if (_taskDialog == null)
    {
      _taskDialog = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialTaskDialog")) as GameObject;
    }
    return _taskDialog.GetComponent<TutorialTaskDialog>();
  }

  /// <summary>
  /// Collects the award of tutorial task step (1-based) and takes the balances the server answers.
  /// </summary>
  public static void CompleteRewardStep(int step)
  {
    // A null reply leaves the local gold and dollar values unchanged.
    DRNetwork.RequestCompleteTutorialTask(step, rsp =>
      {
        if (rsp != null)
        {
          UserProfile.gold = rsp.CurrentGold;
          UserProfile.dollor = rsp.CurrentDollar;
        }
      });
  }

  public static void UnloadBootDialog()
  {
    if (_bootDialog == null)
      return;
    
    Object.Destroy(_bootDialog);
    _bootDialog = null;
  }

  public static TutorialBackBtnHighLight LoadBackBtnHighLight()
  {
    if (_backBtnHightLight == null)
    {
      _backBtnHightLight = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialBackBtnHighLight")) as GameObject;
    }
    return _backBtnHightLight.GetComponent<TutorialBackBtnHighLight>();
  }
  
  public static void UnloadBackBtnHighLight()
  {
    if (_backBtnHightLight == null)
      return;
    
    Object.Destroy(_backBtnHightLight);
    _backBtnHightLight = null;
  }

  public static TutorialEntryBottomBarHighLight LoadEntryBottomBarHighLight()
  {
    if (_entryBottomBarHightLight == null)
    {
      _entryBottomBarHightLight = Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialEntryBottomBarHighLight")) as GameObject;
    }
    return _entryBottomBarHightLight.GetComponent<TutorialEntryBottomBarHighLight>();
  }
  
  public static void UnloadEntryBottomBarHighLight()
  {
    if (_entryBottomBarHightLight == null)
      return;
    
    Object.Destroy(_entryBottomBarHightLight);
    _entryBottomBarHightLight = null;
  }

  /// <summary>
  /// Each unload returns early when its helper is absent, so this can run whatever is currently
  /// loaded. The task dialog is not included.
  /// </summary>
  public static void UnloadAll()
  {
    UnloadArrow();
    UnloadArrow1();
    UnloadCircle();
    UnloadCommonDialog();
    UnloadCommonDialog1();
    UnloadGuideDialog();
    UnloadHighLight();
    UnloadHighLight1();
    UnloadMask();
    UnloadBootStrap();
    UnloadGearUp();
    UnloadNitro();
    UnloadBootDialog();
    UnloadBackBtnHighLight();
    UnloadEntryBottomBarHighLight();
  }

  public static bool IsTriggerDone(TriggerTutorial type)
  {
    return true;
  }

  public static void MarkDone(TriggerTutorial type)
  {
    if (!IsTriggerDone(type))
    {
      // Saves the whole set, not only the new id, each time a trigger is newly marked.
      _doneTrigger.Add((int)type);
      SaveTriggerToServer(() =>
        {
        });
    }
  }


  /// <summary>
  /// Result of CheckTutorialRaceInfo; raceType names the race to teach, and conditions starts
  /// empty.
  /// </summary>
  public class RaceTutorialInfo
  {
    public TriggerTutorial raceType;
    public List<TriggerTutorial> conditions = new List<TriggerTutorial>();
  }
  public static RaceTutorialInfo CheckTutorialRaceInfo()
  {
    RaceTutorialInfo info = new RaceTutorialInfo();
    // The friend challenge is checked before the random race, so when both apply only the friend
    // one is returned; null means neither applies.
    if ( WorldEventUnlockCondition.isFriendChallengeUnlock && !IsTriggerDone(TriggerTutorial.ChallengeRaceFriend))
    {
        info.raceType = TriggerTutorial.ChallengeRaceFriend;
        return info;
    }
    if (WorldEventUnlockCondition.isRandomRaceVisible && !IsTriggerDone(TriggerTutorial.RandomRace))
    {
        info.raceType = TriggerTutorial.RandomRace;
        return info;
    }
    
  
    return null;
  }

  public static bool CheckFriendsTutorial()
  {
    if (SocialController.friendCount > 0 ||
      UserProfile.level < _friendsTriggerLevel ||
      IsTriggerDone(TriggerTutorial.Friends))
      return false;

    return false;
  }

  public static bool CheckClubTutorial()
  {
    return false;
  }

  public static bool CheckNoTipTutorial()
  {
    if (IsTriggerDone(TriggerTutorial.NoTip))
      return false;

    return false;
  }

  public static bool CheckNoNitroTutorial()
  {
    if (IsTriggerDone(TriggerTutorial.NoNitro))
      return false;
    
    return false;
  }

  public static bool CheckTierTutorial(int tier)
  {
    // Tier must be 2 to 6: it indexes _tierTriggerLevel at tier-2 and casts tier+2 to a trigger.
    // For example, tier 3 needs level 15 and maps to T3 (value 5).
    if (GarageProfile.GetCars(tier-1).Count > 0 ||
      UserProfile.level < _tierTriggerLevel[tier-2] ||
      IsTriggerDone((TriggerTutorial)(tier+2)))
      return false;
    
    return false;
  }

  public static bool CheckRankRaceTutorial()
  {
    RaceTutorialInfo info = CheckTutorialRaceInfo();
    return info != null && info.raceType == TriggerTutorial.RankRace && false;
  }

  public static bool CheckChallengeRaceFriendTutorial()
  {
    RaceTutorialInfo info = CheckTutorialRaceInfo();
    return info != null && info.raceType == TriggerTutorial.ChallengeRaceFriend && false;
  }

  public static bool CheckChallengeRaceWorldTutorial()
  {
    RaceTutorialInfo info = CheckTutorialRaceInfo();
    return info != null && info.raceType == TriggerTutorial.ChallengeRaceWorld && false;
  }

  public static bool CheckEliminationRaceTutorial()
  {
    RaceTutorialInfo info = CheckTutorialRaceInfo();
    return info != null && info.raceType == TriggerTutorial.EliminationRace && false;
  }

  public static bool CheckRandomRaceTutorial()
  {
    return false;
  }

  public static bool CheckPropTutorial()
  {
    if (IsTriggerDone(TriggerTutorial.Prop))
      return false;
    
    return false;
  }

  public static bool CheckEliminationRaceSubmittedTutorial()
  {
    return false;
  }

  public static bool CheckEliminationRaceMissedTutorial()
  {
    if (EliminationMatchController.myStatus == MathResult.LOST &&
      !EliminationMatchController.hasSubmitted &&
      !IsTriggerDone(TriggerTutorial.EliminationRaceMissed))
        return false;

    return false;
  }

  public static bool showTierTutorialInBooth = false;
  public static bool showCareerEndTutorial = false;

  public static bool CheckCareerEndTutorial()
  {
    // showCareerEndTutorial is a one-shot flag: both paths clear it, so it has to be set again
    // before the next call can see it.
    if (showCareerEndTutorial && !IsTriggerDone(TriggerTutorial.CareerEnd))
    {
      showCareerEndTutorial = false;
      return false;
    }
    showCareerEndTutorial = false;
    
    return false;
  }
  
  public static bool CheckUpgradeMasterTutorial()
  {
    if (!IsTriggerDone(TriggerTutorial.UpgradeMaster))
      return false;
    
    return false;
  }
  
  public static bool CheckAdjustClickRollBtnTutorial()
  {
    if (!IsTriggerDone(TriggerTutorial.AdjustClickRollBtn))
      return false;
    
    return false;
  }
  
  public static bool CheckAdjustClickConfirmBtnTutorial()
  {
    if (!IsTriggerDone(TriggerTutorial.AdjustClickConfirmBtn))
      return false;
    
    return false;
  }
}
