/*
 * Connects the elimination match controller and the menu navigation to an EliminationUI view that
 * is loaded only when first needed. Load creates a host GameObject and, only in the Menu scene,
 * listens for menu page changes. Entering the Elimination page builds and shows the view, then
 * resets the match controller and moves it to its Main page. Elimination page changes add or
 * remove a back-button handler at priority 10 and destroy the view when the match goes Empty.
 * Detail updates, received only while this component is enabled, refresh the bracket tree and the
 * exit and replay controls.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;
using System;
using UnityEngine;

public class EliminationRaceControl : MonoBehaviour
{

    private EliminationUI _view;


    private SceneController.Type _scene;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so this handler lasts as long as the
        // object does.
        EliminationMatchController.delegateOnPageChange += new Action<EliminationMatchController.Page, EliminationMatchController.Page>(OnEliminationPageChanged);
    }

    private void OnDestroy()
    {

        // The menu handler is removed only in the Menu scene, which matches where Setup(scene)
        // added it.
        if (_scene != SceneController.Type.Menu)
        {

        }
        else
        {
            MenuDirector.onPageChanged -= new Action<MenuDirector.PageType,MenuDirector.PageType,object>(OnMenuPageChanged);
        }
        EliminationMatchController.delegateOnPageChange -= new Action<EliminationMatchController.Page, EliminationMatchController.Page>(OnEliminationPageChanged);
    }

    /// <summary>
    /// Detail updates are received only while the component is enabled, and OnDisable removes the
    /// handler.
    /// </summary>
    private void OnEnable()
    {
        EliminationMatchController.delegateOnDetailUpdate += new Action<EliminationRacingDetail>(UpdateRaceDetail);
    }

    private void OnDisable()
    {
        EliminationMatchController.delegateOnDetailUpdate -= new Action<EliminationRacingDetail>(UpdateRaceDetail);
    }

    private void UpdateRaceDetail(EliminationRacingDetail detail)
    {
        // view is null until Setup has loaded it; Setup applies detailInfo once it loads.
        if (view == null)
        {
            return;
        }
        view.treePanelView.SetupTree(EliminationMatchController.detailInfo);
        // Exit and replay are set up only when the match allows exiting. Replay is enabled only
        // when both players' replay ids are non-empty, so one empty id disables it.
        if (EliminationMatchController.canExit)
        {
            view.isReplayPanelVisible = true;
            view.SetExitEvent(new Action(EliminationMatchController.Exit));
            view.SetReplayEvent(delegate
            {
                // The matcher is read when the replay button is clicked, not when the button is
                // set up.
                EliminationRacingMatcher matcher = EliminationMatchController.myMatcher;
                EliminationMatchController.ToReplay(matcher.User1Pos, matcher.User2Pos, matcher.User1ReplayId, matcher.User2ReplayId);
            }
            );
            EliminationRacingMatcher eliminationRacingMatcher = EliminationMatchController.myMatcher;
            view.replayPanelView.isReplayEnable = (!string.IsNullOrEmpty(eliminationRacingMatcher.User1ReplayId) && !string.IsNullOrEmpty(eliminationRacingMatcher.User2ReplayId));
        }
    }

    private void OnEliminationPageChanged(EliminationMatchController.Page from, EliminationMatchController.Page to)
    {
        EliminationMatchController.Page page = from;
        // Leaving Main pops the priority-10 back handler that entering Main pushed, so each push
        // has a matching pop.
        if (page != EliminationMatchController.Page.Main)
        {

        }
        else
        {
            BackController.Pop(10);
        }
        page = to;
        switch (page)
        {
            case EliminationMatchController.Page.Empty:
                // After Destroy, Unity's null comparison treats _view as null, so LoadView builds
                // a fresh view the next time.
                if ((_view != null))
                {
                    Destroy((_view).gameObject);
                }
                MenuDirector.Back();
                break;
            case EliminationMatchController.Page.Main:
                BackController.PushBackEvent(new Action(EliminationMatchController.ShowExitDialog), 10);
                break;
        }
    }

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        MenuDirector.PageType page = from;
        switch (page)
        {
            // Leaving the Elimination page, or the Empty page, hides the view and turns the shop
            // button back on.
            case MenuDirector.PageType.Empty:
            case MenuDirector.PageType.Elimination:
                if (view != null)
                {
                    view.Hide();
                }
                TopBarController.topBarNew.topBar.shopItem.isShopBtnEnabled = true;
                break;
        }
        page = to;
        if (page != MenuDirector.PageType.Elimination)
        {

        }
        else
        {
            // Setup loads the view, so it must run before view.Show.
            Setup();
            view.Show();
            TopBarController.topBarNew.topBar.shopItem.isShopBtnEnabled = false;
        }
    }

    private void Setup()
    {
        RacingInfoWarper racingInfo = EliminationMatchController.raceInfo;
        // Nitro is allowed only when the equipped car's nitro level is not 0 and the race is not
        // flagged noNitrous.
        bool canUseNitro = !(racingInfo.equipedCar.nitroLevel == 0 || racingInfo.noNitrous);
        LoadView();
        view.Setup(racingInfo.tier, canUseNitro);
        view.SetLimit(racingInfo.noNitrous, racingInfo.isHalfMile, racingInfo.noPrompt);
        view.raceName = racingInfo.title;
        // Applies the current details directly, because the view may have only just been created
        // and so missed earlier updates.
        UpdateRaceDetail(EliminationMatchController.detailInfo);
        view.treePanelView.SetAward(racingInfo.mainAwardType, racingInfo.GetMainAwardValue(1), racingInfo.GetMainAwardValue(2));
        EliminationMatchController.ResetPage();
        EliminationMatchController.ToPage(EliminationMatchController.Page.Main);
    }

    private EliminationUI view
    {
        get
        {
            return this._view;
        }
    }

    /// <summary>
    /// Creates the view only when there is none and puts it under this object. Later calls return
    /// the same view.
    /// </summary>
    private EliminationUI LoadView()
    {
        if (this._view == null)
        {
            this._view = EliminationUI.Load();
            this._view.transform.parent = base.transform;
        }
        return this._view;
    }



    /// <summary>
    /// Factory method. AddComponent runs Awake at once, so the elimination page handler is already
    /// in place before Setup(type) decides whether to listen for menu pages.
    /// </summary>
    public static EliminationRaceControl Load(SceneController.Type type)
    {
        GameObject gameObject = new GameObject("EliminationRaceControl");
        gameObject.transform.localPosition = Vector3.zero;
        EliminationRaceControl control = gameObject.AddComponent<EliminationRaceControl>();
        control.Setup(type);
        return control;
    }

    private void Setup(SceneController.Type scene)
    {
        _scene = scene;
        if (scene != SceneController.Type.Menu)
        {

        }
        else
        {
            MenuDirector.onPageChanged += new Action<MenuDirector.PageType,MenuDirector.PageType,object>(OnMenuPageChanged);
        }
    }

}
