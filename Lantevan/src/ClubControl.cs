/*
 * Runs the club screen as a whole. Awake subscribes to the menu, club-page, tutorial and
 * favor-help events. When the menu enters the Club page, Setup loads the ClubPanelView once and
 * keeps it. OnLoadComplete then subscribes to club data events, registers a back handler and sends
 * ClubDirector to the Main page. Club page changes first hide the page being left and then show
 * the new one, and the create view is loaded only on its first visit. Leaving the Club menu page
 * removes the back handler and hides both views.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClubControl : MonoBehaviour
{
    private ClubPanelView _view;
    private ClubCreateView _createView;
    /// <summary>
    /// Keeps the ClubEvent and join handlers from being added more than once. OnLoadComplete runs
    /// on every visit to the Club page, so without this flag each visit would add another copy of
    /// every handler and each event would fire that many times.
    /// </summary>
    private bool _hasSetDelegate = false;

    public ClubPanelView view { get { return _view; } }
    public ClubCreateView createView { get { return _createView; } }
    /// <summary>
    /// This dereferences view, so it only works after Setup has loaded the panel.
    /// </summary>
    public ClubBaseInfoPanelView baseInfoView { get { return view.clubBaseInfoPanel; } }

    void Awake()
    {
        // Only navigation-level events are subscribed here. The club data handlers use view, so
        // they are added in OnLoadComplete once the panel exists.
        MenuDirector.onPageChanged += OnMenuPageChanged;
        ClubDirector.onPageChanged += OnClubPageChanged;
        TutorialData.onTriggerActive += OnTriggerActive;
        ClubFavorController.delegateOnShow += OnShowHelp;
    }

    void OnDestroy()
    {
        // Removing a handler that was never added leaves the delegate unchanged, so these lines
        // are fine even if the panel never finished loading.
        ClubEvent.onMemberAdd -= OnMemberAdd;
        ClubEvent.onMemberRemoved -= OnMemberRemove;
        ClubEvent.onClubUpdate -= OnClubUpdate;
        ClubEvent.onClubCreateSuccess -= OnClubCreateSuccess;
        ClubController.delegateOnJoinClubSuccessed -= OnJoinSuccess;
        MenuDirector.onPageChanged -= OnMenuPageChanged;
        ClubDirector.onPageChanged -= OnClubPageChanged;
        TutorialData.onTriggerActive -= OnTriggerActive;
        ClubFavorController.delegateOnShow -= OnShowHelp;
    }

    private void OnTriggerActive(TutorialTriggerStep step)
    {
        if (step != TutorialTriggerStep.ClubHelp)
            return;
         StartCoroutine(StartTriggerCoroutine());
    }

    IEnumerator StartTriggerCoroutine()
    {
        // Waits 0.5 seconds and then checks the page again, so the flashing marker and the favor
        // hint only appear if the player is still on the Club menu page.
        yield return new WaitForSeconds(0.5f);
        if (MenuDirector.currentPage == MenuDirector.PageType.Club)
        {
            // Tab index 2 is the tab that ClubPanelView.SelectTab pairs with the favors panel.
            view.GetTabByIndex(2).AddComponent<TutorialBehaviour>().isFlash = true;
            TuTriggerClubHelpView.Load().ShowClickFavor();
        }
    }

    private void OnShowHelp()
    {
        // Removes the flashing marker that StartTriggerCoroutine attached. GetComponent returns
        // null when the tutorial never fired, so nothing happens in that case.
        TutorialBehaviour tutorial = view.GetTabByIndex(2).GetComponent<TutorialBehaviour>();
        if (tutorial != null)
        {
            tutorial.DestroySelf();
        }
    }

    private void OnClubUpdate()
    {
        // Assigning hasClub runs the view's setter, which enables or disables the tabs and
        // reselects ClubData.tabIndexWhenShow.
        view.hasClub = ClubData.myClub.hasClub;
        ClubController.RefreshClubGiftCnt();
    }

    private void OnClubCreateSuccess()
    {
        // Sets the remembered tab to 0 so the panel reopens on the main tab once the new club
        // exists.
        ClubData.tabIndexWhenShow = 0;
    }

    private void OnClubPageChanged(ClubDirector.Page from, ClubDirector.Page to)
    {
        // The page being left is torn down before the new page is built, so a page that is both
        // left and re-entered ends up shown.
        switch (from)
        {
            case ClubDirector.Page.Empty:
                view.HideEditorPanel();
                break;
            case ClubDirector.Page.Main:
                view.HideMain();
                break;
            case ClubDirector.Page.Edit:
                view.HideEditorPanel();
                break;
            case ClubDirector.Page.Create:
                if (_createView != null)
                {
                    _createView.Hide();
                }
                break;
            default:
                break;
        }

        switch (to)
        {
            case ClubDirector.Page.Main:
                view.ShowMain();
                break;
            case ClubDirector.Page.Edit:
                view.ShowEditorPanel();
                break;
            case ClubDirector.Page.Empty:
                    // Reaching Empty leaves the club menu page. That fires OnMenuPageChanged with
                    // from = Club, which pops the back handler and hides the views.
                    MenuDirector.Back();
                break;
            case ClubDirector.Page.Create:
                // The create view is loaded asynchronously on its first visit, with the networking
                // dialog up until it arrives. Later visits reuse the cached instance.
                if (_createView == null)
                {
                    DialogManager.ShowNetworking();
                    // MarkDateTime here and PrintDuration in the callback bracket the asynchronous
                    // load.
                    AppController.MarkDateTime();
                    ClubCreateView.LoadAsync((ClubCreateView clubView) =>
                    {
                        DialogManager.HideNetworking();
                        AppController.PrintDuration();
                        _createView = clubView;
                        _createView.Show();
                    });
                }
                else
                {
                    _createView.Show();
                }
                break;
            default:
                break;
        }
    }

    void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        switch (from)
        {
            case MenuDirector.PageType.Empty:
                if (view != null)
                {
                    view.Hide();
                }
                if (_createView != null)
                {

                    _createView.Hide();
                }
                break;
            case MenuDirector.PageType.Club:
                // The value 10 matches the one passed to BackController.PushBackEvent in
                // OnLoadComplete. If you change one, change the other.
                BackController.Pop(10);
                if (_createView != null)
                {

                    _createView.Hide();
                }
                if (view != null)
                {
                    view.Hide();
                }
                break;
            default:
                break;
        }

        switch (to)
        {
            case MenuDirector.PageType.Club:
                // Every entry to the Club menu page runs Setup again, which reruns OnLoadComplete
                // even when the view is already loaded.
                Setup(); 
                break;
        }
    }

    public void Setup()
    {
        // The first call shows the networking dialog and waits for the asynchronous load. Later
        // calls go straight to OnLoadComplete with the cached view.
        if (_view == null)
        {
            DialogManager.ShowNetworking();
            ClubPanelView.LoadAsync((ClubPanelView obj) =>
            {
                DialogManager.HideNetworking();
                _view = obj;
                OnLoadComplete();
            });
        }
        else
        {
            OnLoadComplete();
        }
    }

    void OnLoadComplete()
    {
        if (!_hasSetDelegate)
        {
            ClubEvent.onMemberAdd += OnMemberAdd;
            ClubEvent.onMemberRemoved += OnMemberRemove;
            ClubEvent.onClubUpdate += OnClubUpdate;
            ClubEvent.onClubCreateSuccess += OnClubCreateSuccess;
            ClubController.delegateOnJoinClubSuccessed += OnJoinSuccess;

            _hasSetDelegate = true;
        }

        // The order matters. Handlers are notified first, then the back handler is registered,
        // then the view is shown. OnClubUpdate then syncs the tabs to club membership.
        // ClubDirector.ToPage(Main) fires OnClubPageChanged, which slides in the main assembly.
        ClubEvent.NotifyClubPanelShow();

        BackController.PushBackEvent(ClubDirector.Back, 10);
        view.Show();
        OnClubUpdate();
        ClubDirector.Reset();
        ClubDirector.ToPage(ClubDirector.Page.Main, true);
        AudioController.Play("pageChange");
    }

    void OnJoinSuccess(Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo info)
    {
        // Tab 0 is stored before hasClub is set because the setter selects
        // ClubData.tabIndexWhenShow. Joining therefore opens the main tab with all three tabs
        // enabled.
        ClubData.tabIndexWhenShow = 0;
        view.hasClub = true;
    }

    void OnMemberAdd(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo member)
    {
        UpdateMemberCount(); 
    }

    void OnMemberRemove(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo member)
    {
        UpdateMemberCount();
    }

    void UpdateMemberCount()
    {
        // Without a club the base info panel shows nothing, so the member count is left as it is.
        if (!ClubData.myClub.hasClub)
            return;
        baseInfoView.setClubMember(myClubData.memberCount, myClubData.memberCapacity);
    }

    MyClubWrapper myClubData
    {
        get
        {
            return ClubData.myClub;
        }
    }

    #region Utility

    /// <summary>
    /// Creates a fresh GameObject carrying this component. Its Awake runs during AddComponent, so
    /// the navigation subscriptions are active as soon as Load returns.
    /// </summary>
    public static ClubControl Load()
    {
        GameObject obj = new GameObject("ClubControl");
        return obj.AddComponent<ClubControl>();
    }

    #endregion
}
