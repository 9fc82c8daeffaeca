/// <summary>
/// Controls the main menu's side bars. It shows the city for the selected tier, builds that tier's
/// race entries once league data syncs, reacts to MenuDirector page changes and runs the menu
/// tutorials for personal rank, reputation and city change. Static methods such as ChangeTier,
/// SimulateClickLeague, RaceCardClick, MoveRaceList and SetListTouchable reach the live instance
/// through static delegates that Awake subscribes to and OnDestroy removes. GoToTier is the central
/// path: it resets the right bar, sets its state from lock and car ownership and, only for an
/// unlocked tier with a car, requests the race list.
/// </summary>
public class MenuControl : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Maps each league shown for the current tier to its entry object. It is cleared on every
  /// GoToTier and refilled only in the sync callback, so lookups find nothing for locked or carless
  /// tiers.
  /// </summary>
  private System.Collections.Generic.Dictionary<RacingInfoWarper, UnityEngine.GameObject> _leagueEntrys = new System.Collections.Generic.Dictionary<RacingInfoWarper, UnityEngine.GameObject>();
  private bool _repTriggered;
  /// <summary>
  /// Set in OnEnable and cleared only in OnDestroy, so it stays true while the component is
  /// disabled but not destroyed. SetCityRankEntryAni checks it.
  /// </summary>
  private static bool _isActive;

  public static event System.Action eventOnChangeCity;

  public static event System.Action<int> eventOnTierChange;

  public static void ChangeTier(int tier)
  {
    if (MenuControl.eventOnTierChange == null)
      return;
    MenuControl.eventOnTierChange(tier);
  }

  private MenuUI menuUI
  {
    get
    {
      return this.GetComponent<MenuUI>();
    }
  }

  private void Awake()
  {
    this.menuUI.leftEntryBar.gameObject.AddComponent<MenuLeftBarControl>();
    // GoToTier is subscribed to eventOnTierChange before the starting tier is drawn. Later tier
    // changes arrive through that event and through UserProfile.onTierUpdate.
    MenuDirector.onPageChanged += new System.Action<MenuDirector.PageType, MenuDirector.PageType, object>(this.OnPageChanged);
    MenuControl.eventOnTierChange += new System.Action<int>(this.GoToTier);
    this.GoToTier(UserProfile.currentTier);
    // The city arrows raise eventOnChangeCity before changing UserProfile.currentTier, so
    // listeners still see the old tier.
    this.menuUI.rightEntryBar.selectCityBar.SetSwitchCityDownEvent((System.Action) (() =>
    {
      if (MenuControl.eventOnChangeCity != null)
        MenuControl.eventOnChangeCity();
      --UserProfile.currentTier;
    }));
    this.menuUI.rightEntryBar.selectCityBar.SetSwitchCityUpEvent((System.Action) (() =>
    {
      if (MenuControl.eventOnChangeCity != null)
        MenuControl.eventOnChangeCity();
      ++UserProfile.currentTier;
    }));
    this.menuUI.rightEntryBar.selectCityBar.cityRankEntry.SetEntryEvent((System.Action) (() => MenuDirector.ToPage(MenuDirector.PageType.PersonalRank, true, null)));
    this.menuUI.rightEntryBar.selectCityBar.SetReputationDownEvent((System.Action<TouchWrapper>) (w =>
    {
      HelpTip.Show(this.menuUI.rightEntryBar.selectCityBar.transform, StringConfig.GetString("TipsReputation"), (UnityEngine.Vector3) w.position);
      // While the reputation tutorial is active, pressing the reputation bar itself completes that
      // step.
      if (!this._repTriggered)
        return;
      this.CompleteRepTutrigger();
    }));
    this.menuUI.rightEntryBar.selectCityBar.SetReputationUpEvent((System.Action) (() => HelpTip.Hide()));
    MenuControl.onSimulateClickLeague += new System.Action<RacingInfoWarper>(this.OnSimulateClickLeague);
    UserProfile.onTierUpdate += new System.Action<int>(this.GoToTier);
    TutorialData.onTriggerActive += new System.Action<TutorialTriggerStep>(this.OnTriggerActive);
    TutorialData.onTriggerCompleted += new System.Action<TutorialTriggerStep>(this.OnTriggerDeactive);
    MenuControl.onCardClickEvent += new System.Action<TutorialTriggerStep, UnityEngine.GameObject>(this.SelectRace);
    MenuControl.eventMoveRaceList += new System.Action<float>(this.EventMoveRaceList);
    MenuControl.eventSetListTouchable += new System.Action<bool>(this.SetRightListTouch);
  }

  private void OnEnable()
  {
    MenuControl._isActive = true;
  }

  private void OnDestroy()
  {
    MenuDirector.onPageChanged -= new System.Action<MenuDirector.PageType, MenuDirector.PageType, object>(this.OnPageChanged);
    MenuControl.eventOnTierChange -= new System.Action<int>(this.GoToTier);
    MenuControl.onSimulateClickLeague -= new System.Action<RacingInfoWarper>(this.OnSimulateClickLeague);
    MenuControl.onCardClickEvent -= new System.Action<TutorialTriggerStep, UnityEngine.GameObject>(this.SelectRace);
    MenuControl.eventMoveRaceList -= new System.Action<float>(this.EventMoveRaceList);
    MenuControl.eventSetListTouchable -= new System.Action<bool>(this.SetRightListTouch);
    UserProfile.onTierUpdate -= new System.Action<int>(this.GoToTier);
    TutorialData.onTriggerActive -= new System.Action<TutorialTriggerStep>(this.OnTriggerActive);
    TutorialData.onTriggerCompleted -= new System.Action<TutorialTriggerStep>(this.OnTriggerDeactive);
    MenuControl._isActive = false;
  }

  /// <summary>
  /// Only PersonalRankEnter, ReputationEnter and ChangeCity are handled; any other step reaches the
  /// final return.
  /// </summary>
  private void OnTriggerActive(TutorialTriggerStep step)
  {
    if (step == TutorialTriggerStep.PersonalRankEnter)
    {
      // A TutorialBehaviour with isFlash makes the entry flash, and OnTriggerDeactive removes it
      // from the rank entry.
      this.menuUI.rightEntryBar.selectCityBar.cityRankEntry.gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
      TutriggerPersonalRankView.Load().Show();
    }
    else if (step == TutorialTriggerStep.ReputationEnter)
    {
      this._repTriggered = true;
      UnityEngine.GameObject      reputationBar = this.menuUI.rightEntryBar.selectCityBar.reputationBar;
      reputationBar.AddComponent<TutorialBehaviour>().isFlash = true;
      // Both a press on the bar and the tutorial view's callback lead to CompleteRepTutrigger.
      TutriggerReputationView.Load().Show((System.Action) (() => this.CompleteRepTutrigger()));
    }
    else
    {
      if (step != TutorialTriggerStep.ChangeCity)
        return;
      this.menuUI.rightEntryBar.selectCityBar.BeginCityTutorial();
      TutriggerChangeCityView.Load().ShowChangeCity();
    }
  }

  /// <summary>
  /// Finishes the reputation step: it clears the flag, marks the trigger done, removes the flashing
  /// behaviour and sets the bar's local z back to 0. If the personal rank step is not yet
  /// completed, it then chains straight into that tutorial.
  /// </summary>
  private void CompleteRepTutrigger()
  {
    this._repTriggered = false;
    UnityEngine.GameObject    reputationBar = this.menuUI.rightEntryBar.selectCityBar.reputationBar;
    TutorialData.CompleteTrigger(TutorialTriggerStep.ReputationEnter);
    TutorialBehaviour    tutorial = reputationBar.GetComponent<TutorialBehaviour>();
    if (tutorial != null)
    {
      tutorial.DestroySelf();
      UnityEngine.Vector3      localPosition = reputationBar.transform.localPosition;
      localPosition.z = 0.0f;
      reputationBar.transform.localPosition = localPosition;
    }
    if (TutorialData.IsTriggerCompleted(TutorialTriggerStep.PersonalRankEnter))
      return;
    this.menuUI.rightEntryBar.selectCityBar.cityRankEntry.gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
    TutriggerPersonalRankView.Load().Show();
  }

  private void OnTriggerDeactive(TutorialTriggerStep step)
  {
    if (step == TutorialTriggerStep.PersonalRankEnter)
    {
      TutorialBehaviour      tutorial = this.menuUI.rightEntryBar.selectCityBar.cityRankEntry.GetComponent<TutorialBehaviour>();
      if (!(tutorial != null))
        return;
      tutorial.DestroySelf();
    }
    else
    {
      if (step != TutorialTriggerStep.ChangeCity)
        return;
      this.menuUI.rightEntryBar.selectCityBar.CompleteChangeCityTutorial();
      // After the city tutorial, a player with no equipped car whose current-tier career is
      // unlocked is pointed at the dealership. Otherwise the tutorial view is closed.
      if (UserProfile.equipedCar == null && CareerData.GetCareerInTier(UserProfile.currentTier).isUnlocked)
      {
        this.menuUI.rightEntryBar.dealerShipBt.gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
        TutriggerChangeCityView.Load().ShowBuyCar();
      }
      else
        TutriggerChangeCityView.Load().DestroySelf();
    }
  }

  private void OnSimulateClickLeague(RacingInfoWarper w)
  {
    // Ignores leagues not built for the current tier, and locked ones, so a simulated click can
    // open neither.
    if (!this._leagueEntrys.ContainsKey(w) || !w.isUnlocked)
      return;
    this.menuUI.rightEntryBar.OpenLeague(this._leagueEntrys[w]);
  }

  private void SelectRace(TutorialTriggerStep step, UnityEngine.GameObject o)
  {
    this.menuUI.rightEntryBar.SelectLeague(o);
  }

  public void GoToTier(int tier)
  {
    bool           hasCar = GarageProfile.HasEquipedCar(tier);
    RacingTierWrapper    tierWrap = LeagueData.Instance.GetTierWrapper(tier);
    AudioController.Play("slideOut");
    // City string keys are one-based, so tier 0 shows CityName1.
    this.menuUI.rightEntryBar.selectCityBar.cityName = StringConfig.GetString("CityName" + (tier + 1));
    // The reputation bar is filled from UserProfile's current values, not from the tier argument.
    this.menuUI.rightEntryBar.selectCityBar.SetReputationBar(UserProfile.currentReputationLevel, UserProfile.currentTierReputation);
    this.menuUI.rightEntryBar.selectCityBar.currentCityTier = tier + 1;
    this._leagueEntrys.Clear();
    this.menuUI.rightEntryBar.RemoveAllEntrys();
    if (tierWrap.isUnlocked)
    {
      if (!hasCar)
        this.menuUI.rightEntryBar.state = MenuCityState.UnlockAndNocar;
      else
        this.menuUI.rightEntryBar.state = MenuCityState.Unlock;
    }
    else
      this.menuUI.rightEntryBar.state = MenuCityState.Lock;
    // Skipped for tier 0, where the key would be CityName0, so lockDes and buyCarTips keep their
    // earlier text.
    if (tier > 0)
    {
      this.menuUI.rightEntryBar.lockDes = string.Format(StringConfig.GetString("CityUnlockCondition"), StringConfig.GetString("CityName" + tier));
      this.menuUI.rightEntryBar.buyCarTips = string.Format(StringConfig.GetString("BuyCarTipsTitleDes"), StringConfig.GetString("CityName" + (tier + 1)));
    }
    int      maxUnlockedTier = CareerData.maxUnlockTier.tier;
    // The go button is enabled only while viewing the tier just above the highest unlocked one;
    // with maxUnlockedTier 2 it is on at tier 3. Its handler steps back one tier and loads that
    // career, reading currentTier at click time.
    this.menuUI.rightEntryBar.isGoButtonEnable = UserProfile.currentTier == maxUnlockedTier + 1;
    this.menuUI.rightEntryBar.SetGoEvent((System.Action) (() =>
    {
      AudioController.PlayButtonClick();
      --UserProfile.currentTier;
      CareerDirector.CheckCarAndLoad(UserProfile.currentTier);
    }));
    this.menuUI.rightEntryBar.SetDealShipEvent((System.Action) (() =>
    {
      AudioController.PlayButtonClick();
      // The tier number is cast to a collection id to pick a random car of this tier for the booth
      // scene.
      CarProfile    car   = new CarProfile(GameConfig.Instance.CarCollection.RandomInT((CarDataCollection.Collection) tier).id, true);
      BoothController.displayCarID = car.typeID;
      SceneController.ToScene(SceneController.Type.Booth, null, true, SceneLoadType.Scene);
    }));
    // Locked tiers and tiers without an equipped car stop here, leaving the list empty.
    if (!tierWrap.isUnlocked || !hasCar)
      return;
    this.GenerateLeagueRaces(tier);
    this.SetCityRankEntry(tier);
  }

  private void GenerateLeagueRaces(int tier)
  {
    RacingTierWrapper tierInfo = LeagueData.Instance.GetTierWrapper(tier);
    // The sync completes later. The callback drops its result if the player has moved to another
    // tier in the meantime, so a late reply does not fill the wrong city.
    tierInfo.SyncFromServer((System.Action) (() =>
    {
      if (tier != UserProfile.currentTier)
        return;
      // Entries are added in display order: career, PVP, 3v3 if unlocked, then rank and
      // elimination leagues in the order tierInfo.Keys yields them. Layout runs once, after all
      // entries are added.
      MenuCareerRaceEntryView careerRaceEntryView = this.menuUI.rightEntryBar.AddCareerRaceEntry();
      careerRaceEntryView.gameObject.AddComponent<MenuCareerEntryControl>();
      careerRaceEntryView.progressPercent = CareerData.GetCareerInTier(UserProfile.currentTier).progress;
      this.menuUI.rightEntryBar.AddPVPRaceEntry(!PVPController.isPVPUnlocked).gameObject.AddComponent<MenuPVPEntryControl>().Setup();
      if (Race3v3Data.racingInfo != null && Race3v3Data.racingInfo.isUnlocked)
        this.menuUI.rightEntryBar.Add3v3RaceEntry(Race3v3Data.isRaceLocked).gameObject.AddComponent<MenuRace3v3EntryControl>().Setup(false);
      foreach (int key in tierInfo.Keys)
      {
        RacingInfoWarper leagueInfo = tierInfo.GetLeagueInfo(key);
        if (leagueInfo.raceType == Lantevan.Jallabex.Protocol.Race.RacingType.RankRace)
        {
          MenuRankRaceEntryView rankRaceEntry = this.menuUI.rightEntryBar.AddRankRaceEntry(!leagueInfo.isUnlocked);
          rankRaceEntry.gameObject.AddComponent<MenuRankRaceEntryControl>().Setup(leagueInfo);
          rankRaceEntry.imageColor = leagueInfo.color;
          // Dictionary.Add throws on a key already present, so each league info must appear only
          // once per build.
          this._leagueEntrys.Add(leagueInfo, rankRaceEntry.gameObject);
        }
        else if (leagueInfo.raceType == Lantevan.Jallabex.Protocol.Race.RacingType.Elimination)
        {
          MenuEliminationRaceEntryView eliminationRaceEntry = this.menuUI.rightEntryBar.AddEliminationRaceEntry(!leagueInfo.isUnlocked);
          eliminationRaceEntry.gameObject.AddComponent<EliminationEntryControl>().Setup(leagueInfo);
          this._leagueEntrys.Add(leagueInfo, eliminationRaceEntry.gameObject);
        }
      }
      this.menuUI.rightEntryBar.Layout();
    }));
  }

  private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
  {
    // The first switch undoes the page being left and the second sets up the target. The settings
    // item is on only while Main is shown, whatever page the change comes from.
    switch (from)
    {
      case MenuDirector.PageType.Activity:
      case MenuDirector.PageType.DailyTask:
        this.menuUI.leftEntryBar.Hide();
        break;
      case MenuDirector.PageType.Main:
        this.menuUI.leftEntryBar.Hide();
        this.menuUI.rightEntryBar.Hide();
        break;
    }
    TopBarController.topBarNew.topBar.settingBackItem.isSettingOn = false;
    switch (to)
    {
      case MenuDirector.PageType.Activity:
      case MenuDirector.PageType.DailyTask:
        this.menuUI.isMaskShow = false;
        this.menuUI.leftEntryBar.Show();
        break;
      case MenuDirector.PageType.RankRace:
        this.menuUI.isMaskShow = false;
        this.menuUI.rightEntryBar.Hide();
        break;
      case MenuDirector.PageType.Main:
        this.menuUI.isMaskShow = true;
        this.menuUI.leftEntryBar.Show();
        this.menuUI.rightEntryBar.Show();
        TopBarController.topBarNew.topBar.settingBackItem.isSettingOn = true;
        this.SetCityRankEntry(UserProfile.currentTier);
        AudioController.Play("slideOut");
        break;
      default:
        this.menuUI.isMaskShow = false;
        break;
    }
    // On the Elimination page the bag, chat, oil and player info items ignore clicks; every other
    // page turns them back on.
    if (to == MenuDirector.PageType.Elimination)
      this.SetTopBar(false);
    else
      this.SetTopBar(true);
  }

  private void SetTopBar(bool enable)
  {
    TopBarController.topBarNew.topBar.bagItem.canDoClickEvent = enable;
    TopBarController.topBarNew.topBar.chatItem.canDoClickEvent = enable;
    TopBarController.topBarNew.topBar.oilItem.canDoClickEvent = enable;
    TopBarController.topBarNew.topBar.playerInfoItem.canDoClickEvent = enable;
  }

  /// <summary>
  /// The private delegate behind SimulateClickLeague, which Awake subscribes to.
  /// </summary>
  private static System.Action<RacingInfoWarper> onSimulateClickLeague;

  public static void SimulateClickLeague(RacingInfoWarper raceInfo)
  {
    if (MenuControl.onSimulateClickLeague == null)
      return;
    MenuControl.onSimulateClickLeague(raceInfo);
  }

  /// <summary>
  /// This is a public field, so code can assign or invoke it directly as well as through
  /// RaceCardClick.
  /// </summary>
  public static System.Action<TutorialTriggerStep, UnityEngine.GameObject> onCardClickEvent;

  public static void RaceCardClick(TutorialTriggerStep step, UnityEngine.GameObject o)
  {
    if (MenuControl.onCardClickEvent == null)
      return;
    MenuControl.onCardClickEvent(step, o);
  }

  private static event System.Action<float> eventMoveRaceList;

  private static event System.Action<bool> eventSetListTouchable;

  private void SetRightListTouch(bool isTouchable)
  {
    this.menuUI.rightEntryBar.isTouchable = isTouchable;
  }

  public static void SetListTouchable(bool isTouchable)
  {
    if (MenuControl.eventSetListTouchable == null)
      return;
    MenuControl.eventSetListTouchable(isTouchable);
  }

  private void EventMoveRaceList(float x)
  {
    // Pulls the list back inside the range -130.5 to 300. An x of 350 moves it by -50 and an x of
    // -200 moves it by 69.5; values in between leave it alone.
    if (x > 300.0)
      this.menuUI.rightEntryBar.MoveList(300f - x);
    else if (x < -130.5)
      this.menuUI.rightEntryBar.MoveList(-130.5f - x);
  }

  public static void MoveRaceList(float x)
  {
    if (MenuControl.eventMoveRaceList == null)
      return;
    MenuControl.eventMoveRaceList(x);
  }

  /// <summary>
  /// Guards on the current tier. SetCityRankEntryAni checks the tier again and also requires
  /// _isActive before setting isJieSuan whenever a daily or weekly city rank award exists.
  /// </summary>
  private void SetCityRankEntry(int tier)
  {
    if (tier != UserProfile.currentTier)
      return;
    this.SetCityRankEntryAni(tier);
  }

  private void SetCityRankEntryAni(int tier)
  {
    if (!MenuControl._isActive || tier != UserProfile.currentTier)
      return;
    this.menuUI.rightEntryBar.selectCityBar.cityRankEntry.isJieSuan = CityRankData.hasDailyAward(tier) || CityRankData.hasWeeklyAward(tier);
  }
}
