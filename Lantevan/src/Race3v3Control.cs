/*
 * Coordinates the 3v3 race screens by showing and hiding the panels of one lazily loaded Race3v3UI
 * as Race3v3Director changes page, and by locking or unlocking top-bar buttons for each page. Load
 * creates the component and calls Setup, which subscribes to MenuDirector only in the Menu scene;
 * OnDestroy undoes that subscription under the same condition. Tutorial trigger events set a group
 * of flags, and those flags decide which tutorial hints appear when pages change or when opponent,
 * sort and tool events arrive. Round data, timers and rank come from the static Race3v3Data.
 */
using UnityEngine;
using Protocol = Lantevan.Jallabex.Protocol;

public class Race3v3Control : MonoBehaviour {
    /// <summary>
    /// Backing field for race3v3UI; stays null until the property is first read.
    /// </summary>
    Race3v3UI _race3v3UI;

    private SceneController.Type _scene;

    /// <summary>
    /// Every UI access in this class goes through this property, so the UI is loaded on first use
    /// and reused afterwards.
    /// </summary>
    public Race3v3UI race3v3UI
    {
        get
        {
            if (_race3v3UI == null)
            {
                // The loaded UI is parented under this object and placed at z = -5 in local space.
                _race3v3UI = Race3v3UI.Load();
                _race3v3UI.transform.parent = transform;
                _race3v3UI.transform.localPosition = new Vector3(0, 0, -5);
            }
            return _race3v3UI;
        }
    }

    /// <summary>
    /// Set by OnTriggerActive and cleared by OnTriggerComplete; several flags can be true at once.
    /// </summary>
    private bool _inFirstTutorial = false;
    private bool _inRankTutorial = false;
    private bool _inUpgradeTutorial = false;
    private bool _inOrderCarTutorial = false;
    private bool _inBuyToolTutorial = false;

    /// <summary>
    /// These subscriptions last for the component's lifetime; OnDestroy removes each one.
    /// </summary>
    void Awake()
    {
        Race3v3Event.onSelectOppDone += OnSelectOpp;
        Race3v3Event.onSortCar += OnSortCar;

        TutorialData.onTriggerActive += OnTriggerActive;
        TutorialData.onTriggerCompleted += OnTriggerComplete;
        Race3v3Event.onHideToolDialog += OnHideBuyToolDialog;
    }
    void OnDestroy()
    {
        // Only the Menu scene subscribed in Setup, so only that scene unsubscribes here.
        switch (_scene)
        {
            case SceneController.Type.Menu:
                MenuDirector.onPageChanged -= OnMenuPageChanged;
                break;
        }
        Race3v3Event.onSelectOppDone -= OnSelectOpp;
        Race3v3Event.onSortCar -= OnSortCar;
        Race3v3Event.onHideToolDialog -= OnHideBuyToolDialog;
        TutorialData.onTriggerActive -= OnTriggerActive;
        TutorialData.onTriggerCompleted -= OnTriggerComplete;

        // An upgrade tutorial still active when the component is destroyed is marked complete, so
        // it does not stay open.
        if (_inUpgradeTutorial)
        {
            TutorialData.CompleteTrigger(TutorialTriggerStep.Race3v3UpgradeCar);
        }
    }

    /// <summary>
    /// Page-change handling is active only while the component is enabled.
    /// </summary>
    void OnEnable()
    {
        Race3v3Director.onPageChanged += OnRace3v3PageChanged;
    }

    void OnDisable()
    {
        Race3v3Director.onPageChanged -= OnRace3v3PageChanged;
    }
    /// <summary>
    /// Must be called before pages change; Load calls it right after adding the component. It
    /// records the scene that OnDestroy later checks.
    /// </summary>
    public void Setup(SceneController.Type scene)
    {
        _scene = scene;
        switch (scene)
        {
            case SceneController.Type.Menu:
                MenuDirector.onPageChanged += OnMenuPageChanged;
                break;
        }
    }

    /// <summary>
    /// With false, starts the title countdown to racingInfo.targetTime. When the countdown ends, it
    /// stores the current status, asks the server for fresh racing info, then calls itself with
    /// true. A refresh that returns the same status leaves the countdown stopped.
    /// </summary>
    void SetupTitleTimeCount(bool isReqFromServer)
    {
        if (!isReqFromServer)
        {
            race3v3UI.commonTimeView.StartTimeCount
            (Race3v3Data.racingInfo.targetTime - System.DateTime.Now,
            delegate
            {
                _statusBeforeReq = Race3v3Data.racingInfo.raceStatus;
                Race3v3Data.racingInfo.ReqFromServer(true,
                delegate
                {
                    SetupTitleTimeCount(true);
                });
            });
        }
        else if(Race3v3Data.racingInfo.raceStatus != _statusBeforeReq)
        {
            // The status changed, so a new target time applies and the countdown starts again with
            // the same refresh chain.
            race3v3UI.commonTimeView.StartTimeCount
            (Race3v3Data.racingInfo.targetTime - System.DateTime.Now,
            delegate
            {
                _statusBeforeReq = Race3v3Data.racingInfo.raceStatus;
                Race3v3Data.racingInfo.ReqFromServer(true, delegate
                {
                    SetupTitleTimeCount(true);
                });
            });
        }
    }

    /// <summary>
    /// The status recorded just before each server refresh, which SetupTitleTimeCount compares
    /// against the new status. It starts as Exit.
    /// </summary>
    Protocol.Race.RacingStatus _statusBeforeReq = Protocol.Race.RacingStatus.Exit;

    /// <summary>
    /// Runs in stages: my-car panel and title bar, opponent-car panel, top-bar locks, hiding the
    /// panels of the page being left, then showing the panels of the new page. The hide stage comes
    /// before the show stage so that Replay and Result, which share resultPanel, end up shown.
    /// </summary>
    void OnRace3v3PageChanged(Race3v3Director.PageType from, Race3v3Director.PageType to)
    {
        // Rank and Empty hide my car and the title. Every other page shows them and restarts the
        // title countdown.
        switch (to)
        {
            case Race3v3Director.PageType.Rank:
            case Race3v3Director.PageType.Empty:
                race3v3UI.myCarDetailPanel.Hide(true);
                race3v3UI.showTitleBar = false;
                break;
            default:
                race3v3UI.myCarDetailPanel.Show(true);
                race3v3UI.showTitleBar = true;
                SetupTitleTimeCount(false);
                break;
        }

        // The opponent car panel appears only on pages not listed here, such as MyToolsInfo,
        // Result and Replay.
        switch (to)
        {
            case Race3v3Director.PageType.Empty:
            case Race3v3Director.PageType.Rank:
            case Race3v3Director.PageType.FirstAward:
            case Race3v3Director.PageType.Race:
                race3v3UI.oppCarDetailPanel.Hide(false);
                break;
            default:
                race3v3UI.oppCarDetailPanel.Show(false);
                break;
        }

        // Result locks the whole top bar and back handling. Replay allows only the back
        // controller. All other pages unlock everything.
        if (to == Race3v3Director.PageType.Result)
        {
            SetTopBar(false, false, false);
        }
        else if (to == Race3v3Director.PageType.Replay)
        {
            SetTopBar(false, false, true);
        }
        else
        {
            SetTopBar(true, true, true);
        }

        // Hides whatever the page being left showed. Replay hides resultPanel because it displays
        // that panel.
        switch (from)
        {
            case Race3v3Director.PageType.FirstAward:
                race3v3UI.firstAwardPanel.Hide();
                race3v3UI.challengerInfoPanel.Hide();
                break;
            case Race3v3Director.PageType.Race:
                race3v3UI.racePanel.Hide();
                race3v3UI.playerInfoPanel.Hide();
                break;
            case Race3v3Director.PageType.MyToolsInfo:
                race3v3UI.myToolsInfoPanel.Hide();
                break;
            case Race3v3Director.PageType.Result:
                race3v3UI.resultPanel.Hide();
                break;
            case Race3v3Director.PageType.Rank:
                race3v3UI.rankControlPanel.Hide();
                break;
            case Race3v3Director.PageType.Replay:
                {
                    race3v3UI.resultPanel.Hide();
                    break;
                }
        }

        switch (to)
        {
            case Race3v3Director.PageType.Empty:
                // Empty means the 3v3 stack is exhausted, so control returns to the previous menu
                // page.
                MenuDirector.Back();
                break;
            case Race3v3Director.PageType.FirstAward:
                race3v3UI.firstAwardPanel.Show();
                race3v3UI.challengerInfoPanel.Show();
                if (_inUpgradeTutorial)
                {
                    TutriggerRace3v3View.instance.ShowUpgradeCar(delegate
                    {});
                }
                else if(_inOrderCarTutorial)
                {
                    TutriggerRace3v3View.instance.ShowOrderCar();
                }
                break;
            case Race3v3Director.PageType.Race:
                if (from == Race3v3Director.PageType.FirstAward)
                {
                    race3v3UI.racePanel.Show(false);
                }
                else
                {
                    race3v3UI.racePanel.Show(false);
                }
                race3v3UI.playerInfoPanel.Show();
                if (_inFirstTutorial)
                {
                    TutriggerRace3v3View.instance.ShowSelectOpp();
                }
                break;
            case Race3v3Director.PageType.MyToolsInfo:
                race3v3UI.myToolsInfoPanel.Show();
                break;
            case Race3v3Director.PageType.Result:
                race3v3UI.resultPanel.Show();
                // The end panel also appears here, but only once all three rounds are done.
                TryToShowEndPage();
                break;
            case Race3v3Director.PageType.Rank:
                // Entering Rank during the rank tutorial removes the highlight and hint, shows one
                // more chat, and completes the Race3v3Rank step when that chat closes.
                if (_inRankTutorial)
                {
                    race3v3UI.firstAwardPanel.HideHighLightRank();
                    TutriggerRace3v3View.instance.HideDialog();
                    
                    TutorialChatView.Load().Show("3v3Guide4", delegate{
                        TutorialChatView.Load().Hide();
                        _inRankTutorial = false;
                        TutorialData.CompleteTrigger(TutorialTriggerStep.Race3v3Rank);
                    });
                }
                race3v3UI.rankControlPanel.Show();
                break;
            case Race3v3Director.PageType.Replay:
                race3v3UI.resultPanel.Show();
                break;
        }
    }

    /// <summary>
    /// Handles entering and leaving the Race3v3 menu page. Leaving quick-hides the UI and all its
    /// panels; entering restores the director's current page and registers the director's Back
    /// handler.
    /// </summary>
    void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        switch (from)
        {
            case MenuDirector.PageType.Race3v3:
                race3v3UI.Hide();

                race3v3UI.myCarDetailPanel.QuickHide(true);
                race3v3UI.oppCarDetailPanel.QuickHide(false);
                race3v3UI.firstAwardPanel.QuickHide();
                race3v3UI.challengerInfoPanel.QuickHide();
                race3v3UI.playerInfoPanel.QuickHide();
                race3v3UI.racePanel.QuickHide();                
                race3v3UI.myToolsInfoPanel.QuickHide();
                race3v3UI.resultPanel.QuickHide();
                race3v3UI.rankControlPanel.QuickHide();
                race3v3UI.endPanel.QuickHide();
                // Pairs with the PushBackEvent call made on entry, which uses the same value 10.
                BackController.Pop(10);
                break;
        }

        switch (to)
        {
            case MenuDirector.PageType.Main:
                SetTopBar(true, true, true);
                break;
            // ToCurrentPage fires the page-change event, so the panels for the remembered page are
            // shown again.
            case MenuDirector.PageType.Race3v3:
                race3v3UI.Show();
                Race3v3Director.ToCurrentPage();
                BackController.PushBackEvent(Race3v3Director.Back, 10);
                break;
        }
    }

    /// <summary>
    /// Creates a new GameObject that holds only this component. Setup runs immediately, so
    /// scene-specific subscriptions exist before Load returns.
    /// </summary>
    public static Race3v3Control Load(SceneController.Type type)
    {
        GameObject go = new GameObject("Race3v3Control");
        go.transform.localPosition = Vector3.zero;
        Race3v3Control race3v3Control = go.AddComponent<Race3v3Control>();
        race3v3Control.Setup(type);
        return race3v3Control;
    }
	
    /// <summary>
    /// enable controls the shop, bag, chat, oil and player-info items. backBtnEnable controls only
    /// the back button, and backControllerEnable controls global back handling.
    /// </summary>
    void SetTopBar(bool enable, bool backBtnEnable, bool backControllerEnable)
    {
        BackController.isEnable = backControllerEnable;
        TopBarController.topBarNew.topBar.settingBackItem.isBackBtnEnabled = backBtnEnable;
        TopBarController.topBarNew.topBar.shopItem.isShopBtnEnabled = enable;
        TopBarController.topBarNew.topBar.bagItem.canDoClickEvent = enable;
        TopBarController.topBarNew.topBar.chatItem.canDoClickEvent = enable;
        TopBarController.topBarNew.topBar.oilItem.canDoClickEvent = enable;
        TopBarController.topBarNew.topBar.playerInfoItem.canDoClickEvent = enable;
    }

    /// <summary>
    /// Shows the final summary panel after the third round.
    /// </summary>
    void TryToShowEndPage()
    {
        // With currentRoundIndex 0, 1 or 2 nothing is shown. Any value of 3 or more shows the
        // panel.
        if (Race3v3Data.currentRoundIndex < 3)
        {
            return;
        }

        Race3v3EndPanelView endPage = race3v3UI.endPanel;
        // OK calls Race3v3Util.Join. The panel hides and the top bar is set to the Replay state
        // only after Join's callback runs.
        endPage.SetOkEvent(delegate
        {
            
            Race3v3Util.Join(delegate
            {
                endPage.Hide();
                SetTopBar(false, false, true);
            });
        });
        endPage.isWin = Race3v3Data.isRoundFinalWin;
        endPage.winScore = Race3v3Data.winScore;
        // Shown total is the stored score plus this session's winScore; for example, score 100
        // plus winScore 20 shows 120.
        endPage.totalScore = Race3v3Data.baseInfo.myInfo.playerInfo.score + Race3v3Data.winScore;
        endPage.rank = Race3v3Data.baseInfo.myInfo.playerInfo.rank;
        endPage.Show();
    }

    /// <summary>
    /// The main and rank steps start hint sequences right away. The upgrade and order-car steps
    /// only set flags that the FirstAward page acts on later. The buy-tool step shows its hint
    /// immediately.
    /// </summary>
    void OnTriggerActive(TutorialTriggerStep step)
    {
        if (step == TutorialTriggerStep.Race3v3)
        {
            _inFirstTutorial = true;
            TutriggerRace3v3View.instance.ShowFirstChat(delegate{
                race3v3UI.firstAwardPanel.HighLightRaceBt();
                TutriggerRace3v3View.instance.ShowJoinRace();
            });
        }
        else if (step == TutorialTriggerStep.Race3v3Rank)
        {
            _inRankTutorial = true;
            TutriggerRace3v3View.instance.ShowRankChat(delegate{
                race3v3UI.firstAwardPanel.HighLightRank();
                TutriggerRace3v3View.instance.ShowEnterRank();
            });    
        }
        else if (step == TutorialTriggerStep.Race3v3UpgradeCar)
        {
            _inUpgradeTutorial = true;
        }
        else if (step == TutorialTriggerStep.Race3v3OrderCar)
        {
            _inOrderCarTutorial = true;
        }
        else if (step == TutorialTriggerStep.Race3v3BuyTool)
        {
            TutriggerRace3v3View.instance.ShowBuyTool();
            _inBuyToolTutorial = true;
        }
    }

    /// <summary>
    /// Clears the flag for the completed step. The tutorial view is destroyed after any completed
    /// step, including steps this class does not track.
    /// </summary>
    void OnTriggerComplete(TutorialTriggerStep step)
    {
        if (step == TutorialTriggerStep.Race3v3)
        {
            _inFirstTutorial = false;
        }
        else if (step == TutorialTriggerStep.Race3v3Rank)
        {
            _inRankTutorial = false;
        }
        else if (step == TutorialTriggerStep.Race3v3UpgradeCar)
        {
            _inUpgradeTutorial = false;
        }
        else if (step == TutorialTriggerStep.Race3v3OrderCar)
        {
            _inOrderCarTutorial = false;
        }
        else if (step == TutorialTriggerStep.Race3v3BuyTool)
        {
            _inBuyToolTutorial = false;
        }
        TutriggerRace3v3View.instance.DestroySelf();
    }

    /// <summary>
    /// During the first tutorial, choosing an opponent moves the hint on to the race button.
    /// </summary>
    void OnSelectOpp()
    {
        if (_inFirstTutorial)
        {
            TutriggerRace3v3View.instance.ShowRace();
            race3v3UI.racePanel.HighLightRaceBt();
        }
    }

    /// <summary>
    /// Sorting cars is the action that finishes the order-car tutorial.
    /// </summary>
    void OnSortCar()
    {
        if (_inOrderCarTutorial)
        {
            TutorialData.CompleteTrigger(TutorialTriggerStep.Race3v3OrderCar);
        }
    }

    /// <summary>
    /// Closing the tool dialog during the buy-tool tutorial completes that step and removes the
    /// tutorial view.
    /// </summary>
    void OnHideBuyToolDialog()
    {
        if (_inBuyToolTutorial)
        {
            TutorialData.CompleteTrigger(TutorialTriggerStep.Race3v3BuyTool);
            TutriggerRace3v3View.instance.DestroySelf();
        }
    }
}
