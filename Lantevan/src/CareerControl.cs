/*
 * Drives the career menu page: it owns a lazily loaded CareerView, attaches three assembly
 * controls to parts of it, and listens to static menu, career and tutorial events. Entering the
 * Career menu page runs Setup, which fills the player's car panel and then chains three server
 * requests (career info, random race, taste race) before SetupNormal configures the controls and
 * restores the last selection. Selecting an NPC raises eventAfterNPCSelected, and
 * EventAfterSelectNpc then chooses between an NPC chat, the forced tutorial, a warning-icon
 * tutorial or the normal info panel. Tutorial triggers are shared through _tutorialTriggerd and
 * _triggeredStep: they are set by OnTriggerActive and consumed once by CheckNormalTutrigger.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class CareerControl : MonoBehaviour
{
    /// <summary>
    /// The three controls are created in Awake as components on the view's sub-objects.
    /// SetupNormal, ShowNpcChat and the tutorial paths then drive them.
    /// </summary>
    private CareerNPCAssemblyControl _npcControl;
    private CareerSpecialRaceAssemblyControl _specialNpcControl;
    private CareerInfoPanelAssemblyControl _infoPanelControl;
    private CareerView _view;
    /// <summary>
    /// Set in OnMenuPageChanged to record whether the latest entry into the Career page came
    /// directly from the Empty page.
    /// </summary>
    private bool _isFromEmpty;

    /// <summary>
    /// The view is loaded on first access. Awake makes that first access, so every later member
    /// works on the same CareerView instance.
    /// </summary>
    public CareerView view
    {
        get
        {
            if (_view == null)
            {
                _view = CareerView.Load();
            }
            return _view;
        }
    }

    private void Awake()
    {
        // Reparenting puts the loaded view under this object's transform, so it is activated,
        // deactivated and destroyed along with this object.
        view.transform.parent = this.transform;
        // These static events hold references to this component. Each subscription here has a
        // matching removal in OnDestroy.
        CareerEvent.OnCareerNPCRace += StartRace;
        MenuDirector.onPageChanged += OnMenuPageChanged;
        TutorialData.onTriggerActive += OnTriggerActive;
        TutorialData.onTriggerCompleted += OnTriggerDeactive;
        CareerEvent.eventAfterNPCSelected += EventAfterSelectNpc;
        // The controls must exist before SetupNormal calls Setup on them. Awake runs before any
        // menu page change can reach Setup.
        _npcControl = view.npcAssembly.gameObject.AddComponent<CareerNPCAssemblyControl>();
        _specialNpcControl = view.specialNpcAssembly.gameObject.AddComponent<CareerSpecialRaceAssemblyControl>();
        _infoPanelControl = view.infoPanel.gameObject.AddComponent<CareerInfoPanelAssemblyControl>();
    }

    private void OnDestroy()
    {
        CareerEvent.OnCareerNPCRace -= StartRace;
        MenuDirector.onPageChanged -= OnMenuPageChanged;
        TutorialData.onTriggerActive -= OnTriggerActive;
        TutorialData.onTriggerCompleted -= OnTriggerDeactive;
        CareerEvent.eventAfterNPCSelected -= EventAfterSelectNpc;
    }

    private void OnEnable()
    {
        // Career page changes are only handled while this object is active. Leaving the Career
        // menu page deactivates the object, which removes this handler through OnDisable.
        CareerDirector.onPageChange += OnCareerPageChanged;
    }

    private void OnDisable()
    {
        CareerDirector.onPageChange -= OnCareerPageChanged;
    }

    private void OnCareerPageChanged(CareerDirector.Page from, CareerDirector.Page to)
    {
        // Only a change to the Main career page is handled: it shows the view. All other target
        // pages are ignored.
        switch (to)
        {
            case CareerDirector.Page.Main:
                view.Show();
                break;
        }
    }
    
    //开始比赛
    private void StartRace()
    {
        // The fuel check uses the career fuel cost and comes first. If it returns true, nothing
        // else runs.
        if (UserProfile.CheckIsFuelShortOrPopDialog(CareerData.careerOilCost))
        {
            return;
        }

        // Without an equipped car, the garage check for the current tier runs instead and the race
        // does not start.
        if (UserProfile.equipedCar == null)
        {
            GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier);
            return;
        }


        // The current tier must already be loaded into CareerData, because the returned wrapper is
        // dereferenced without a null check.
        var tier = CareerData.GetCareerInTier(UserProfile.currentTier);

        CareerUtil.ToCareer(UserProfile.equipedCar, tier.selectedLevel);
    }

    

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        // The from-page is handled before the to-page. A Career to Career change therefore hides
        // and resets the NPC and special-race views, and then shows the view again and reruns
        // Setup.
        switch (from)
        {
            case MenuDirector.PageType.Empty:
                gameObject.SetActive(false);
                break;
            case MenuDirector.PageType.Career:
                gameObject.SetActive(false);
                view.Hide();
                view.npcAssembly.HideAllNPC();
                view.specialNpcAssembly.isRandomViewVisible = false;
                view.specialNpcAssembly.isChallengeViewVisible = false;
                break;
        }

        switch (to)
        {
            case MenuDirector.PageType.Career:
                gameObject.SetActive(true);
                view.Show();
                _isFromEmpty = from == MenuDirector.PageType.Empty;


                Setup();
                break;
        }
    }

    private void Setup()
    {
        // The equipped car for the current tier fills the car panel. If there is none, the panel
        // is hidden.
        var equipedCar = GarageProfile.GetEquipedCar(UserProfile.currentTier);
        if (equipedCar != null)
        {
            // The car score is truncated to an int for display.
            var score = (int) equipedCar.score;
            view.myCarInfoPanelView.SetCarInfo(equipedCar.Constant.logoName, equipedCar.Constant.shortName,
                equipedCar.T,
                score);
        }
        else
        {
            view.myCarInfoPanelView.Hide();
        }
        // The networking dialog stays up across three nested requests. Each request starts only
        // inside the previous one's callback, and the dialog is hidden only in the last callback.
        DialogManager.ShowNetworking();
        CareerData.ReqInfos(() =>
        {
            RandomRaceData.ReqFromServer(UserProfile.currentTier, (obj) =>
            {
                TasteRaceData.ReqFromServer(UserProfile.currentTier, (
                    (TasteRaceData.TasteRaceTier rsp) =>
                    {
                        DialogManager.HideNetworking();
                        // CareerDirector is reset before SetupNormal calls ToPage(Main). The
                        // forced tutorial moves on one step only when it is currently at
                        // CareerEntry.
                        CareerDirector.Reset();
                            if(TutorialData.forceStep == TutorialForceStep.CareerEntry)
                                TutorialData.NextStep(); 
                        SetupNormal();
                    }));
            });
        });
    }

    /// <summary>
    /// Each of these four properties asks CareerUnlockData whether one new-tutorial step has been
    /// triggered. CheckWarningIconTutorialTriggerd checks them in a fixed priority order.
    /// </summary>
    bool _isUpgradeCarFirstTrigger
    {
        get
        {
            return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCarFirst);
        }
    }

    bool _isUpgradeCarSecondTrigger
    {
        get
        {
            return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCarSecond);
        }
    }

    bool _isAjustCarTrigger
    {
        get
        {
            return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.AjustCar);
        }
    }

    bool _isUpgradeCarTrigger
    {
        get
        {
            return CareerUnlockData.isNewTutorialTriggered(TutorialTriggerStep.UpgradeCar);
        }
    }

    //是否完成了tutorial
    private bool _tutorialTriggerd;
    //完成的tutorial
    private TutorialTriggerStep _triggeredStep;

    /// <summary>
    /// Only the most recent step is kept. If several triggers fire before CheckNormalTutrigger
    /// runs, only the last one is acted on.
    /// </summary>
    void OnTriggerActive(TutorialTriggerStep step)
    {
        _tutorialTriggerd = true;
        _triggeredStep = step;
    }

    /// <summary>
    /// Completing the RandomRace or TasteRace step moves the matching view back down, undoing the
    /// MoveUp in CheckNormalTutrigger. It also removes the view's TutorialBehaviour if there is
    /// one. Other steps are ignored.
    /// </summary>
    void OnTriggerDeactive(TutorialTriggerStep step)
    {
        if (step == TutorialTriggerStep.RandomRace)
        {
            var tuTriggBehaviour =
                view.specialNpcAssembly.randomRaceView.gameObject.GetComponent<TutorialBehaviour>();
            view.specialNpcAssembly.randomRaceView.MoveDown();
            if (tuTriggBehaviour != null)
            {
                tuTriggBehaviour.DestroySelf();
            }
        }
        else if (step == TutorialTriggerStep.TasteRace)
        {
            var tuTriggBehaviour =
                view.specialNpcAssembly.challengeRaceView.gameObject.GetComponent<TutorialBehaviour>();
            view.specialNpcAssembly.challengeRaceView.MoveDown();
            if (tuTriggBehaviour != null)
            {
                tuTriggBehaviour.DestroySelf();
            }
        }
    }

    void SetupNormal()
    {
        // The same tutorial flag goes to all three controls before the Main career page is shown.
        var isFirst = TutorialData.isCareerInTutorial;
        _npcControl.Setup(isFirst);
        _specialNpcControl.Setup(isFirst);
        _infoPanelControl.Setup(isFirst);
        CareerDirector.ToPage(CareerDirector.Page.Main);
        // A pending load config takes priority over the remembered selectType. It is cleared after
        // use so it applies only once. For example, selectType CareerNPC with selectNpcIndex 2
        // selects NPC 2.
        CareerLoadConfig config = CareerData.loadConfig;
        if (config != null)
        {
            if (config.selectType == CareerRaceType.RandomRace)
            {
                CareerEvent.SelectRandomRace();
            }
            else if (config.selectType == CareerRaceType.TasteRace)
            {
                CareerEvent.SelectTasteRace();
            }
            else if (config.selectType == CareerRaceType.CareerNPC)
            {
                _npcControl.SelectNPC(config.selectNpcIndex);
            }
            CareerData.SetLoadConfig(null);
        }
        else if (CareerData.selectType == CareerRaceType.CareerNPC)
        {
            // Without a config, an NPC selection is restored from the tier's selectedLevel index.
            _npcControl.SelectNPC(CareerData.GetCareerInTier(UserProfile.currentTier).selectedLevel.index);
        }
        else if (CareerData.selectType == CareerRaceType.RandomRace)
        {
            CareerEvent.SelectRandomRace();
        }
        else if (CareerData.selectType == CareerRaceType.TasteRace)
        {
            CareerEvent.SelectTasteRace();
        }
    }

    /// <summary>
    /// True when any of the four new-tutorial steps tracked by CareerUnlockData has been triggered.
    /// </summary>
    bool _hasNewTutorialTriggered
    {
        get
        {
            return _isUpgradeCarTrigger || _isUpgradeCarSecondTrigger || _isUpgradeCarFirstTrigger || _isAjustCarTrigger;
        }
    }

    /// <summary>
    /// Adds the trigger recorded by OnTriggerActive to the four new-tutorial checks.
    /// </summary>
    bool _hasTutorialTriggered
    {
        get
        {
            return _hasNewTutorialTriggered || _tutorialTriggerd ;
        }
    }

    //npc选中后的回调事件
    void EventAfterSelectNpc()
    {
        // The current tier must be loaded, because careerTier is dereferenced without a null
        // check.
        CareerTierWrapper careerTier = CareerData.GetCareerInTier(UserProfile.currentTier);
        // The won-newest flag is cleared as soon as it is read, so this branch is handled once per
        // win. After the last race of an NPC, CareerTierWrapper.Setup steps selectIndex back by
        // one. For example, unlockNpcIndex 3 with unlockRaceIndex 0 leaves selectIndex at 2, which
        // is not the newest NPC, so the end-race chat plays.
        if (CareerData.IsWinNewestNPC(UserProfile.currentTier))
        {
            CareerData.SetBeatNewestNPC(UserProfile.currentTier, false);//最新的小比赛赢了，但进度界面没更新
            if (careerTier.isPassed || (careerTier.unlockRaceIndex == 0 && !careerTier.isSelectNewest))
            {//第一次进去这个制霸，选的则是第一个
                ShowNpcChat(true);//对话，解锁新NPC
            }
            else
            {
                ShowTriggerTutorial();//刷新解锁特殊比赛界面
            }
        }
        else
        {
            // needSpeak is stored per tier and starts true. It is cleared before the pre-race chat
            // so the chat shows once, until ShowTriggerTutorial sets it again.
            if (CareerData.needSpeak && careerTier.isSelectNewest)
            {
                CareerData.needSpeak = false;
                ShowNpcChat(false);//需要对比赛前对话
            }
            else
            {
                ShowTriggerTutorial();//刷新解锁特殊比赛界面
            }
        }
    }

    //显示npc对话（自己跟npc对话时）
    private void ShowNpcChat(bool autoToNext, float delay = 0f)
    {
        var tierWrapper = CareerData.GetCareerInTier(UserProfile.currentTier);

        // The info panel is hidden and the unlock panel is blocked while the chat plays.
        // CheckNormalTutrigger or the tutorial paths decide later whether to allow it again.
        _infoPanelControl.infoAssemblyView.Hide(false);
        view.infoPanel.unlockPanelView.canShow = false;
        CareerLevelWrapper selectedWrapper = tierWrapper.selectedLevel;
        CareerNpcChatSetting setting = new CareerNpcChatSetting();
        // The chat key combines the global NPC index with the race level. For example, tier 1, NPC
        // index 2 and raceLevel 3 give (1*5+2)*4+3 = 31.
        int npcIndex = selectedWrapper.globalNpcIndex * 4 + selectedWrapper.raceLevel;
        // autoToNext picks the end-race chats, otherwise the before-race chats. A key that is not
        // found gives an empty chat list.
        if (autoToNext)
        {
            if (CareerNpcChatManager.careerNpcChatDicEndRace.ContainsKey(npcIndex))
            {
                setting.chatStrArray = CareerNpcChatManager.careerNpcChatDicEndRace[npcIndex];
            }
            else
            {
                setting.chatStrArray = new List<CareerNpcChatUnit>();
            }
        }
        else
        {
            if (CareerNpcChatManager.careerNpcChatDicBeforeRace.ContainsKey(npcIndex))
            {
                setting.chatStrArray = CareerNpcChatManager.careerNpcChatDicBeforeRace[npcIndex];
            }
            else
            {
                setting.chatStrArray = new List<CareerNpcChatUnit>();
            }
        }
        setting.delay = delay;
        // When the chat ends on a fully passed tier (unlockNpcIndex 5), the player is sent on to
        // the next tier. Otherwise the tutorial checks continue with the same autoToNext.
        setting.eventOnEnd = delegate
        {
            if (tierWrapper.unlockNpcIndex == 5 && tierWrapper.isPassed)
            {
                UnlockedNewTier();
            }
            else
            {
                ShowTriggerTutorial(autoToNext);
            }
        };
        CareerNpcChatView.Load().Show(setting);
    }

    //解锁新tier并且进入主界面
    private void UnlockedNewTier()
    {
        // Tier 0 returns to the main menu without changing the tier. Tier 5 only shows the info
        // panel. Any other tier moves up by one and returns to the main menu, and it shows a
        // warning if the new tier has no equipped car.
        if (UserProfile.currentTier == 0)
        {
            MenuDirector.ToPage(MenuDirector.PageType.Main);
            MenuDirector.ResetStack(MenuDirector.PageType.Main);
        }
        else if (UserProfile.currentTier == 5)
        {
            _infoPanelControl.infoAssemblyView.ShowInfoPanelByType(CareerData.selectType);
        }
        else
        {
            UserProfile.currentTier += 1;
            MenuDirector.ToPage(MenuDirector.PageType.Main);
            MenuDirector.ResetStack(MenuDirector.PageType.Main);
            if(UserProfile.equipedCar == null)
                DialogManager.LoadWarningWhenCurrenTierHasNoCar(UserProfile.currentTier);
        }
    }

    //第一次进来的对话强制引导
    private void ShowForceTutorial()
    {
        var forceView = TutorialCareerView.Load();
        forceView.Setup(_npcControl.view, _infoPanelControl.infoAssemblyView);
        forceView.Show();
        forceView.transform.position = new Vector3(0f, 0f, -200f);
    }

    //判断是否有新推出的引导存在，如果有引导则只出引导， 
    //如果没有，看是否有刷新引导完成（竞速的引导）没有刷新引导完成的话（竞速的引导）
    private void ShowTriggerTutorial(bool autoToNext = false)
    {
        // During the career tutorial, the forced tutorial view replaces the rest of this flow.
        if (TutorialData.isCareerInTutorial)
        {//猎豹教练界面的引导
            ShowForceTutorial();
        }
        else
        {
            CareerTierWrapper careerTier = CareerData.GetCareerInTier(UserProfile.currentTier);
            // If the chat follows a win, the selected NPC is at race level 3 (the setter's cap)
            // and it is not the newest, the selection moves to the next NPC. The unlock animation
            // plays and needSpeak is set so its pre-race chat appears. For example, selectIndex 2
            // with unlockNpcIndex 3 becomes 3.
            if (autoToNext && (careerTier.selectedLevel.raceLevel == 3) && !careerTier.isSelectNewest)
            {
                careerTier.selectIndex += 1;
                view.ShowNpcUnlockAnimation(careerTier.unlockNpcIndex);
                CareerData.needSpeak = true;
            }
            // An active warning-icon tutorial takes priority and keeps both panels hidden.
            // Otherwise the info panel for selectType is shown and the normal triggers are
            // checked.
            if (CheckWarningIconTutorialTriggerd())
            {
                view.infoPanel.unlockPanelView.canShow = false;
                _infoPanelControl.infoAssemblyView.Hide(true);
            }
            else
            {
                _infoPanelControl.infoAssemblyView.ShowInfoPanelByType(CareerData.selectType);
                CheckNormalTutrigger(autoToNext);
            }
        }
    }

    private void CheckNormalTutrigger(bool autoToNext)
    {
        // EventAfterSetup is raised before the trigger check, whether or not a trigger is pending.
        CareerEvent.EventAfterSetup();
        // With no pending trigger, the unlock panel may show. After a chat that followed a win,
        // the tier's current level (unlockNpcIndex) is selected.
        if (!_tutorialTriggerd)
        {
            view.infoPanel.unlockPanelView.canShow = true;
            if (autoToNext)
            {
                _npcControl.SelectNPC(CareerData.GetCareerInTier(UserProfile.currentTier).currentLevel.index);
            }
        }
        else
        {
            view.infoPanel.unlockPanelView.canShow = false;
            // The flag is cleared so each recorded trigger is acted on once. TrainningRaceEntry is
            // acted on only while DailyTask is not completed. Other steps only block the unlock
            // panel.
            _tutorialTriggerd = false;
            if (_triggeredStep == TutorialTriggerStep.RandomRace)
            {
                view.specialNpcAssembly.randomRaceView.MoveUp();
                //弹出现可以进入随机挑战的信息
                TutriggerRandomRaceView.Load().Show();
            }
            //竞速制霸触发引导
            else if (_triggeredStep == TutorialTriggerStep.TrainningRaceEntry && 
                !TutorialData.IsTriggerCompleted(TutorialTriggerStep.DailyTask))
            {
                //引导去竞速制霸
                TutorialChatView.Load().avatarID = 27;
                TutorialChatView.Load().Show("Guide520", delegate
                {
                    TutorialChatView.Load().Hide();
                    MenuDirector.ToPage(MenuDirector.PageType.Main);
                    MenuDirector.ResetStack(MenuDirector.PageType.Main);
                });
            }
            //竞速制霸解锁引导
            else if (_triggeredStep == TutorialTriggerStep.TasteRace)
            {
                view.specialNpcAssembly.challengeRaceView.MoveUp();
                //弹出现可以进入各种竞速制霸的信息
                TutriggerTasteRaceView.Load().Show();
            }
            else if(_triggeredStep == TutorialTriggerStep.MaterialGet)
            {
                view.npcAssembly.HideAllNPC();
                TuTriggerMaterialView.instance.Show(Vector2.zero, TutorialEnhanceCarStep.Begin);
                // The go action opens the garage on its Entry page, showing the car equipped for
                // the current tier.
                TuTriggerMaterialView.instance.SetGoEvent(()=>{
                    GaragePageController.LoadSetting configSetting = new GaragePageController.LoadSetting();
                    configSetting.displayCar = GarageProfile.GetEquipedCar(UserProfile.currentTier);
                    configSetting.firstShowPage = GaragePageController.PageType.Entry;
                    SceneController.ToScene(SceneController.Type.Garage, configSetting);
                });             
            }
        }
    }

    //判断引导是否正在进行
    private bool CheckWarningIconTutorialTriggerd()
    {
        // Only new users get these tutorials, and at most one runs per call, in priority order:
        // first upgrade, second upgrade, adjust, upgrade. The first ends by resetting the menu to
        // the Push page. The others end in ShowUpgradeWarningTutorial with one more key. Returns
        // true when one was started.
        bool hasTuTrigger = false;
        if (TutorialData.isNewUser)
        {
            if (_isUpgradeCarFirstTrigger)
            {
                hasTuTrigger = true;
                List<string> strs = new List<string>();
                strs.Add("Guide201");
                strs.Add("Guide202");
                strs.Add("Guide203");
                strs.Add("Guide204");
                TutorialChatView.Load().avatarID = 27;
                TutorialChatView.Load().needParticle = true;
                TutorialChatView.Load().Show(strs, delegate
                {
                    TutorialChatView.Load().Hide();
                    MenuDirector.Reset();
                    MenuDirector.ToPage(MenuDirector.PageType.Push);
                });
            }
            else if (_isUpgradeCarSecondTrigger)
            {
                hasTuTrigger = true;
                List<string> strs = new List<string>();
                strs.Add("Guide301");
                strs.Add("Guide302");
                strs.Add("Guide303");
                TutorialChatView.Load().avatarID = 27;
                TutorialChatView.Load().needParticle = true;
                TutorialChatView.Load().Show(strs, delegate
                {
                    TutorialChatView.Load().Hide();
                    ShowUpgradeWarningTutorial("Guide304");
                });
            }
            else if (_isAjustCarTrigger)
            {
                hasTuTrigger = true;
                List<string> strs = new List<string>();
                strs.Add("Guide320");
                strs.Add("Guide321");
                strs.Add("Guide322");
                TutorialChatView.Load().avatarID = 27;
                TutorialChatView.Load().needParticle = true;
                TutorialChatView.Load().Show(strs, delegate
                {
                    TutorialChatView.Load().Hide();
                    ShowUpgradeWarningTutorial("Guide323");
                });
            }
            else if (_isUpgradeCarTrigger)
            {
                hasTuTrigger = true;
                List<string> strs = new List<string>();
                strs.Add("Guide401");
                strs.Add("Guide402");
                strs.Add("Guide403");
                strs.Add("Guide404");
                TutorialChatView.Load().avatarID = 27;
                TutorialChatView.Load().needParticle = true;
                TutorialChatView.Load().Show(strs, delegate{
                    TutorialChatView.Load().Hide();
                    ShowUpgradeWarningTutorial("Guide405");
                });
            }
        }
        return hasTuTrigger;
    }

    private void ShowUpgradeWarningTutorial(string text)
    {
        // Each call adds another flashing TutorialBehaviour to the warning icon. It then shows the
        // NPC info panel and the warning text.
        view.infoPanel.careerInfoPanelView.warningIcon.AddComponent<TutorialBehaviour>().isFlash = true;
        view.infoPanel.ShowInfoPanelByType(CareerRaceType.CareerNPC);
        TutriggerUpgradeCarView.instance.ShowWarning(text);
    }

    /// <summary>
    /// Unity runs Awake inside AddComponent for an active new object, so the view is loaded and the
    /// events are subscribed before Load returns.
    /// </summary>
    public static CareerControl Load()
    {
        var obj = new GameObject("CareerControl");
        return obj.AddComponent<CareerControl>();
    }
}
