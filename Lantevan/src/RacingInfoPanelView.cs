/*
 * Drives a world map bottom panel that shows six tier tabs for the selected league and switches
 * between a tier detail view and a car picking list. Awake subscribes to static WorldMapController
 * events and builds the tabs, and OnDestroy removes the same handlers. A league selection slides
 * the panel up, recomputes each tab's status and selects the current tier, which fills the detail
 * panel from WorldMapController's award and league data. Tab clicks go to
 * WorldMapController.SelectT, while the highlight here changes only in the SelectT handler
 * subscribed to delegateOnTierSelected.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class RacingInfoPanelView : BaseMonoBehaviour
{
    /// <summary>
    /// One tab per tier, created by InitTabBar in tier order, so the list index equals the tier
    /// index; OnLeagueSelected and SelectT index it directly and need all six entries present (tier
    /// index 0 to 5).
    /// </summary>
    private List<RacingInfoTabView> infos = new List<RacingInfoTabView>();


    [SerializeField]
    private GameObject prefab;

    [SerializeField]
    private Sprite backGround_RaceInfoTabBar;

    [SerializeField]
    private Sprite btn_ToCarList;

    [SerializeField]
    private Sprite btn_ToRacingInfo;
    
    [SerializeField]
    private WorldMapDesPanel _infoPanel;

    [SerializeField]
    private PickingCarPanelView _carPanel;

    private RacingInfo _currentRacingInfo;

    private List<PickingCarPanelView.PickingCarItemSetting> _carSettings;


    /// <summary>
    /// Set from outside through IsSeleted; while true, the panel skips its slide-in and slide-out
    /// tweens, though tab statuses and details still update.
    /// </summary>
    private bool _isSelected = false;

    /// <summary>
    /// The highlighted tab, kept so the next SelectT can clear its highlight; null until the first
    /// selection.
    /// </summary>
    private RacingInfoTabView _currentView;

    [SerializeField]
    private GameObject goTipNoCarSelected;

    [SerializeField]
    private CommonButton btnToBigGarage;

    [SerializeField]
    private Sprite sprite_BG;

    void Awake()
    {
        // These events are static, so OnDestroy must remove each handler or the controller would
        // keep calling into a destroyed panel.
        WorldMapController.delegateOnLeagueSelected += OnLeagueSelected;
        WorldMapController.delegateOnEventUnSelected += OnEventUnSelected;
        WorldMapController.delegateOnTierSelected += SelectT;
        _carPanel.delegateOnItemSelected += OnCarSelected;
        // Tabs are built in Awake, before any league event can arrive and index infos.
        InitTabBar();

        btn_ToRacingInfo.touchableObject.SetClickEvent(() =>
        {
            // The detail view's button opens the car list when the player cannot challenge yet,
            // and otherwise starts the race directly.
            if (WorldMapController.ableChallenge == false)
            {
                //  到选车界面
                this.ToCarListPanel();
                
            }
            else
            {
                WorldMapController.ToRace();
            }
        });

        btn_ToCarList.touchableObject.SetClickEvent(() =>
        {
            WorldMapController.ToRace();
        });

        sprite_BG.touchableObject.SetDownEvent(() => { return true; });

        btnToBigGarage.touchableObject.SetClickEvent(() =>
        {
            // The car to display is set before the scene switch, picked at random from the current
            // tier index of the selected league.
            BoothController.displayCarID = BoothController.GetRandomCarInTier(WorldMapController.curLeagueSetting.CurTierIndex);
            
            SceneController.ToScene(SceneController.Type.Booth,null,true);
        });
    }


    void Start()
    {
        // Start resets to the detail view, places the panel at a camera-fitted spot below the
        // screen (y -450) and hides it until a league is selected.
        ToRacingInfoPanel();

        Vector3 dst = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0,-450,-1));
        transform.localPosition = dst;
        this.gameObject.SetActive(false);

        EnableSelection();
    }

    void OnDestroy()
    {
        WorldMapController.delegateOnLeagueSelected -= OnLeagueSelected;
        WorldMapController.delegateOnEventUnSelected -= OnEventUnSelected;
        WorldMapController.delegateOnTierSelected -= SelectT;
        _carPanel.delegateOnItemSelected -= OnCarSelected;
    }

    private void OnLeagueSelected(LeagueSetting setting)
    {
        // Only a selection made while not locked animates the panel in, moving it to local (0, 0,
        // -1) over 0.5 seconds.
        if (!_isSelected)
        {
            this.gameObject.SetActive(true);
            Vector3 targetPosition = new Vector3(0, 0, -1);
            iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", targetPosition, "time", 0.5f));
        }
        // Checks run in priority order: Exit, then ToAward, then a happening tier, then NotStart,
        // which shows WithEvent if the world has an event for that tier UUID and BeforeRacing
        // otherwise. A tier with details that matches none of these keeps the status its tab
        // already had; a tier without details shows BeforeRacing.
        for (int i = 0; i < 6; i++)
        {
            LeagueTierSetting leagueTierSetting = setting.GetTierSetting(i);

            if (leagueTierSetting.hasTierDetail)
            {
                if (leagueTierSetting.Status == RacingStatus.Exit)
                {
                    infos[i].ViewStatus = RacingInfoTabView.Status.Exit;
                }
                else if (leagueTierSetting.Status == RacingStatus.ToAward)
                {
                    infos[i].ViewStatus = RacingInfoTabView.Status.Award;
                }
                else if (leagueTierSetting.IsHappeningTier)
                {
                    infos[i].ViewStatus = RacingInfoTabView.Status.Hurry;
                }
                else if (leagueTierSetting.Status == RacingStatus.NotStart)
                {
                    infos[i].ViewStatus = WorldSetting.HasEventHappenForLeagueTier(leagueTierSetting.tierUUID) ? RacingInfoTabView.Status.WithEvent : RacingInfoTabView.Status.BeforeRacing;
                }                
            }
            else
            {
                infos[i].ViewStatus = RacingInfoTabView.Status.BeforeRacing;
                
               
            }
        }
        // Statuses are set first because OnUpdateDetailInfo copies the selected tab's status into
        // the detail panel.
        SelectT(setting.CurrentTierSetting);


        // World challenge leagues hide merits, evil or vocation leagues hide the selection area,
        // and a league whose longest race is a half mile passes true to hide car selection.
        bool bShowMerts = !(setting.IsWorldChallengeLeague);
        bool bShowSelection = !(setting.IsEvilOrVocationLeague);
        bool bHideCarSelect = (setting.MaxRaceLen == RacingLen.HalfMile);

        _infoPanel.SetDetails(bShowMerts, bShowSelection, bHideCarSelect);
    }

    private void OnEventUnSelected()
    {
        // Slides out only when visible and not locked; after the 0.5 second move to y -200, iTween
        // calls OnEventUnSelectedComplete by name on this object, which resets to the detail view
        // and deactivates the panel.
        if (this.gameObject.activeSelf && !_isSelected)
        {
            Vector3 targetPosition = new Vector3(0, -200, -1);
            iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", targetPosition, "time", 0.5f, "oncomplete", "OnEventUnSelectedComplete", "oncompletetarget", gameObject));
        }
    }


    private void OnEventUnSelectedComplete()
    {
        ToRacingInfoPanel();
        this.gameObject.SetActive(false);
    }

    private void OnCarSelected(int index, PickingCarPanelView.PickingCarItemSetting item)
    {
        // Only the picked item's car ID is passed on; the index is not used.
        WorldMapController.SelectCar(item.carID);
    }


    /// <summary>
    /// 内部选择标签页 用于不回调设置WorldMapController 的 SelectTier 导致的死循环
    /// </summary>
    private void SelectT(LeagueTierSetting setting)
    {
        // The old highlight is cleared before the new one is set, so at most one tab shows as
        // selected; the panel also returns to the detail view.
        if (_currentView != null)
        {
            _currentView.ViewSelected = false;
        }

        infos[setting.tierIndex].ViewSelected = true;
        _currentView = infos[setting.tierIndex];

        ToRacingInfoPanel();

        OnUpdateDetailInfo(setting);

    }


    /// <summary>
    /// 更新当前级别详细信息
    /// </summary>
    private void OnUpdateDetailInfo(LeagueTierSetting setting)
    {
        //  填充当前级别详细信息
        _infoPanel.CoinAwardView.awardType = WorldMapController.curAwardType;
        // Coin awards use the controller's current award type, while platform awards are always
        // points.
        _infoPanel.PlatformAwardView.awardType = AwardType.Point;
        
        // Fills three rows from entries 1 to 3 of each award list, so entry 0 is skipped and each
        // list needs at least four entries; row 0 shows entry 1, row 2 shows entry 3.
        for (int i = 0; i < 3; i++)
        {
            _infoPanel.CoinAwardView.SetAwardValue(i, WorldMapController.GetCoinAwards[i + 1]);
            _infoPanel.PlatformAwardView.SetAwardValue(i, WorldMapController.GetPlatFormAwards[i + 1]);
        }

        _infoPanel.Title = WorldMapController.curLeagueName;
        _infoPanel.racingType = setting.Type;
        _infoPanel.status = infos[setting.tierIndex].ViewStatus;

        // The countdown is the time left until the tier's start, negative when the start has
        // already passed; its end callback does nothing.
        if (setting.hasTierDetail)
        {
            //  标签页下方的Timer添加回调事件
            _infoPanel.StartTimeCount(setting.StartTime - DateTime.Now,
                () =>
                { });
        }


        // Rank info appears only for daily ladder and rank races, with the tier's rank and 0 as
        // the second value.
        if (setting.Type == RacingType.DailyLadder || setting.Type == RacingType.RankRace)
        {
            _infoPanel.rankInfoVisible = true;
            _infoPanel.SetRankInfo(setting.Rank, 0);
        }
        else
        {
            _infoPanel.rankInfoVisible = false;
        }
    }

    private void InitTabBar()
    {
        backGround_RaceInfoTabBar.touchableObject.SetDownEvent(() => { return true; });
        //  创建标签页按钮
        for (int i = 0; i < 6; i++)
        {
            // Copies the loop variable so each click lambda captures its own tab index; a for loop
            // shares one i across iterations, so capturing it directly would give every tab the
            // final value 6.
            int k = i;

            GameObject go = Instantiate(prefab) as GameObject;
            RacingInfoTabView item = go.GetComponent<RacingInfoTabView>();
            item.transform.parent = backGround_RaceInfoTabBar.transform;
            // Tabs sit 106 units apart starting at x -383, so tab 5 is at x 147; z rises by 0.1
            // per tab, from -1 to -0.5.
            item.transform.localPosition = new Vector3(-383 + 106 * i, -10, -1+0.1f*i);
            item.LeagueIndex = i;
            item.ViewStatus = RacingInfoTabView.Status.BeforeRacing;
            item.ViewSelected = false;

            item.touchableObject.SetClickEvent(() =>
            {
                WorldMapController.SelectT(k);
                AudioController.PlayTabClick();
            });

            infos.Add(item);
        }
    }

    public void EnableSelection()
    {
        for (int i = 0; i < infos.Count; i++)
        {
            infos[i].gameObject.SetActive(true);
        }
    }

    private void ToCarListPanel()
    {
        // Shows the car list and its button and hides the detail view; if the generated list is
        // empty, the no-car tip appears in place of the picker.
        btn_ToCarList.gameObject.SetActive(true);

        List<PickingCarPanelView.PickingCarItemSetting> list = WorldMapController.GeneratePickingCarlSettingList();
        if (list.Count > 0)
        {
            this._carPanel.Show(list);
            goTipNoCarSelected.SetActive(false);
        }
        else
        {
            this._carPanel.Hide();
            goTipNoCarSelected.SetActive(true);
        }
        btn_ToRacingInfo.gameObject.SetActive(false);
        this._infoPanel.Hide();
    }

    private void ToRacingInfoPanel()
    {
        // Restores the detail view and hides the car list, its button and the no-car tip, the
        // state that Start, SelectT and the slide-out completion return to.
        btn_ToRacingInfo.gameObject.SetActive(true);
        this._infoPanel.Show();
        btn_ToCarList.gameObject.SetActive(false);
        this._carPanel.Hide();
        goTipNoCarSelected.SetActive(false);
    }

    #region 属性
    /// <summary>
    /// Write-only; the value is read only by the slide checks in OnLeagueSelected and
    /// OnEventUnSelected.
    /// </summary>
    public bool IsSeleted
    {
        set { _isSelected = value; }
    }
    #endregion
}
