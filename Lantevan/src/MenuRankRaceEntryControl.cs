/*
 * Drives one rank-race entry card in the menu. It fills the card's view from a race wrapper, keeps
 * rank, award and timers current, and replays tutorial hints. Setup is the central path. It is
 * called from outside, from OnEnable with a fresh wrapper from LeagueData, from OnRankEnd when a
 * matching race arrives, and from timer callbacks after ReqFromServer. _raceInfo holds the latest
 * wrapper, and the rank handlers and OnEnable return early while it is null. Tutorial triggers
 * that arrive while the object is inactive are stored and replayed on the next enable.
 */
using System.Collections;
using Lantevan.JallaBex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using System.Collections.Generic;

public class MenuRankRaceEntryControl : MonoBehaviour
{
    #region Private Member

    /// <summary>
    /// Wrapper from the latest Setup or OnRankEnd. It is read by every view callback registered in
    /// Setup.
    /// </summary>
    private RacingInfoWarper _raceInfo;
    /// <summary>
    /// Pending tutorial trigger, set by OnTriggerActive while the object is inactive and consumed
    /// by OnEnable.
    /// </summary>
    private bool _hasTrigger;
    private TutorialTriggerStep _step;

    #endregion

    #region Method

    /// <summary>
    /// These subscriptions last for the object's lifetime and are removed in OnDestroy. onRankEnd
    /// is handled separately, only while enabled.
    /// </summary>
    private void Awake()
    {
        view.imageBG = LeagueImageAssetManager.LoadImage("imageRank");
        MenuDirector.onPageChanged += OnPageChanged;
        TutorialData.onTriggerActive += OnTriggerActive;
        LeagueEvent.onRankDown += OnRankDown;
    }

    private void OnDestroy()
    {
        MenuDirector.onPageChanged -= OnPageChanged;
        TutorialData.onTriggerActive -= OnTriggerActive;
        LeagueEvent.onRankDown -= OnRankDown;
    }

    /// <summary>
    /// Re-fetches the wrapper by tier and raceInfoID so the card reflects data changed while
    /// hidden. If the lookup fails, the card keeps its old state and any pending trigger stays
    /// stored.
    /// </summary>
    private void OnEnable()
    {
        LeagueEvent.onRankEnd += OnRankEnd;
        if (_raceInfo == null) return;
        var wrapper = LeagueData.Instance.GetRacingInfoWrapper(_raceInfo.tier, _raceInfo.raceInfoID);
        if (wrapper == null) return;
        Setup(wrapper);
        if (_hasTrigger)
        {
            // Replayed after Setup so the award-type check reads the refreshed wrapper.
            OnTriggerActiveCoroutine(_step);
            _hasTrigger = false;
        }
    }

    private void OnDisable()
    {
        LeagueEvent.onRankEnd -= OnRankEnd;
    }

    private void OnRankDown(RacingInfoWarper w)
    {
        if (_raceInfo == null) return;
        // Matches either the same instance or a different instance carrying the same raceUUID.
        if (_raceInfo == w || _raceInfo.raceUUID == w.raceUUID)
        {
            UpdateMyRankAndAward();
        }
    }

    private void OnRankEnd(RacingInfoWarper wrapper)
    {
        // Cards with no race yet, or whose race has no UUID, ignore rank-end events.
        if (_raceInfo == null || _raceInfo.raceUUID == null) return;
        if (wrapper.raceUUID != _raceInfo.raceUUID)
        {
            Debug.LogWarning("raceUUID is different! wrapper.raceUUID = " + wrapper.raceUUID + " || _raceInfo.raceUUID = " + _raceInfo.raceUUID);
            return;
        }
        // The incoming instance replaces the stored one, so later callbacks act on it.
        _raceInfo = wrapper;
        Setup(_raceInfo);
    }

    private void UpdateMyRankAndAward()
    {
        view.currentRank = _raceInfo.myRank;
        // Without an award, the card shows the main award type with value 0, the chest type of the
        // rank-1 chest award, and chest level 0.
        if (_raceInfo.myAward == null)
        {
            view.SetMyAward(new RaceRewardWrapper(_raceInfo.mainAwardType, 0, BagUtil.GetChestType(_raceInfo.GetRankChestAward(1)), 0));
        }
        else
        {
            view.SetMyAward(new RaceRewardWrapper(_raceInfo.mainAwardType, _raceInfo.GetMyAwardValue(), BagUtil.GetChestType(_raceInfo.GetMyChestAward()), BagUtil.GetChestLevel(_raceInfo.GetMyChestAward())));
        }
    }

    /// <summary>
    /// Returns before storing the wrapper when the GameObject has no MenuRankRaceEntryView.
    /// </summary>
    public void Setup(RacingInfoWarper wrapper)
    {
        if (view == null) return;
        _raceInfo = wrapper;
        var config = wrapper.ToRankRaceConfig();

        view.detailView.HideSelectCarList();
        view.state = config.state;
        view.title = config.title;

        view.isLock = !wrapper.isUnlocked;
        var unlockNPC = CareerData.GetCareerInTier(wrapper.unlockNPCTier);
        view.SetLockMaskDownEvent(w =>
        {
            // Tier and index are shown one-based. For example, unlockNPCTier 0 reads the string
            // key "CityName1".
            var opponentName = StringConfig.GetString("CityName" + (wrapper.unlockNPCTier + 1));
            var title = string.Format(StringConfig.GetString("UnlockConditionList"), wrapper.unlockNPCIndex+1, opponentName);
            HelpTip.Show(view.transform, title, w.position);
        });
        view.SetLockMaskUpEvent(() =>
        {
            HelpTip.Hide();
        });

        view.SetDetailTitle(config.level, config.gloryMin, config.gloryMax);
        UpdateMyRankAndAward();

        view.SetRankAward(1, config.firstReward);
        view.SetRankAward(2, config.secondReward);
        view.SetRankAward(3, config.thirdReward);

        // Countdowns run only for unlocked races. When Upcomming ends, the race is refetched and
        // Setup rebuilds the card. When Racing ends, only the view switches to Caculating, with no
        // server request. Caculating and Finished count down with no action. Any other state uses
        // the upcoming-style countdown and then refreshes.
        if (wrapper.isUnlocked)
        {
            if (config.state == RankRaceState.Upcomming)
            {
                view.StartNormalTimeCount(config.timeSpan, () =>
                {
                    _raceInfo.ReqFromServer(false, () =>
                    {
                        Setup(_raceInfo);
                    });
                });
            }
            else if (config.state == RankRaceState.Racing)
            {
                view.StartNormalTimeCount(config.timeSpan, () =>
                {
                    view.state = RankRaceState.Caculating;
                });
            }
            else if (config.state == RankRaceState.Caculating || config.state == RankRaceState.Finished)
            {
                view.StartNormalTimeCount(config.timeSpan, () =>
                {
                });
            }
            else
            {
                view.StartUpcommingTimeCount(config.timeSpan, () =>
                {
                    _raceInfo.ReqFromServer(false, () =>
                    {
                        Setup(_raceInfo);
                    });
                });
            }
        }

        // The race button and the view button both end in config.onGo.
        view.SetRaceEvent(config.onGo);
        view.SetViewEvent(() =>
        {
            config.onGo();
        });
        view.SetHelpEvent(() =>
        {
            HelpCenter.LoadLadder();
        });

        // Maps the main award type to its tutorial step. Other award types only play the sound.
        view.SetCardClickEvent(() =>
        {
            if (_raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Coin)
            {
                MenuControl.RaceCardClick(TutorialTriggerStep.DollarRankRace, gameObject);
            }
            else if (_raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Gold)
            {
                MenuControl.RaceCardClick(TutorialTriggerStep.GoldRankRace, gameObject);
            }
            else if (_raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Chest)
            {
                MenuControl.RaceCardClick(TutorialTriggerStep.MaterialRankRace, gameObject);
            }
            AudioController.Play("slide");
        });
        // The car list is built only once. Later Setup calls keep the items, and their callbacks
        // act on the wrapper from the latest Setup call.
        if (view.detailView.selectCarListView.itemCountInList <= 0)
        {
            var carList = GarageProfile.GetCars(UserProfile.currentTier);
            for (var i = 0; i < carList.Count; i++)
            {
                var profile = carList[i];
                view.AddCarItem(profile, typeID =>
                {
                    _raceInfo.SetEquipedCar(profile.uuid);
                    view.SelectCar(GarageProfile.FindCar(typeID));
                });
            }
        }
        // An Upcomming race always takes the profile's equipped car and writes it into the
        // wrapper. Other states keep the wrapper's car when one is already set.
        if (UserProfile.equipedCar != null)
        {
            if (config.state == RankRaceState.Upcomming)
            {
                view.SelectCar(UserProfile.equipedCar);
                wrapper.SetEquipedCar(UserProfile.equipedCar.uuid);
            }
            else
            {
                if (wrapper.equipedCar == null)
                {
                    view.SelectCar(UserProfile.equipedCar);
                    wrapper.SetEquipedCar(UserProfile.equipedCar.uuid);
                }
                else
                {
                    view.SelectCar(wrapper.equipedCar);
                }
            }
        }

        view.SetRaceTips(wrapper.isHalfMile, wrapper.noPrompt, wrapper.noNitrous);

        var rep = wrapper.reputationLevel;
        var tier = wrapper.tier;
        // Glory thresholds for the current and next reputation level. The level is shown
        // one-based: rep 2 shows level 3 with the thresholds of levels 2 and 3.
        var range0 = LevelAndGloryData.GetUpgradeReputation(tier, rep);
        var range1 = LevelAndGloryData.GetUpgradeReputation(tier, rep + 1);
        view.SetDetailTitle(rep + 1, range0, range1);
        view.detailView.oilCost = wrapper.oilCost;
    }

    #region New Tutorial

    /// <summary>
    /// Only the card whose main award type fits the step reacts: Coin to DollarRankRace, Gold to
    /// GoldRankRace, Chest to MaterialRankRace.
    /// </summary>
    private void OnTriggerActiveCoroutine(TutorialTriggerStep step)
    {
        if (step == TutorialTriggerStep.DollarRankRace && _raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Coin)
        {
            StartCoroutine(ShowTutriggerView());
        }
        else if (step == TutorialTriggerStep.GoldRankRace && _raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Gold)
        {
            StartCoroutine(ShowTutriggerView());
        }
        else if (step == TutorialTriggerStep.MaterialRankRace && _raceInfo.mainAwardType == Lantevan.JallaBex.Protocol.Common.AwardType.Chest)
        {
            StartCoroutine(ShowTutriggerView());
        }
    }

    private IEnumerator ShowTutriggerView()
    {
        // Half-second delay before the checks. The hint is skipped if the detail panel is open or
        // the race is locked.
        yield return new WaitForSeconds(0.5f);
        if (view.isDetaiShow || !_raceInfo.isUnlocked)
            yield break;
        var pos = view.transform.position;
        // Scrolls the race list to this card's x, then waits one frame so the move applies before
        // the position is read again for the hint.
        MenuControl.MoveRaceList(pos.x);
        yield return 0;

        TutriggerMenuRaceUnlockView.Load().Show(new Vector2(view.transform.position.x, view.transform.position.y), _raceInfo.raw.ConfigHeader.Title);
    }

    private void OnTriggerActive(TutorialTriggerStep step)
    {
        // StartCoroutine needs an active GameObject, so inactive cards store the step. Only the
        // latest step is kept.
        if (this.gameObject.activeInHierarchy)
        {
            OnTriggerActiveCoroutine(step);
        }
        else
        {
            _hasTrigger = true;
            _step = step;
        }
    }

    #endregion
    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        // Hides the daily rank UI when leaving the RankRace page and shows it when entering.
        if (from == MenuDirector.PageType.RankRace)
        {
            DailyRankUI.HideView();
        }
        if (to == MenuDirector.PageType.RankRace)
        {
            DailyRankUI.ShowView();
        }
    }

    #endregion

    #region Property

    /// <summary>
    /// Looked up with GetComponent on every access; nothing is cached.
    /// </summary>
    public MenuRankRaceEntryView view
    {
        get { return GetComponent<MenuRankRaceEntryView>(); }
    }

    #endregion
}
