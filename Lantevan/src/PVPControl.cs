/// <summary>
/// Connects the PVP UI to menu navigation and to PVPDirector page changes. Load creates a
/// GameObject with this component and calls Setup(scene), which subscribes to MenuDirector page
/// changes only in the Menu scene. Entering the PVP menu page loads PVPUI asynchronously once,
/// shows it, restores PVPDirector's current page and pushes a back handler at 10. Leaving the PVP
/// menu page hides every panel and pops that handler. Each PVPDirector page change hides the panel
/// of the page being left and sets up and shows the panel of the page being entered.
/// </summary>
public class PVPControl : UnityEngine.MonoBehaviour {
    private PVPUI _pvpUI;

    /// <summary>
    /// Stored so that OnDestroy unsubscribes from MenuDirector only in the scene where Setup
    /// subscribed.
    /// </summary>
    private SceneController.Type _scene;

    /// <summary>
    /// True while PVPUI.LoadAsync is pending. It stops a second load from starting if the PVP page
    /// is entered again before the first load finishes.
    /// </summary>
    private bool _loading;

    /// <summary>
    /// Read when the async load finishes. If the user has already left the PVP page, the loaded UI
    /// is hidden instead of shown.
    /// </summary>
    private bool _onPVPPage;

    public PVPUI pvpUI {
        get {
            return this._pvpUI;
        }
    }

    private void Awake() {
        PVPController.onOpponentMatched += new System.Action<Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSearchOpp>(this.OnOpponentMatched);
        PVPController.onPVPHistoryShow += new System.Action(this.OnPVPHistoryShow);
    }

    private void OnDestroy() {
        if (this._scene != SceneController.Type.Menu) {
        }
        else {
            MenuDirector.onPageChanged -= new System.Action<MenuDirector.PageType, MenuDirector.PageType, object>(this.OnMenuPageChanged);
        }
        PVPController.onOpponentMatched -= new System.Action<Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSearchOpp>(this.OnOpponentMatched);
        PVPController.onPVPHistoryShow -= new System.Action(this.OnPVPHistoryShow);
        // Resets PVPDirector's page stack with no pages when this object is destroyed.
        PVPDirector.ResetStack(new PVPDirector.PageType[0]);
    }

    private void OnEnable() {
        PVPController.onSearchBegin += new System.Action(this.OnSearchBegin);
        // These two subscriptions live only while the component is enabled. The ones in Awake last
        // until destroy.
        PVPDirector.onPageChanged += new System.Action<PVPDirector.PageType, PVPDirector.PageType>(this.OnPVPPageChanged);
    }

    private void OnDisable() {
        PVPDirector.onPageChanged -= new System.Action<PVPDirector.PageType, PVPDirector.PageType>(this.OnPVPPageChanged);
        PVPController.onSearchBegin -= new System.Action(this.OnSearchBegin);
    }

    private void OnSearchBegin() {
        // Only a search started from the Challenge page passes false as the second argument.
        if (PVPDirector.currentPage == PVPDirector.PageType.Challenge) {
            PVPDirector.ToPage(PVPDirector.PageType.Search, false);
        }
        else {
            PVPDirector.ToPage(PVPDirector.PageType.Search, true);
        }
    }

    private void OnOpponentMatched(Lantevan.Jallabex.Protocol.RaceGloryChallenge.RspGCSearchOpp opp) {
    }

    private void OnPVPHistoryShow() {
    }

    public void Setup(SceneController.Type scene) {
        this._scene = scene;
        if (scene != SceneController.Type.Menu) {
        }
        else {
            MenuDirector.onPageChanged += new System.Action<MenuDirector.PageType, MenuDirector.PageType, object>(this.OnMenuPageChanged);
        }
    }

    private void OnPVPPageChanged(PVPDirector.PageType from, PVPDirector.PageType to) {
        // Page changes that arrive before the UI has loaded are ignored entirely.
        if (this.pvpUI == null) {
            return;
        }
        PVPDirector.PageType pageType = from;
        switch (pageType) {
        case PVPDirector.PageType.Challenge:
            this.pvpUI.pvpChallengePanel.Hide();
            break;
        case PVPDirector.PageType.Search:
            this.pvpUI.pvpSearchPanel.Hide();
            // Entering Search hides the top bar, so leaving Search shows it again.
            TopBarController.topBarNew.topBar.Show();
            break;
        default:
            if (pageType != PVPDirector.PageType.Props) {
                if (pageType == PVPDirector.PageType.Revenge) {
                    this.pvpUI.pvpRevengePanel.Hide();
                }
            }
            else {
                this.pvpUI.propsPanel.Hide();
            }
            break;
        }
        pageType = to;
        switch (pageType) {
        case PVPDirector.PageType.Empty:
            // Reaching the Empty page means PVP navigation is exhausted, so the menu steps back.
            MenuDirector.Back();
            break;
        case PVPDirector.PageType.Challenge:
            // The equipped car is copied into usingCar before the panel is set up, so the car info
            // below reflects the current equipment.
            PVPController.usingCar = UserProfile.equipedCar;
            this.pvpUI.pvpChallengePanel.Setup(PVPController.challenger, PVPController.award, PVPController.opponentReplay);
            this.pvpUI.pvpChallengePanel.myCarInfo.SetCarInfo(PVPController.usingCar.Constant.logoName, PVPController.usingCar.Constant.shortName, PVPController.usingCar.T, (int)PVPController.usingCar.score);
            // The panel's Show gets true only when arriving from Search.
            if (from == PVPDirector.PageType.Search) {
                this.pvpUI.pvpChallengePanel.Show(true);
            }
            else {
                this.pvpUI.pvpChallengePanel.Show(false);
            }
            break;
        case PVPDirector.PageType.Search:
            // The search request starts before the search panel appears and scans.
            PVPController.SearchPlayer();
            this.pvpUI.pvpSearchPanel.Show();
            this.pvpUI.pvpSearchPanel.Scan();
            TopBarController.topBarNew.topBar.Hide();
            break;
        default:
            if (pageType != PVPDirector.PageType.Props) {
                if (pageType == PVPDirector.PageType.Revenge) {
                    PVPController.usingCar = UserProfile.equipedCar;
                    this.pvpUI.pvpRevengePanel.Setup(PVPController.challenger, PVPController.award, PVPController.opponentReplay);
                    this.pvpUI.pvpRevengePanel.Show();
                }
            }
            else {
                this.pvpUI.propsPanel.Show(UserProfile.equipedCar, PVPController.oilCost);
            }
            break;
        }
    }

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached) {
        MenuDirector.PageType pageType = from;
        if (pageType != MenuDirector.PageType.PVP) {
        }
        else {
            // The flag is cleared first, so a load still in flight hides its UI when it completes.
            // If pvpUI is still null, the early return also skips the handling of the target page.
            this._onPVPPage = false;
            if (this.pvpUI == null) {
                return;
            }
            this.pvpUI.Hide();
            this.pvpUI.pvpChallengePanel.QuickHide();
            this.pvpUI.pvpRevengePanel.QuickHide();
            this.pvpUI.propsPanel.QuickHideForPVP();
            this.pvpUI.pvpSearchPanel.Hide();
            // Pops the back handler that OnLoadComplete pushed at 10.
            BackController.Pop(10);
        }
        pageType = to;
        // A target of Main does nothing here. Only PVP as the target triggers a load or show.
        if (pageType != MenuDirector.PageType.Main) {
            if (pageType == MenuDirector.PageType.PVP) {
                this._onPVPPage = true;
                this.Setup();
            }
        }
    }

    private void Setup() {
        if (this.pvpUI == null) {
            if (this._loading) {
                return;
            }
            this._loading = true;
            // On completion the callback clears _loading and stores the UI, then shows or hides it
            // according to whether the user is still on the PVP page.
            PVPUI.LoadAsync(delegate(PVPUI obj) {
                this._loading = false;
                this._pvpUI = obj;
                if (this._onPVPPage) {
                    this.OnLoadComplete();
                }
                else {
                    obj.Hide();
                }
            });
        }
        else {
            this.OnLoadComplete();
        }
    }

    private void OnLoadComplete() {
        this.pvpUI.Show();
        PVPDirector.ToCurrentPage();
        // After the current page is restored, the back key steps through PVPDirector pages at 10,
        // matching BackController.Pop(10).
        BackController.PushBackEvent(new System.Action(PVPDirector.Back), 10);
    }

    public static PVPControl Load(SceneController.Type type) {
        // The GameObject is created at the origin. Setup(type) runs right after AddComponent,
        // which is after Awake has subscribed to the controller events.
        UnityEngine.GameObject gameObject = new UnityEngine.GameObject("PVPControl");
        gameObject.transform.localPosition = UnityEngine.Vector3.zero;
        PVPControl control = gameObject.AddComponent<PVPControl>();
        control.Setup(type);
        return control;
    }
}
