/*
 * Drives the task flow between the server, TaskData and the UI. It requests task refreshes and
 * award collection, stores each returned next task through TaskData, and then notifies listeners
 * through the static delegates. ReplaceTask is the common step after a server reply: it clears the
 * main task, refreshes main task progress, or reports a daily task swap. ShowMainTaskDetail builds
 * the main task dialog. Its buttons chain into JumpTo, which routes a slash-separated link to a
 * scene or page, and into CompleteTask, which reopens the dialog on the next main task. All state
 * is static, so the cached panel and the read flag are shared across scenes.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using UnityEngine;

public class TaskController
{
    /// <summary>
    /// Raised with (old, new) when a task outside the main category is replaced by a non-null next
    /// task.
    /// </summary>
    public static Action<TaskDetail, TaskDetail> delegateOnTaskUpdate;

    /// <summary>
    /// Receives TaskItemWrapper.progress of the stored main task, after a main task replacement or
    /// a progress push from the server.
    /// </summary>
    public static Action<float> onMainTaskProgressUpdate;
    /// <summary>
    /// Raised only when a main task is collected or refreshed and the server returns no next task.
    /// </summary>
    public static Action onMainTaskDisappeared;
    /// <summary>
    /// Raised whenever ShowMainTaskDetail runs, even when there is no main task and no dialog is
    /// opened.
    /// </summary>
    public static Action onMainTaskDialogOpen;

    /// <summary>
    /// Raised after each successful award collection for a task outside the main category.
    /// </summary>
    public static Action onDailyTaskComplete;

    static TaskDetail _vipTask;
    /// <summary>
    /// Set true once the main task dialog has been shown. ReplaceTask resets it to false whenever
    /// it stores a new main task, so a fresh main task counts as unread.
    /// </summary>
    static bool _isMainTaskRead = false;
    public static bool isMainTaskReaded { get { return _isMainTaskRead; } }
    public static TaskDetail vipTask
    {
        get
        {
            return _vipTask;
        }
    }

    /// <summary>
    /// Applies a server-supplied next task in place of oldTask. The category is always read from
    /// oldTask, since newTask may be null. A null next task clears the main task and fires
    /// onMainTaskDisappeared; for any other category a null does nothing. A non-null next task is
    /// stored via TaskData.UpdateTask. It then either marks the main task unread and pushes its
    /// progress, or hands both tasks to delegateOnTaskUpdate.
    /// </summary>
    static void ReplaceTask(TaskDetail newTask, TaskDetail oldTask)
    {
        if (newTask == null)
        {
            if (oldTask.TaskCategoryId == (int)TaskCategory.Main)
            {
                TaskData.mainTask = null;

                if (onMainTaskDisappeared != null)
                {
                    onMainTaskDisappeared();
                }
            }
        }
        else
        {
            TaskData.UpdateTask(newTask);

            TaskCategory cateIndex = (TaskCategory)oldTask.TaskCategoryId;
            if (cateIndex == TaskCategory.Main)
            {
                _isMainTaskRead = false;

                if (onMainTaskProgressUpdate != null)
                {
                    // Reads from TaskData.mainTask rather than newTask, relying on UpdateTask
                    // having just stored it there.
                    onMainTaskProgressUpdate(TaskData.mainTask.progress);
                }
            }
            else
            {
                if (delegateOnTaskUpdate != null)
                {
                    delegateOnTaskUpdate(oldTask, newTask);
                }
            }
        }
    }

    /// <summary>
    /// Asks the server to swap oldTask for a different task, with the networking dialog up until
    /// the reply arrives. The reply supplies the next task, which goes through ReplaceTask, and the
    /// player's gold total, which is assigned outright rather than added.
    /// </summary>
    public static void RefreshTask(TaskDetail oldTask)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestRefreshTask(oldTask, (obj) =>
        {
            DialogManager.HideNetworking();

            TaskData.UpdateTask(obj.NextTaskDetail);
            ReplaceTask(obj.NextTaskDetail, oldTask);
            UserProfile.gold = obj.CurrentGold;

            // Logged with the id of the replaced task, not the new one.
            DataAnalysis.LogRefreshTask(oldTask.TaskId);
        });
    }

    /// <summary>
    /// Applies a server push of main task progress by replacing the target list on the stored main
    /// task, so TaskData.mainTask must already be set.
    /// </summary>
    public static void UpdateMainTaskProgress(PublishMainTaskProgress info)
    {
        TaskData.mainTask.raw.TargetList = info.TargetList;
        if (onMainTaskProgressUpdate != null)
        {
            onMainTaskProgressUpdate(TaskData.mainTask.progress);
        }
    }

    /// <summary>
    /// Collects the reward for task; skip is forwarded to the server request, and the dialog's skip
    /// button passes true. On reply, the level-up dialog, currency and experience are applied
    /// first. The task is then marked collected and replaced by the next one, and onDone runs
    /// before the analytics and daily task hooks.
    /// </summary>
    public static void CompleteTask(TaskDetail task, Action onDone = null, bool skip = false)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestCollectTaskAward(task.TaskCategoryId, task.TaskId, (rsp) =>
        {
            DialogManager.HideNetworking();

            // Called before AddExp, so the level check and the dialog's starting values use the
            // level and exp held before this award.
            ShowLevelUp(rsp.LvUpResult);

            UserProfile.dollor += rsp.Dollar;
            UserProfile.gold += rsp.Gold;
            UserProfile.AddExp(rsp.Exp);

            // Marking AwardEnd makes TaskItemWrapper.isCompleted false for this detail, so it
            // stops counting in TaskData.hasCompleted.
            task.AwardEnd = true;
            ReplaceTask(rsp.NextTaskDetail, task);

            if (onDone != null)
            {
                // Runs after ReplaceTask, so a caller such as the main task dialog already finds
                // the next task stored in TaskData.
                onDone();
            }
            // The category decides which analytics source the gains are logged under and whether
            // the daily hooks run.
            if (task.TaskCategoryId != (int)TaskCategory.Main)
            {
                DataAnalysis.LogFinishDailyTask(task.TaskId, task.TaskInfo.TypeId);
                CarUpgradeDialogController.AddNeedUpgradeAfterGetMoneyTrigger();

                if (onDailyTaskComplete != null)
                {
                    onDailyTaskComplete();
                }

                DataAnalysis.Gain("Cash", rsp.Dollar, "DailyTask", string.Empty);
                DataAnalysis.Gain("Gold", rsp.Gold, "DailyTask", string.Empty);
            }
            else
            {
                DataAnalysis.LogFinishMainTask(task.TaskId);
                DataAnalysis.Gain("Cash", rsp.Dollar, "MainTask", string.Empty);
                DataAnalysis.Gain("Gold", rsp.Gold, "MainTask", string.Empty);
            }
        }, skip);
    }

    /// <summary>
    /// Opens the level-up dialog only when the server reports a level above the current one; a null
    /// result or an equal or lower level shows nothing. For example, CurrentLevel 6 while
    /// UserProfile.level is 5 opens it with currentLevel 5, the current exp, and the reported exp
    /// as targetExp.
    /// </summary>
    static void ShowLevelUp(LvUpResult result)
    {
        if (result == null)
        {
            return;
        }
        if (result.CurrentLevel <= UserProfile.level)
        {
            return;
        }

        var levelup = DialogManager.LoadDialog<LevelUpDialog>();
        LevelUpDialogSetting setting = new LevelUpDialogSetting();
        setting.currentLevel = UserProfile.level;
        setting.currentExp = UserProfile.exp;
        setting.targetExp = result.CurrentExp;
        setting.gold = result.AddedGold;

        levelup.Setup(setting);
        levelup.Show();
    }

    /// <summary>
    /// Instantiates a new TaskPanel from its prefab on every call; LoadOthers is the caller that
    /// caches the result.
    /// </summary>
    public static TaskPanelView LoadTaskPanel()
    {
        var prefab = UIPrefabManager.Load("Task/TaskPanel", false, false);
        var obj = GameObject.Instantiate(prefab) as GameObject;

        return obj.GetComponent<TaskPanelView>();
    }

    /// <summary>
    /// Cached panel reused by LoadOthers until Unload destroys it.
    /// </summary>
    private static TaskPanelView _othersPanel;

    /// <summary>
    /// The daily task panel over a screen other than the menu (the training's Task page); its close
    /// button acts as the back key.
    /// </summary>
    public static void LoadOthers()
    {
        // The close handler is wired once, at creation, so later calls reuse the same panel
        // without assigning it again.
        if (_othersPanel == null)
        {
            _othersPanel = LoadTaskPanel();
            _othersPanel.eventAfterClose = BackController.Excute;
        }
        // Copied into a local so the callback fills this panel instance rather than reading the
        // field when the reply arrives.
        TaskPanelView view = _othersPanel;
        // After each fetch the panel is cleared and refilled with one item per entry in TaskData,
        // then shown.
        TaskData.ReqDailyTask(() =>
        {
            view.Clear();
            for (int i = 0; i < TaskData.taskCount; i++)
            {
                view.AddTaskItem(TaskData.GetItem(i).raw);
            }
            view.Show();
        });
    }

    /// <summary>
    /// Destroys the cached panel and clears the field, so the next LoadOthers builds a new one.
    /// </summary>
    public static void Unload()
    {
        if (_othersPanel != null)
        {
            GameObject.Destroy(_othersPanel.gameObject);
            _othersPanel = null;
        }
    }

    /// <summary>
    /// Like LoadTaskPanel, returns a fresh instance on each call.
    /// </summary>
    public static MainTaskEntryView LoadMainTaskEntry()
    {
        var prefab = UIPrefabManager.Load("Task/MainTaskEntry", false, false);
        var obj = GameObject.Instantiate(prefab) as GameObject;

        return obj.GetComponent<MainTaskEntryView>();
    }

    /// <summary>
    /// Routes a task link made of slash-separated segments: the first names the destination and
    /// later ones are optional arguments. Tier arguments are 1-based and converted to the 0-based
    /// tier, e.g. "BuyCar/3" uses tier 2. They must be decimal integers for int.Parse; without one
    /// the current tier is used. A null or empty url, an unknown destination, or a failed check
    /// returns without changing anything.
    /// </summary>
    public static void JumpTo(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        var seg = url.Split('/');
        if (seg.Length == 0)
        {
            return;
        }
        // The scene is read once up front, and most branches choose between navigating inside the
        // menu and loading the menu or garage scene.
        var runScene = SceneController.current;
        switch (seg[0])
        {
            case "World":
                // World acts only from the menu scene; elsewhere the link is ignored.
                if (runScene != SceneController.Type.Menu)
                {
                    return;
                }
                MenuDirector.ToPage(MenuDirector.PageType.Main, false, null);
                MenuDirector.ResetStack(MenuDirector.PageType.Empty, MenuDirector.PageType.Main);
                break;
            case "Career":  
                {
                    int careerTier = UserProfile.currentTier;
                    if (seg.Length > 1)
                    {
                        // currentTier is set before loading, so the career load and any later
                        // reader of the profile use the linked tier.
                        careerTier = int.Parse(seg[1]) - 1;
                    }
                    UserProfile.currentTier = careerTier;

                    if (runScene == SceneController.Type.Menu)
                    {
                        CareerDirector.CheckCarAndLoad(UserProfile.currentTier);
                    }

                    // The menu stack is reset in both cases and before any scene load, so a menu
                    // entered from another scene starts with Empty, Main and Career.
                    MenuDirector.ResetStack(MenuDirector.PageType.Empty, MenuDirector.PageType.Main, MenuDirector.PageType.Career);

                    if (runScene != SceneController.Type.Menu)
                    {
                        SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Scene);
                        SceneController.ResetStack(SceneController.Type.Menu);
                    }
                }
                break;
            case "BuyCar":
                {
                    // A BuyCar link opened in the booth scene does nothing.
                    if (runScene == SceneController.Type.Booth)
                    {
                        return;
                    }
                    int tier = UserProfile.currentTier;
                    if (seg.Length > 1)
                    {
                        tier = int.Parse(seg[1]) - 1;
                    }
                    // The booth's display car is chosen before the scene loads.
                    BoothController.displayCarID = BoothController.GetRandomCarInTier(tier);
                    SceneController.ToScene(SceneController.Type.Booth, null, true, SceneLoadType.Scene);
                }
                break;
            case "Upgrade":
                {
                    int tier = UserProfile.currentTier;
                    // Upgrade reads its tier from the third segment because the second names the
                    // car part, e.g. "Upgrade/Engine/2" targets tier 1 and selects the engine.
                    if (seg.Length > 2)
                    {
                        tier = int.Parse(seg[2]) - 1;
                    }

                    if (!GarageProfile.CheckHasEqupedCarOrPopDialog(tier, null))
                    {
                        return;
                    }

                    var car = GarageProfile.GetEquipedCar(tier);

                    // Inside either garage scene the page switches in place. From any other scene
                    // the garage loads with the tier's equipped car and the upgrade page first.
                    switch (runScene)
                    {
                        case SceneController.Type.Garage:
                        case SceneController.Type.LeagueGarage:
                            GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
                            GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade);
                            break;
                        default:
                            GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade);
                            var setting1 = new GaragePageController.LoadSetting();
                            setting1.displayCar = car;
                            setting1.firstShowPage = GaragePageController.PageType.Upgrade;
                            SceneController.ToScene(SceneController.Type.Garage, setting1, true, SceneLoadType.Scene);
                            break;
                    }

                    // Part selection runs after navigation whichever branch ran; an unrecognised
                    // part name selects nothing.
                    if (seg.Length > 1)
                    {
                        switch (seg[1])
                        {
                            case "Body":
                                GarageController.SelectAssembly(CarAssembly.Body);
                                break;
                            case "Engine":
                                GarageController.SelectAssembly(CarAssembly.Engine);
                                break;
                            case "Turbo":
                                GarageController.SelectAssembly(CarAssembly.Turbo);
                                break;
                            case "Intake":
                                GarageController.SelectAssembly(CarAssembly.Intake);
                                break;
                            case "Nitro":
                                GarageController.SelectAssembly(CarAssembly.Nitro);
                                break;
                            case "Gearbox":
                                GarageController.SelectAssembly(CarAssembly.GearBox);
                                break;
                            case "Tire":
                                GarageController.SelectAssembly(CarAssembly.Tires);
                                break;
                        }
                    }
                }
                break;
            case "Rank":
                {
                    int tier = UserProfile.currentTier;
                    if (seg.Length > 1)
                    {
                        tier = int.Parse(seg[1]) - 1;
                    }

                    if (!GarageProfile.CheckHasEqupedCarOrPopDialog(tier, null))
                    {
                        return;
                    }

                    // Looks up the rank league for the tier; without one the link is dropped.
                    var league = LeagueData.Instance.SearchLeague(tier, RacingType.RankRace);

                    if (league == null)
                    {
                        return;
                    }
                    // The league click is simulated only in the menu; from other scenes the menu
                    // scene loads with only Main on its stack.
                    if (runScene == SceneController.Type.Menu)
                    {
                        MenuDirector.ToPage(MenuDirector.PageType.Main, true, null);
                        MenuControl.SimulateClickLeague(league);
                    }

                    MenuDirector.ResetStack(MenuDirector.PageType.Main);
                    if (runScene != SceneController.Type.Menu)
                    {
                        SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Scene);
                    }
                }
                break;
            case "Knockout":
                {
                    int tier = UserProfile.currentTier;
                    if (seg.Length > 1)
                    {
                        tier = int.Parse(seg[1]) - 1;
                    }

                    if (!GarageProfile.CheckHasEqupedCarOrPopDialog(tier, null))
                    {
                        return;
                    }

                    var league = LeagueData.Instance.SearchLeague(tier, RacingType.Elimination);
                    if (league == null)
                    {
                        return;
                    }
                    // Unlike Rank, Knockout has no scene check: it steps back and simulates the
                    // league click in whatever scene is running.
                    MenuDirector.Back();
                    MenuControl.SimulateClickLeague(league);

                }
                break;
            case "Random":
                // The random race choice is stored in CareerData before either branch, so it is
                // already set when the career loads directly or after the scene change.
                var config = new CareerLoadConfig();
                config.selectType = CareerRaceType.RandomRace;
                CareerData.SetLoadConfig(config);
                if (runScene == SceneController.Type.Menu)
                {
                    CareerDirector.CheckCarAndLoad(UserProfile.currentTier);
                }
                else
                {
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Career);
                    SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Scene);
                    SceneController.ResetStack(SceneController.Type.Menu);
                }
                break;
            case "Friend":
                // The first chat tab is chosen whatever the scene, but only the menu and garage
                // scenes then navigate.
                ChatControlPanelView.currentTabIndex = 0;
                if (SceneController.current == SceneController.Type.Menu)
                {
                    MenuDirector.ToPage(MenuDirector.PageType.Chat, true, null);
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Chat);
                }
                else if(SceneController.current == SceneController.Type.Garage)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.Chat);
                    GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Chat);
                }
                break;
            // ChallengeFriend, like Help below, is accepted but does nothing.
            case "ChallengeFriend":
                break;
            case "Club":
                if (runScene == SceneController.Type.Menu)
                {
                    MenuDirector.ToPage(MenuDirector.PageType.Club, true, null);
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Club);
                }
                else
                {
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Club);
                    SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Scene);
                    SceneController.ResetStack(SceneController.Type.Menu);
                }
                break;
            case "Shop":
                ShopController.Load(4);
                break;
            case "Customize":
                {
                    // Customize takes no tier argument; it checks the current tier and displays
                    // the profile's equipped car.
                    if (!GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier, null))
                    {
                        return;
                    }

                    if (runScene != SceneController.Type.Garage)
                    {
                        GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.DesignColorAndDecal);
                        var setting = new GaragePageController.LoadSetting();

                        setting.displayCar = UserProfile.equipedCar;
                        setting.firstShowPage = GaragePageController.PageType.DesignColorAndDecal;

                        SceneController.ToScene(SceneController.Type.Garage, setting, true, SceneLoadType.Scene);
                        // After leaving for the garage, the scene stack is rebuilt as
                        // FirstLoading, Menu, Garage.
                        SceneController.ResetStack(SceneController.Type.FirstLoading, SceneController.Type.Menu, SceneController.Type.Garage);
                    }
                    else
                    {
                        GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal);
                    }

                }
                break;
            case "Help":
                break;
            case "PVP":
                {

                    if (!GarageProfile.CheckHasEqupedCarOrPopDialog(UserProfile.currentTier, null))
                    {
                        return;
                    }

                    // Also stops when the player cannot pay the PVP search cost for the current
                    // tier.
                    if (UserProfile.CheckCashShortOrPopDialog(PVPController.GetSearchCost(UserProfile.currentTier)))
                    {
                        return;
                    }

                    MenuDirector.PageType[] pageTypes = null;
                    // While PVP is locked the stack holds only Main, and the menu opens Main
                    // instead of the PVP page.
                    if (!PVPController.isPVPUnlocked)
                    {
                        pageTypes = new MenuDirector.PageType[] { MenuDirector.PageType.Main };
                    }
                    else
                    {
                        pageTypes = new MenuDirector.PageType[] { MenuDirector.PageType.Main, MenuDirector.PageType.PVP };
                    }

                    if (runScene != SceneController.Type.Menu)
                    {
                        MenuDirector.ResetStack(pageTypes);
                        SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Scene);
                        SceneController.ResetStack(SceneController.Type.Menu);
                    }
                    else
                    {
                        if (PVPController.isPVPUnlocked)
                        {
                            MenuDirector.ToPage(MenuDirector.PageType.PVP, true, null);
                        }
                        else
                        {
                            MenuDirector.ToPage(MenuDirector.PageType.Main, true, null);
                        }
                        MenuDirector.ResetStack(pageTypes);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Fetches the main task and then shows its dialog. The callback is created once and kept in
    /// onMainTaskReq, so every call passes the same delegate.
    /// </summary>
    public static void GetMainTaskDetail()
    {
        if (onMainTaskReq == null)
        {
            onMainTaskReq = () =>
            {
                ShowMainTaskDetail();
            };

        }

        TaskData.ReqMainTask(onMainTaskReq);
    }

    static Action onMainTaskReq;
    /// <summary>
    /// Fills and opens the main task dialog from TaskData.mainTask, or only fires
    /// onMainTaskDialogOpen when there is none. Progress comes from the first target alone, so the
    /// task must have at least one target. A completed task gets the newUI4 title instead of the
    /// task title. Get and Skip both collect the award and, if a next main task is stored, reopen
    /// this dialog on it.
    /// </summary>
    public static void ShowMainTaskDetail()
    {
        if (TaskData.hasMainTask == false)
        {
            if (onMainTaskDialogOpen != null)
            {
                onMainTaskDialogOpen();
            }
            return;
        }

        var dialog = DialogManager.LoadDialog<MainTaskDialog>();
        MainTaskDialogSetting setting = new MainTaskDialogSetting();
        var newInfo = TaskData.mainTask.raw;

        setting.hasComplete = newInfo.Completed;
        setting.canSkip = newInfo.TaskInfo.Skip;
        setting.cash = newInfo.TaskInfo.Dollar;
        setting.gold = newInfo.TaskInfo.Gold;
        setting.glory = newInfo.TaskInfo.Honor;
        if (setting.hasComplete)
        {
            setting.title = StringConfig.GetString("newUI4");
        }
        else
        {
            setting.title = StringConfig.GetString("TaskNew") + " " + newInfo.TaskInfo.Title;
        }
        setting.description = newInfo.TaskInfo.HelpTxt;
        // Actual and Target are cast to int, dropping any fraction.
        setting.stepNow = (int)newInfo.TargetList[0].Actual;
        setting.stepTotal = (int)newInfo.TargetList[0].Target;
        setting.target = newInfo.TaskInfo.Txt;

        if (onMainTaskDialogOpen != null)
        {
            onMainTaskDialogOpen();
        }

        setting.onGo = () =>
        {
            JumpTo(newInfo.TaskInfo.Url);
        };

        setting.onGet = () =>
        {
            CompleteTask(newInfo, () =>
                {
                    AudioController.Play("TaskAward");
                    if (TaskData.hasMainTask == false)
                    {
                        return;
                    }
                    // The captured newInfo is pointed at the new main task before the dialog is
                    // rebuilt.
                    newInfo = TaskData.mainTask.raw;
                    ShowMainTaskDetail();
                }, false);
        };

        setting.onSkip = () =>
        {
            // Same as Get, but with skip set and without the award sound.
            CompleteTask(newInfo, () =>
                {
                    if (TaskData.hasMainTask == false)
                    {
                        return;
                    }
                    newInfo = TaskData.mainTask.raw;
                    ShowMainTaskDetail();
                }, true);
        };


        dialog.Setup(setting);
        dialog.Show();

        // Set only after the dialog is shown; ReplaceTask clears it when a new main task arrives.
        _isMainTaskRead = true;
    }
}
