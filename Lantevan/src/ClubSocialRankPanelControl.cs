/*
 * Drives the club weekly-rank screen: it wires the buttons of its sub-panels, requests the weekly
 * ranking, and fills the rank list and the award card when the data arrives. RefreshClubRankWeek
 * shows a spinner, sends the request and resets the panels to a non-settlement state.
 * ClubEvent.onRankUpdate then calls OnRankUpdate, which sets the list header and timer and the
 * award card, then starts a coroutine that rebuilds the list one club per frame. Settlement mode
 * applies only when the player has a club and the week is over. One field tracks the highlighted
 * list row, so at most one row is highlighted, and Clear resets the list whenever the panel is
 * disabled or the club panel is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;


public class ClubSocialRankPanelControl : MonoBehaviour
{
    /// <summary>
    /// Added at runtime to the club info panel in Awake, and set up again on each show.
    /// </summary>
    private ClubRankInfoControl _clubRankInfoCtrl;
    /// <summary>
    /// The award tier row that holds the player's club rank; the collect animation starts from it.
    /// </summary>
    private ClubRankAwardItemView _selectItem;
    /// <summary>
    /// The rank list row currently highlighted, or null when none is.
    /// </summary>
    private ClubRankItemView _selectedClubRankItem;

    private bool hasClub
    {
        get
        {
            return ClubData.myClub.hasClub;
        }
    }

    private void Awake()
    {
        // Each subscription made here is removed in OnDestroy.
        ClubEvent.onRankUpdate += OnRankUpdate;
        ClubEvent.onCollectAwardDone += RefreshClubRankWeek;
        view.onShow += OnShow;

        _clubRankInfoCtrl = view.clubInfoPanel.gameObject.AddComponent<ClubRankInfoControl>();
        // Back flips the card away from the club detail side and drops the list highlight.
        view.clubInfoPanel.SetBackEvent(()=>
        {
            if (view.cardRotateView.isRotatedToFront)
                view.cardRotateView.Rotate();

            SelectClubRankItem(null);
        });
        view.createClubPanel.SetCreateEvent(()=>
        {
            // VIP level 2 or higher opens the create page; other players get the pay-with-gold
            // dialog.
            if(UserProfile.vipLevel >= 2)
            {
                ClubDirector.ToPage(ClubDirector.Page.Create);
            }
            else
            {
                DialogManager.LoadCreateClubByGold();
            }
        });
        view.createClubPanel.SetQuickJoinEvent(()=>
        {
            ClubController.QuickJoinClub();
        });

        view.rankPanel.SetSearchClickEvent(()=>
        {
            view.searchClubPanel.Show();
            // Without a club, the panel receives the literal text "null" as its own club ID.
            if (ClubData.myClub.hasClub)
                view.searchClubPanel.myClubID = ClubData.myClub.ID.ToString();
            else
                view.searchClubPanel.myClubID = "null";
        });

        view.searchClubPanel.SetSearchEvent(()=>
        {
            AudioController.PlayButtonClick();
            // The typed ID is converted back to a numeric club ID; a zero or negative result
            // counts as invalid and shows a warning instead of starting a search.
            int clubId = OperatorUtil.InverseFormatUserID(view.searchClubPanel.inputedClubID);
            if (clubId > 0) {
                ClubController.SearchClub(clubId, OnShowClubInfoComplete);
            }
            else {
                WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
                WarningDialogSetting setting = new WarningDialogSetting();
                setting.warning = StringConfig.GetString("DialogClubIDInvalid");
                setting.isOnlyOk = true;
                dialog.Setup(setting);
                dialog.Show();
            }
            // The search panel closes whether or not a search was sent.
            view.searchClubPanel.Hide();
        });

        view.rankAwardPanel.SetGetEvent(()=>
        {
            // The button is disabled before the request so that further taps cannot send it again.
            // The card refresh comes through onCollectAwardDone, which calls RefreshClubRankWeek.
            view.rankAwardPanel.getBtnEnable = false;
            ShowGetAwardAnimation();
             ClubController.CollectClubAward(()=>{});
        });
        view.rankAwardPanel.SetSeasonEvent(()=>
        {
            // The same pattern applies to leaving the settlement view without an award.
            view.rankAwardPanel.seasonBtnEnable = false;
             ClubController.ExitClubAward(()=>{});
        });


        ClubEvent.onClubPanelShow += Clear;
    }

    private void OnDestroy()
    {
        ClubEvent.onRankUpdate -= OnRankUpdate;
        ClubEvent.onCollectAwardDone -= RefreshClubRankWeek;
        // view is found through GetComponent and may already be gone during teardown.
        if (view != null)
        view.onShow -= OnShow;
        ClubEvent.onClubPanelShow -= Clear;
    }

    void OnDisable()
    {
        Clear();
    }

    public ClubSocialRankPanelView view
    {
        get
        {
            // Looked up on every access rather than cached.
            return GetComponent<ClubSocialRankPanelView>();
        }
    }

    void OnShow()
    {
        _clubRankInfoCtrl.Setup();
        RefreshClubRankWeek();
    }

    private void RefreshClubRankWeek()
    {
        // The spinner is placed over the panel and hidden again by OnRankUpdate.
        view.networkCircle.transform.localPosition = new Vector3(377.3f, 0.0f, -20f);
        view.networkCircle.Show();
        ClubData.ReqWeeklyRank();

        // Until the response arrives, the panels show the normal state with both award buttons
        // disabled.
        view.hasClub = hasClub;
        view.cardRotateView.Init();
        view.rankPanel.canShowSelfItem = false;
        view.rankPanel.isJieSuan = false;
        view.rankAwardPanel.isJieSuan = false;
        view.rankAwardPanel.isJieSuanHasAward = true;
        view.rankAwardPanel.getBtnEnable = false;
        view.rankAwardPanel.seasonBtnEnable = false;
    }

    private void OnRankUpdate()
    {
        List<GuildInfo> topClubList = ClubData.weeklyRank.topClubs;
        SetRankPanel();
        SetRankAwardPanel();
        UpdateRankPanel();
        view.networkCircle.Hide();
    }


    private void SetRankPanel()
    {
        // Settlement needs both a club and a finished week, and the same flag records that an
        // award is pending.
        bool isJieSuan = hasClub && ClubData.weeklyRank.isOver;
        ClubData.hasAward = isJieSuan;
        view.rankPanel.isJieSuan = isJieSuan;
        // For a club outside the top list, or with a rank of 0 or less, the rank panel is told to
        // lay out the list for that case when the player has a club.
        if (ClubData.weeklyRank.myClubRank > ClubData.weeklyRank.topClubCount
            || ClubData.weeklyRank.myClubRank <= 0)
        {
            if(hasClub)
                view.rankPanel.SetListWhenMyClubRankBiggerThan(isJieSuan);
        }
        
        if(isJieSuan)
        {
            // In settlement, the header names the season that just ended.
            view.rankPanel.jieSuanSeason = ClubData.weeklyRank.season - 1;
        }
        else
        {
            view.rankPanel.titleName = StringConfig.GetString("DialogSeason") + " " + ClubData.weeklyRank.season;
            // Time left until targetTime, measured against the local clock.
            TimeSpan deltaTime = ClubData.weeklyRank.targetTime - DateTime.Now;
            if (deltaTime <= TimeSpan.Zero)
            {
                // When the target time has already passed, the countdown gets an empty callback,
                // so it does not request the ranking again.
                view.rankPanel.StartTimeCount(deltaTime, ()=>{});
            }
            else
            {
                view.rankPanel.StartTimeCount(deltaTime, ()=>
                {
                    RefreshClubRankWeek();
                });
            }
        }
    }

    private void SetRankAwardPanel()
    {
        ClubWeeklyRankWrapper clubRank = ClubData.weeklyRank;
        bool isJieSuan = hasClub && clubRank.isOver;
        ClubSocialRankAwardPanelView view = this.view.rankAwardPanel;
        view.isJieSuan = isJieSuan;
        // Both buttons start enabled in settlement, and isJieSuanHasAward then shows only one of
        // them.
        view.getBtnEnable = isJieSuan;
        view.seasonBtnEnable = isJieSuan;
        if (isJieSuan)
        {
            view.nextSeason = clubRank.season;
            
            LeagueAward selfAward = clubRank.selfAward;
            // Only an award with a positive amount counts; otherwise the season button is shown.
            if (selfAward != null && selfAward.Amount > 0)
            {
                view.isJieSuanHasAward = true;
                view.getBtnEnable = true;
            }
            else
            {
                view.isJieSuanHasAward = false;
                view.seasonBtnEnable = true;
            }
            
            LeagueAward myClubAward = clubRank.myClubAward;
            view.SetPrizePool(myClubAward.Type, myClubAward.Amount);

            // Rows for awardMemberCount are created only on the first settlement fill.
            view.GenerageJieSuanItems(clubRank.awardMemberCount);
            for (int i = 0; i < clubRank.awardMemberCount; i++)
            {
                ClubRankJieSuanItemView item = view.GetJieSuanItem(i);
                // info is declared inside the loop, so each avatar click handler captures its own
                // member.
                FriendInfo info = clubRank.GetMemberInAwardBoard(i);
                LeagueAward award = clubRank.GetMemberAward(i);
                item.avatar.SetAvatarID((int)info.AvatarId, info.UserId, info.AvatarUrl, false);
                item.avatar.vipLevel = info.VipLevel;
                item.avatar.touchableObject.SetClickEvent(()=>{
                    ProfileViewController.LoadPlayerProfileDialog(info.UserId, true, (friendInfo)=>{});
                });
                item.playerName = info.Name;
                item.point = info.Point;
                item.SetAward(award.Type, award.Amount);
            }

            FriendInfo myInfo = clubRank.selfInfoInAwardBoard;
            // The rank decides which settlement row the player's row replaces.
            this.view.rankAwardPanel.myJieSuanRank = myInfo.Rank;
            this.view.rankAwardPanel.myJieSuanPointNumber = myInfo.Point;
            if (selfAward != null)
                this.view.rankAwardPanel.SetMyAward(selfAward.Type, selfAward.Amount);
        }
        else
        {
            view.GenerageAwardItems();
            // Each entry is the first rank of a tier. A tier ends one before the next entry's
            // start, and the last tier ends at maxAwardRange. With starts [1, 4, 11] and a maximum
            // of 50, the tiers are 1-3, 4-10 and 11-50. The list must have at most six entries,
            // the number of tier rows built.
            List<int> rewardRankBeginList = clubRank.clubAwardRange;
            for (int i = 0; i < rewardRankBeginList.Count; i++)
            {
                ClubRankAwardItemView item = view.GetAwardItem(i);
                
                int rewardRankBegin = rewardRankBeginList[i];
                int rewardRankEnd = i != rewardRankBeginList.Count - 1 ?
                    rewardRankBeginList[i + 1] - 1 : clubRank.maxAwardRange;

                item.SetRankRange(rewardRankBegin, rewardRankEnd);
                                
                // The tier that contains the club's rank is highlighted and remembered for the
                // collect animation.
                if (clubRank.myClubRank >= rewardRankBegin && clubRank.myClubRank <= rewardRankEnd)
                {
                    item.isSelected = true;
                    _selectItem = item;
                }
                else
                {
                    item.isSelected = false;
                }

                // The award is looked up by the tier's first rank.
                LeagueAward award = ClubData.weeklyRank.GetClubAward(rewardRankBeginList[i]);
                item.SetAward(award.Type, award.Amount);
            }
        }
    }

    public void ShowGetAwardAnimation()
    {
        // Without a remembered tier row, no animation is played.
        if (_selectItem != null)
        {
            RewardAnimtionSetting animSetting = new RewardAnimtionSetting(); 
            animSetting.fromPos = _selectItem.transform.position;
            animSetting.hasMask = false;
            animSetting.type = _selectItem.awardType;
            TopBarController.topBarNew.ShowGetAnimation(animSetting);
        }
    }

    private void UpdateRankPanel()
    {
        // Unity cannot start a coroutine on an inactive object, so an inactive panel skips the
        // rebuild.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // Stops any rebuild still in progress, so two fills never interleave.
        StopAllCoroutines();
        StartCoroutine(RoutineUpdateRankPanel());
    }

    private void Clear()
    {
        // Resets both the list contents and the own-club row, and drops the highlight.
        view.rankPanel.hasClub = false;
        SelectClubRankItem(null);

        view.rankPanel.Clear();
        view.rankPanel.SetRankItemState(null, false);
        view.rankPanel.canShowSelfItem = false;
    }

    private IEnumerator RoutineUpdateRankPanel()
    {
        List<GuildInfo> topRankList = ClubData.weeklyRank.topClubs;
        // Clearing first removes the rows left from the previous response.
        Clear();
        if (hasClub)
        {
            // The own-club row is filled first from myClub, so it shows even when the club is
            // outside the top list.
            ClubRankItemView selfItem = view.rankPanel.SetRankItemState(null, false);
            SetRankPanelItem(selfItem, ClubData.weeklyRank.myClub);
            view.rankPanel.hasClub = true;
            view.rankPanel.canShowSelfItem = true;
        }
        if (topRankList != null)
        {
            IEnumerator<GuildInfo> rankInfos = topRankList.GetEnumerator();
            if (rankInfos != null)
            {
                int idx = 0;
                while (rankInfos.MoveNext())
                {
                    GuildInfo info = rankInfos.Current;
                    ClubRankItemView item = view.rankPanel.AddChatItem(info);
                    SetRankPanelItem(item, info);
                    // When the player's club appears in the list, the own-club row is tied to that
                    // list row and refilled from it.
                    if (hasClub && info.GuildID == ClubData.myClub.ID)
                    {
                        ClubRankItemView selfItem = view.rankPanel.SetRankItemState(item, true);
                        SetRankPanelItem(selfItem, info);
                        view.rankPanel.hasClub = true;
                    }

                    // idx is 0 at every check, so the test is always true. The routine therefore
                    // yields after each added row, spreading the list over frames.
                    if (idx++ == 0)
                    {
                        idx = 0;
                        yield return 0;
                    }
                }
                // Touch clip bounds are recomputed once, after all rows exist.
                view.rankPanel.UpdateChildrensTouchClipBounds();
            }
        }
    }

    private void SetRankPanelItem(ClubRankItemView item, GuildInfo info)
    {
        item.rankNumber = info.Rank;
        item.clubName = info.GuildName;
        item.clubID = info.GuildID;

        // A negative logo ID means no icon; any other ID loads the asset named "clubLogo_"
        // followed by the ID.
        if (info.LogoId < 0)
        {
            item.clubIcon = null;
        }
        else
        {
            item.clubIcon = ClubAssetManager.LoadLogo("clubLogo_" + info.LogoId);
        }

        item.setClubMember(info.Size, info.Capacity);
        item.clubPoint = info.Point;
        // Tapping a row announces the club, flips the card to the detail side and highlights the
        // row.
        item.SetClickEvent(()=>
        {
            ClubEvent.NotifySelectClubInRank(info);
            if (!view.cardRotateView.isRotatedToFront)
                view.cardRotateView.Rotate();

            SelectClubRankItem(item);
        });
    }

    private void SelectClubRankItem(ClubRankItemView item)
    {
        // The previous row is unhighlighted before switching, which keeps at most one highlight;
        // null clears it.
        if (_selectedClubRankItem != null)
            _selectedClubRankItem.isSelected = false;

        _selectedClubRankItem = item;
        if (_selectedClubRankItem != null)
        {
            _selectedClubRankItem.isSelected = true;
        }
    }

    void OnShowClubInfoComplete(GuildInfo info)
    {
        ClubEvent.NotifySelectClubInRank(info);
        if (!view.cardRotateView.isRotatedToFront)
            view.cardRotateView.Rotate();

        // There are three cases. The club may already have a row. Its rank may fall inside the top
        // list, so the row at rank - 1 is refilled. Otherwise it is outside the list and is shown
        // in the own-club row or in the separate searched-club row.
        ClubRankItemView item = view.rankPanel.GetClubRankItem(info);
        if (item != null)
        {
            FocusToClubRankItem(item);
        }
        else if(info.Rank >= 1 && info.Rank <= ClubData.weeklyRank.topClubCount)
        {
            item = view.rankPanel.GetClubRankItemByIndex(info.Rank - 1);
            if (item != null)
            {
            // For the player's own club, the own-club row is also tied to this list row.
            if (hasClub && info.GuildID == ClubData.myClub.ID)
            {
                ClubRankItemView selfItem = view.rankPanel.SetRankItemState(item, true);
                SetRankPanelItem(selfItem, info);
                view.rankPanel.hasClub = true;
                view.rankPanel.isJieSuan = false;
            }
            SetRankPanelItem(item, info);
                FocusToClubRankItem(item);
            }
        }
        else
        {
            //weekly rank not include your club rank
            if (hasClub)
            {
                if (info.GuildID == ClubData.myClub.ID)
                {
                    // The player's own club outside the top list is already shown by the own-club
                    // row, so it is only selected, not focused.
                    item = view.rankPanel.SetRankItemState(null, false);
                }
                else
                {
                    // Other clubs outside the list reuse one searched-club row, which each search
                    // overwrites.
                    item = view.rankPanel.searchedClubRankItem;
                    SetRankPanelItem(item, info);
                    FocusToClubRankItem(item);
                }
            }
            else
            {

                item = view.rankPanel.searchedClubRankItem;
                SetRankPanelItem(item, info);
                FocusToClubRankItem(item);
            }
        }
        SelectClubRankItem(item);
    }

    private void FocusToClubRankItem(ClubRankItemView item)
    {
        // Converts the row to its list index, which the rank panel scrolls to.
        int index = view.rankPanel.GetClubRankItemIndex(item);
        view.rankPanel.FocusToClubRankItem(index);
    }
}
