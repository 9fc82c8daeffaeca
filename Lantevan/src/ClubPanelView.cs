/*
 * Draws the club screen. It has three tabs, indexed 0 to 2 as main, social rank and favors, and
 * each tab has a tip badge. SelectTab moves the single selected-tab sprite over the chosen tab,
 * shows that tab's panels, hides the others and updates the badges. The three sub-panels are
 * created from prefabs the first time their properties are read. ShowMain and HideMain slide the
 * tab and right assemblies with iTween, while Show and Hide drop the whole panel in or out and
 * drive BlackFade. ClubController's gift-count and claim events update the base info panel.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubPanelView : MonoBehaviour
{
    #region Tab

    [SerializeField]
    private Sprite _tabSelected;
    [SerializeField]
    private Sprite[] _tabUnSelected;
    [SerializeField]
    private TextureRegion[] _iconSelected;
    [SerializeField]
    private TextureRegion[] _tabSelectedBG;
    [SerializeField]
    private GameObject _panelTabAssembly;
    [SerializeField]
    private GameObject _rightPanelAssembly;

    #endregion

    #region Club main page

    public ClubBaseInfoPanelView clubBaseInfoPanel;
    public ClubEditorPanelView clubEditorPanel;

    [SerializeField]
    private GameObject PrefabClubMainPanel;
    private ClubMainPanelView _clubMainPanel;
    [SerializeField]
    private GameObject _clubSocialTabs;
    [SerializeField]
    private GameObject _clubNoClubTab;
    /// <summary>
    /// A static callback raised when ShowMain's slide-in of the right assembly finishes.
    /// </summary>
    public static Action eventOnShowEnd;

    #endregion

    #region Social rank page

    [SerializeField]
    private GameObject PrefabClubSocialRankPanel;
    private ClubSocialRankPanelView _clubSocialRankPanel;

    #endregion

    #region Social favors page

    [SerializeField]
    private GameObject PrefabClubSocialFavorsPanel;
    private ClubSocialFavorsPanelView _clubSocialFavorsPanel;

    #endregion

    #region Utlity

    public static ClubPanelView Load()
    {
        GameObject obj = GameObject.Instantiate(UIPrefabManager.Load("Club/ClubPanel")) as GameObject;
        return obj.GetComponent<ClubPanelView>();
    }

    /// <summary>
    /// Asynchronous version of Load. onDone receives the new instance once the prefab has loaded
    /// and been instantiated.
    /// </summary>
    public static Coroutine LoadAsync(Action<ClubPanelView> onDone)
    {
        return UIPrefabManager.LoadAsync("Club/ClubPanel", (GameObject prefab) =>
        {
            GameObject ins = GameObject.Instantiate(prefab) as GameObject;
            onDone(ins.GetComponent<ClubPanelView>());
        });    
    }

    #endregion

    #region Tab View

    /// <summary>
    /// Holds one badge per tab, in tab order. Awake creates them, and clubMainTip, clubRankTip and
    /// clubHelpTip read them.
    /// </summary>
    private TipPointView[] _tipPoints = new TipPointView[3];

    public GameObject GetTabByIndex(int index)
    {
        // Returns the GameObject of the unselected tab sprite. ClubControl uses it to attach and
        // find the tutorial marker.
        return _tabUnSelected[index].gameObject;
    }

    void Awake()
    {
        ClubController.onGiftCountUpdate += OnGiftCountUpdate;
        for (int i = 0; i < 3; i++)
        {
            // A C# for loop shares one variable across all iterations, so the copy is needed.
            // Without it every click handler would see i after the loop ended, which is 3.
            int index = i;
            _tabUnSelected[i].touchableObject.SetClickEvent(() =>
            {
                SelectTab(index);
                AudioController.PlayTabClick();
            });
            _tipPoints[i] = TipPointView.Load();
            // Each badge is parented to its tab sprite, so it moves with the tab.
            _tipPoints[i].transform.parent = _tabUnSelected[i].transform;
            _tipPoints[i].transform.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        _tabSelected.touchableObject.SetDownEvent(() => { return true; }); 
        clubMainTip.transform.localPosition = new Vector3(8.1f, 17.8f, -0.5f);
        clubRankTip.transform.localPosition = new Vector3(8.1f, 7f, -0.5f);
        clubHelpTip.transform.localPosition = new Vector3(8.1f, 0.8f, -0.5f);

        // Reading these properties creates all three sub-panels here, so they exist before the
        // first SelectTab call.
        clubMainPanel.transform.localPosition = new Vector3(128.3f, 0, 0);
        clubSocialRankPanel.transform.localPosition = new Vector3(0, 0, 0);
        clubSocialFavorsPanel.transform.localPosition = new Vector3(0, 0, 0);

        transform.localPosition = new Vector3(0, -35, -10);

        clubBaseInfoPanel.SetClubLeaderEditEvent(() =>
        {
            ClubDirector.ToPage(ClubDirector.Page.Edit,true);
        });

        clubBaseInfoPanel.showClubGiftBar = true;
        clubBaseInfoPanel.SetClubGiftBarEvent(() =>
        {
            ClubGiftController.LoadGiftBox();
        });
        clubBaseInfoPanel.clubGiftCount = 0;
        clubBaseInfoPanel.isClubGiftAvailable = false;
        ClubController.delegateOnClaimUpdate += OnClaimUpdate;
    }

    void OnDestroy()
    {
        ClubController.delegateOnClaimUpdate -= OnClaimUpdate;
        ClubController.onGiftCountUpdate -= OnGiftCountUpdate;
    }

    /// <summary>
    /// The getter reads ClubData rather than any stored field. The setter only reconfigures the UI.
    /// Without a club, only tab 1 is enabled and it is forced as the selected tab. With a club, all
    /// tabs are enabled and the remembered tab is restored.
    /// </summary>
    public bool hasClub
    {
        get
        {
            return ClubData.myClub.hasClub;
        }
        set
        {
            _clubSocialTabs.SetActive(value);
            _clubNoClubTab.SetActive(!value);
            if (value)
            {
                SetTabEnable(0, true);
                SetTabEnable(1, true);
                SetTabEnable(2, true);
            }
            else
            {
                ClubData.tabIndexWhenShow = 1;
                SetTabEnable(0, false);
                SetTabEnable(1, true);
                SetTabEnable(2, false);
            }
            SelectTab(ClubData.tabIndexWhenShow);
        }
    }

    void OnGiftCountUpdate(int cnt, DateTime targetTime)
    {
        if (!hasClub)
            return;
        // Negative counts are shown as zero. For example, -2 gives a badge of 0 with the gift
        // marked unavailable.
        if (cnt < 0)
            cnt = 0;
        clubBaseInfoPanel.clubGiftCount = cnt;
        clubBaseInfoPanel.isClubGiftAvailable = (cnt > 0);

        // The countdown length is targetTime minus the current local time.
        clubBaseInfoPanel.StartTimeCount(targetTime - System.DateTime.Now, () =>
        {
        });
    }

    void OnClaimUpdate(string claim)
    {
        if (!hasClub)
            return;
        clubBaseInfoPanel.clubBulletinContent = claim;
        clubBaseInfoPanel.clubLogoID = ClubData.myClub.logoID;
    }

    void UpdateBaseInfoData()
    {
        // This branch reads the leader and raw guild info, so it only runs while the player is in
        // a club.
        if (ClubData.myClub.hasClub)
        {
            GuildInfo clubInfo = ClubData.myClub.rawGuildInfo;
            FriendInfo leader = ClubData.myClub.leader;

            clubBaseInfoPanel.isLeader = (leader.UserId == UserProfile.userId);
            clubBaseInfoPanel.clubName = clubInfo.GuildName;
            clubBaseInfoPanel.setClubMember(ClubData.myClub.memberCount, ClubData.myClub.memberCapacity);
            clubBaseInfoPanel.clubLeaderName = leader.Name;
            clubBaseInfoPanel.clubRankRiseCount = clubInfo.RankChange;
            clubBaseInfoPanel.clubID = OperatorUtil.FormatUserID(clubInfo.GuildID);
            clubBaseInfoPanel.clubRank = clubInfo.Rank;
            clubBaseInfoPanel.clubBulletinContent = clubInfo.Proclaim;
            clubBaseInfoPanel.clubLogoID = clubInfo.LogoId;
        }
    }

    /// <summary>
    /// Stores the index in ClubData so the hasClub setter and later shows return to this tab. Depth
    /// is set by z. The selected sprite sits at -1, the chosen tab at 0, and each other tab at 1 +
    /// i. For example, with index 1, tab 0 is at z 1 and tab 2 at z 3.
    /// </summary>
    public void SelectTab(int index)
    {
        ClubData.tabIndexWhenShow = index;
        for (int i = 0; i < _tabUnSelected.Length; i++)
        {
            Vector3 localPos = _tabUnSelected[i].transform.localPosition;
            if (i == index)
            {
                _tabSelected.SetImageRegion(_tabSelectedBG[index]);
                _tabSelected.transform.localPosition = new Vector3(localPos.x, localPos.y, -1f);
                _tabUnSelected[i].transform.localPosition = new Vector3(localPos.x, localPos.y, 0);
                _tabUnSelected[i].transform.Find("Icon").GetComponent<RectMesh>().Color = new Color(131 / 255f, 179 / 255f, 200 / 255f);
            }
            else
            {
                _tabUnSelected[i].transform.localPosition = new Vector3(localPos.x, localPos.y, 1 + i);
                _tabUnSelected[i].transform.Find("Icon").GetComponent<RectMesh>().Color = new Color(108 / 255f, 113 / 255f, 116 / 255f);
            }
        }
        // Opening tab 0 clears its badge and refreshes the base info. Leaving it makes its badge
        // show the gift count plus the pending count, but only while in a club.
        if (index == 0)
        {
            clubMainTip.number = 0;
            clubBaseInfoPanel.Show();
            clubMainPanel.Show();
            UpdateBaseInfoData();
        }
        else
        {
            clubBaseInfoPanel.Hide();
            clubMainPanel.Hide();
            if(hasClub)
                clubMainTip.number = ClubController.giftCnt + ClubData.myClub.pendingCount;
        }
        if (index == 1)
        {
            clubRankTip.number = 0;
            clubSocialRankPanel.Show();
        }
        else
        {
            if (hasClub)
            {
                clubRankTip.number = 0;
            }
            else
            {
                clubRankTip.number = 0;
            }
            clubSocialRankPanel.Hide();
        }
        if (index == 2)
        {
            clubHelpTip.number = 0;
            clubSocialFavorsPanel.Show();
        }
        else
        {
            clubSocialFavorsPanel.Hide();
            // While another tab is open, the favors badge shows ClubFavorController.unreadMsg.
            if (hasClub)
                clubHelpTip.number = ClubFavorController.unreadMsg;
        }                         
    }

    public TipPointView clubMainTip
    {
        get
        {
            return _tipPoints[0];
        }
    }

    public TipPointView clubRankTip
    {
        get
        {
            return _tipPoints[1];
        }
    }

    public TipPointView clubHelpTip
    {
        get
        {
            return _tipPoints[2];
        }
    }

    #endregion
       
    #region Club main page

    /// <summary>
    /// Created once under the right assembly and given a ClubMainControl. Later reads return the
    /// same instance.
    /// </summary>
    public ClubMainPanelView clubMainPanel
    {
        get
        {
            if (_clubMainPanel == null)
            {
                _clubMainPanel = (GameObject.Instantiate(PrefabClubMainPanel) as GameObject).GetComponent<ClubMainPanelView>();
                _clubMainPanel.transform.parent = _rightPanelAssembly.transform;
                _clubMainPanel.gameObject.AddComponent<ClubMainControl>();
            }
                
            return _clubMainPanel;
        }
    }

    public void ShowMain()
    {
        _panelTabAssembly.SetActive(true);
        // Stopping first keeps a running HideMain tween from fighting this one. The tab assembly
        // slides to x -249 over 0.5 seconds.
        iTween.Stop(_panelTabAssembly);
        iTween.MoveTo(_panelTabAssembly, iTween.Hash("islocal", true, "position", new Vector3(-249f, 0, 0), "time", 0.5f, "EaseType", iTween.EaseType.easeOutExpo));

        _rightPanelAssembly.SetActive(true);
        iTween.Stop(_rightPanelAssembly);
        // Only this tween names a completion method, so eventOnShowEnd fires once, after the right
        // assembly arrives at x 0.
        iTween.MoveTo(_rightPanelAssembly, iTween.Hash("islocal", true, "position", new Vector3(0f, 0, 0), "time", 0.5f, 
            "EaseType", iTween.EaseType.easeOutExpo, "oncompletetarget", this.gameObject, "oncomplete", "OnShowMainEnd"));

        if (hasClub)
        {
            clubBaseInfoPanel.clubLogoID = ClubData.myClub.logoID;
        }

        BlackFade.instance.transform.localPosition = new Vector3(0, 0, -1);
        BlackFade.FadeTo(0.5f, 0.8f);
    }

    private void OnShowMainEnd()
    {
        if (eventOnShowEnd != null)
            eventOnShowEnd();
    }

    public void HideMain()
    {
        iTween.Stop(_panelTabAssembly);
        // Both assemblies slide off screen over 0.25 seconds. When the tab slide ends,
        // OnHideComplete deactivates both assemblies, and ShowMain activates them again.
        iTween.MoveTo(_panelTabAssembly, iTween.Hash("islocal", true, "position", new Vector3(-1200f, 0, 0), "time", 0.25f, 
            "EaseType", iTween.EaseType.easeOutExpo,"oncompletetarget", this.gameObject, "oncomplete","OnHideComplete"));

        iTween.Stop(_rightPanelAssembly);
        iTween.MoveTo(_rightPanelAssembly, iTween.Hash("islocal", true, "position", new Vector3(600f, 0, 0), "time", 0.25f, "EaseType", iTween.EaseType.easeOutExpo));
    }

    #endregion

    #region Edit page

    public void ShowEditorPanel()
    {
        clubEditorPanel.Show();
    }

    public void HideEditorPanel()
    {
        clubEditorPanel.Hide();
    }

    private void OnHideComplete()
    {
        _panelTabAssembly.SetActive(false);
        _rightPanelAssembly.SetActive(false);
    }

    #endregion

    #region Show & Hide

    /// <summary>
    /// Snaps both assemblies to the end positions used by ShowMain. The panel is then dropped from
    /// y 854 to y -35 over 0.5 seconds with a linear ease.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        iTween.Stop(_panelTabAssembly);
        iTween.Stop(_rightPanelAssembly);
        _panelTabAssembly.transform.localPosition = new Vector3(-249, 0, 0);
        _rightPanelAssembly.transform.localPosition = new Vector3(0, 0, 0);

        transform.localPosition = new Vector3(0, 854f, -10);
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -35f, -10), "time", 0.5f,
            "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));

        BlackFade.instance.transform.localPosition = new Vector3(0, 0, -1);
        BlackFade.FadeTo(0.5f, 0.8f);
    }

    private void OnShowEnd()
    {
        // Runs after the drop-in, so the lists' touch clip bounds are recomputed once the panel
        // has stopped moving.
        clubMainPanel.clubMemberPanel.UpdateChildrensTouchClipBounds();
        clubMainPanel.clubApplicationPanel.UpdateChildrensTouchClipBounds();
        clubSocialRankPanel.rankPanel.UpdateChildrensTouchClipBounds();
        clubSocialFavorsPanel.UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
        // The fade runs while the panel is deactivated at once, with no slide-out.
        BlackFade.FadeTo(0.5f, 0);
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }

    #endregion

    #region Social Rank page

    public ClubSocialRankPanelView clubSocialRankPanel
    {
        get
        {
            if (_clubSocialRankPanel == null)
            {
                _clubSocialRankPanel = (GameObject.Instantiate(PrefabClubSocialRankPanel) as GameObject).GetComponent<ClubSocialRankPanelView>();
                // Parented under the tab assembly, so it slides with ShowMain and HideMain.
                _clubSocialRankPanel.transform.parent = _panelTabAssembly.transform;
            }
            return _clubSocialRankPanel;
        }
    }

    #endregion

    #region Social Favors Page

    public ClubSocialFavorsPanelView clubSocialFavorsPanel
    {
        get
        {
            if (_clubSocialFavorsPanel == null)
            {
                _clubSocialFavorsPanel = (GameObject.Instantiate(PrefabClubSocialFavorsPanel) as GameObject).GetComponent<ClubSocialFavorsPanelView>();
                _clubSocialFavorsPanel.transform.parent = _panelTabAssembly.transform;
            }
            return _clubSocialFavorsPanel;
        }
    }

    #endregion

    public void SetTabEnable(int index, bool enable)
    {
        // A disabled tab stops responding to touches and has its icon tinted red. An enabled tab
        // gets back the same blue that SelectTab uses for the chosen tab.
        if (enable)
        {
            _tabUnSelected[index].touchableObject.isTouchAble = true;
            _tabUnSelected[index].transform.Find("Icon").GetComponent<RectMesh>().Color = new Color(131 / 255f, 179 / 255f, 200 / 255f);
        }
        else
        {
            _tabUnSelected[index].touchableObject.isTouchAble = false;
            _tabUnSelected[index].transform.Find("Icon").GetComponent<RectMesh>().Color = Color.red;
        }
    }

}
