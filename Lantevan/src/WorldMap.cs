/*
 * Builds the world map screen. Awake loads the event prefabs and wires the top bar, the training
 * button and the controller delegates. It then creates the challenge, random and offer-wall event
 * views under the Background transform. Start shows the chat bar, task entry and top bar, and
 * Setup later fills the challenge panel, shows both challenge events and lays out one bar per
 * league before telling the controller loading is done. Setup relies on both challenge views that
 * Awake created. OnDestroy removes the delegates added in Awake.
 */
using UnityEngine;

using System.Collections.Generic;


using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceRandom;
using Lantevan.Jallabex.Protocol.RaceChallenge;

using Lantevan.JallaBex.Protocol.Common;

public class WorldMap : MonoBehaviour {
    [SerializeField]
    private GameObject _challengeEventTemplate;
    private GameObject _eventBarPrefab;
    private GameObject _challengeEventPrefab;
    private GameObject _randomEventPrefab;
    
    //-----TopUI---------
    private TopBar _topBar;
    
    //-----背景---------
    private Transform _background;
    
    [SerializeField]
    private Sprite _trainingSprite;
    [SerializeField]
    private TouchableObject _training;
    /// <summary>
    /// The training down handler sets this and its up handler clears it. OnMoveStart reads it to
    /// end a press when the map begins to move.
    /// </summary>
    private bool _isAnyPressed;
    
    //-----LoadingCircle---------
    [SerializeField]
    private LoadingCircle _loadingCircle;

    //----------- ChallengeEvent -------------------
    private Dictionary<int, WorldEventView> _events = new Dictionary<int, WorldEventView>();
    
    /// <summary>
    /// Holds whichever of the two challenge views was selected last, so OnChallengeEventUnselected
    /// knows whose light circle to hide.
    /// </summary>
    private WorldChallengeEventView _challengeEventFriend;
    private WorldChallengeEventView _challengeEventFriendDefenser;
    private WorldChallengeEventView _challengeEvent;
    
    public WorldChallengePanelView challengePanel;
    
    //------------- RandomEvent ------------------
    private WorldRandomEventView _randomEvent;
    public WorldRandomPanelView randomPanel;
    
    /// <summary>
    /// Set only for an unlocked DailyLadder league, and _starCupTransform only for an unlocked
    /// General one. Otherwise they stay null, and so do the cup and starCup properties.
    /// </summary>
    private Transform _cupTransform;
    private Transform _starCupTransform;
    
    //----------------主线---------------
    [SerializeField]
    private GameObject taskUIController;
    
    //----------- NgGui --------------------
    private ChatControlPanelView _bottomUI;
    
    //----------- Task --------------------
    private MainTaskEntryView taskEntry;
    
    private GameObject _offerWallEventPrefab;
    
    private WorldOfferWallEventView _offerWallEvent;
    
    /// <summary>
    /// The prefabs must load before the Create methods below instantiate them, and _background must
    /// be found before they parent views to it.
    /// </summary>
    private void Awake() {
        _challengeEventPrefab = UIPrefabManager.Load("WorldUI/ChallengeEvent");
        _eventBarPrefab = UIPrefabManager.Load("WorldUI/EventBar");
        _randomEventPrefab =  UIPrefabManager.Load("WorldUI/RandomEvent");
        _offerWallEventPrefab = UIPrefabManager.Load("WorldUI/OfferWallEvent");
        
        _topBar = TopBarController.Instance;
        // true shows the my-car (back) button and hides the setting button.
        _topBar.showMyCarButton = true;
        // Each delegate subscribed here is unsubscribed in OnDestroy, so a destroyed map gets no
        // further callbacks.
        WorldMapController.delegateOnEventUnSelected += OnChallengeEventUnselected;
        _topBar.SetBackEvent(() => { SceneController.Back(); });
        _background = transform.Find("Background");
        WorldMapTouch.delegateOnMoveStart += OnMoveStart;
        // A click does nothing while CanClickCareerRaceButton is false; otherwise it notifies the
        // controller and then goes to the Career page.
        _training.SetClickEvent(() => {
            if (!WorldMapController.CanClickCareerRaceButton) {
                return;
            }
            WorldMapController.ClickCareerRacing();
            MenuDirector.ToPage(MenuDirector.PageType.Career);
        });
        
        _training.SetDownEvent (() => {
            _isAnyPressed = true;
            // While held, the sprite scales to 0.84; the up handler puts it back to 0.7.
            _trainingSprite.transform.localScale = new Vector3 (0.84f, 0.84f, 1f);
            return false;
        });
        
        _training.SetUpEvent (
            () => {
                _isAnyPressed = false;
                _trainingSprite.transform.localScale = new Vector3 (0.7f, 0.7f, 1f);
            }
        );
        
        _trainingSprite.transform.Find("Title").GetComponent<NativeTextSprite>().text = StringConfig.GetString("CareerRacing");
        
        CreateChallengeEvent();
        CreateRandomEvent();
        
        CreateOfferWallEvent();
        _bottomUI = ChatAssemblyController.Load();
        WorldMapController.delegateOnEventSelected += OnEventSelected;
        taskEntry = TaskController.LoadMainTaskEntry();
        
        PushClaimController.ShowSaleDialog();
    }

    /// <summary>
    /// The bottom UI and task entry were loaded in Awake, so Start can show and place them.
    /// </summary>
    private void Start() {
        _bottomUI.Show();
        _bottomUI.canPullResetPoint = false;
        _bottomUI.SetPullBtnPos(new Vector2(280.5f, 50));
        taskEntry.Show(130f);
        // The top bar is placed at y 242, z -100 through the 2D camera's FitPosition.
        _topBar.transform.localPosition = Camera2D.instance.FitPosition(new Vector3(0f, 242f, -100f));
        _topBar.Show();
    }
    
    private void OnDestroy() {
        WorldMapController.delegateOnEventUnSelected -= OnChallengeEventUnselected;
        
        CarShotManager.ReleaseGarageShots();
        
        WorldMapTouch.delegateOnMoveStart -= OnMoveStart;
        WorldMapController.delegateOnEventSelected -= OnEventSelected;
    }
    
    #region Loading
    public LoadingCircle loadingCircle {
        get {
            return _loadingCircle;
        }
    }
    #endregion
    
    #region TouchEvent
    /// <summary>
    /// Ends a training press when the map starts dragging; only the up handler clears
    /// _isAnyPressed.
    /// </summary>
    private void OnMoveStart(TouchWrapper t) {
        if (_isAnyPressed) {
            _training.NotifyUp(t);
        }
    }
    #endregion
    
    #region Setup
    
    /// <summary>
    /// Friend defense users get Accept, friend fight users Wait and friend idle users Challenge,
    /// and random defense and idle users are sorted the same way. The avatar user is the first
    /// defense user, or the first idle user if there are none; fight users never count. For
    /// example, with no defense users and idle users A and B, defenser becomes A.
    /// </summary>
    public void Setup() {
        SimpleChallegeBean defenser = null;
        foreach (var user in ChallengeController.GetFriendDefenseIterator()) {
            var item = challengePanel._friends.AddChallengeInfoItem(user, ChallengeInfoItemView.Status.Accept);
            // C# foreach gives each pass a fresh user variable, so each button's closure targets
            // its own user.
            item.SetAcceptEvent(() => {
                EffectManager.PlayOilEffect(delegate() {
                    ChallengeController.DefendTo(user);
                });
            });
            if(defenser == null) {
                defenser = user;
            }
        }
        
        foreach (var user in ChallengeController.GetFriendFightIterator()) {
            challengePanel._friends.AddChallengeInfoItem(user, ChallengeInfoItemView.Status.Wait);
        }

        foreach (var user in ChallengeController.GetFriendIdleIterator()) {
            var item = challengePanel._friends.AddChallengeInfoItem(user, ChallengeInfoItemView.Status.Challenge);
            item.SetChallengeEvent(() => {
                EffectManager.PlayOilEffect(delegate() {
                    // The last argument is true for friend fights and false for random ones below.
                    ChallengeController.FightTo(user.userId, user.carId, true);
                });
            });
            if(defenser == null) {
                defenser = user;
            }
        }
        
        foreach(var detail in ChallengeController.GetFriendHistroy()) {
            challengePanel._friendHistory.AddWorldHistoryItem(detail);
        }
        
        SimpleChallegeBean randomDefenser = null;
        foreach(var user in ChallengeController.GetRandomDefenseIterator()) {
            var item = challengePanel._enemies.AddChallengeInfoItem(user, ChallengeInfoItemView.Status.Accept);
            item.SetAcceptEvent(() => {
                EffectManager.PlayOilEffect(delegate() {
                    ChallengeController.DefendTo(user);
                });
            });
            if(randomDefenser == null) {
                randomDefenser = user;
            }
        }
        
        foreach(var user in ChallengeController.GetRandomIdleIterator()) {
            var item = challengePanel._enemies.AddChallengeInfoItem(user, ChallengeInfoItemView.Status.Challenge);
            item.SetChallengeEvent(() => {
                EffectManager.PlayOilEffect(delegate() {
                    ChallengeController.FightTo(user.userId, user.carId, false);
                });
            });
            if(randomDefenser == null) {
                randomDefenser = user;
            }
        }
        
        foreach(var detail in ChallengeController.GetRandomHistory()) {
            challengePanel._challengeHistory.AddWorldHistoryItem(detail);
        }
        
        _challengeEvent.barView = ChallengeController.opponentLeft;
        _challengeEvent.cupView = ChallengeController.playerPointAward;
        var lockC = WorldEventUnlockCondition.locked;
        // The world challenge event is only shown when this flag is true; otherwise it stays as
        // CreateChallengeEvent left it, inactive.
        if(lockC) {
            _challengeEvent.Show(new Vector3(-222.5f, -68.5f, -2f), 0);
            if(randomDefenser != null) {
                _challengeEvent.contentIcon.SetAvatarID((int)randomDefenser.avatarId, randomDefenser.userId, randomDefenser.avatarUrl);
            }
        }
        
        _challengeEventFriend.barView = ChallengeController.friendOpponentLeft;
        _challengeEventFriend.cupView = ChallengeController.friendPointAward;
        // The friend event is always shown, at the same position CreateChallengeEvent already gave
        // it.
        _challengeEventFriend.Show(new Vector3(299.5f, -70.5f, -2f), 0);
        if(defenser != null) {
           _challengeEventFriend.contentIcon.SetAvatarID((int)defenser.avatarId, defenser.userId, defenser.avatarUrl);
        }
        
        // index goes up once per league, so each bar's show delay is 0.2 times its order. The
        // third league, index 2, gets 0.4.
        int index = 0;
        WorldSetting.ForEachLeague(league => {
            OnLeagueCreate(index++, league);
        });
        
        // Focus and LoadDone run only after every view and league bar is placed.
        WorldMapController.Focus();
        
        WorldMapController.LoadDone();
    }
    #endregion
    
    #region Handle League
    private void OnLeagueCreate(int index, LeagueSetting setting) {
        // A league unlocks once vipLevel reaches its minimum level; equality unlocks it.
        bool isUnlock = setting.MinGradeLv <= UserProfile.vipLevel;
        // A locked league still gets a bar, greyed and labelled with its required level.
        WorldEventView eventView = null;
        if(_events.ContainsKey(setting.LeagueID)) {
            eventView = _events[setting.LeagueID];
        }else {
            eventView = (Instantiate(_eventBarPrefab) as GameObject).GetComponent<WorldEventView>();
        }
        eventView.SetRacingInfo(setting);
        eventView.transform.parent = _background;
        if(!isUnlock) {
            eventView.IsInGrey = true;
            eventView.NewRaceNumber = setting.MinGradeLv;
        }
        eventView.gameObject.SetActive(true);
        // Only one badge shows. Hurry (a tier starts soon) outranks Award, and Award outranks Lost.
        eventView.SetSymbolType = setting.IsHappeningLeague ? WorldEventView.SymbolType.Hurry : setting.IsToAward ? WorldEventView.SymbolType.Award : setting.IsExit ? WorldEventView.SymbolType.Lost : WorldEventView.SymbolType.None;
        // HasEventHappenForLeague is read before RemoveEventHappenForLeague runs for the same
        // league.
        eventView.Show(new Vector3(setting.LastScrollPosition.x, setting.LastScrollPosition.y, -2f), 0.2f * index, setting.IsHappeningLeague, WorldSetting.HasEventHappenForLeague(setting.LeagueID));
        WorldSetting.RemoveEventHappenForLeague(setting.LeagueID);
        if(setting.Type == RacingType.DailyLadder && isUnlock) {
            _cupTransform = eventView.transform;
        }else if(setting.Type == RacingType.General && isUnlock) {
            _starCupTransform = eventView.transform;
        } 
    }
    #endregion
    
    #region Create ChallengeEvent
    /// <summary>
    /// Both challenge views come from one prefab. The world one starts inactive until Setup, while
    /// the friend one is active at once at a fixed position.
    /// </summary>
    private void CreateChallengeEvent() {
        var locked = WorldEventUnlockCondition.locked;
        var lockedFriend = WorldEventUnlockCondition.lockedFriend;
        
        _challengeEvent = (Instantiate(_challengeEventPrefab) as GameObject).GetComponent<WorldChallengeEventView>();
        _challengeEvent.transform.parent = _background;
        _challengeEvent.barView = 0;
        _challengeEvent.cupView = 0;
        _challengeEvent.titleIsLeft = true;
        _challengeEvent.title = StringConfig.GetString("ChallengeWorld");
        // Selecting records this view as the current one, then opens the panel with true for the
        // world list; the friend view passes false.
        _challengeEvent.SetSelectEvent(() => {
            _challengeEventFriendDefenser = _challengeEvent;
            challengePanel.Show(true);
        });
        // Locked is the inverse of the flag. A true locked means the event is open.
        _challengeEvent.locked = !locked;
        _challengeEvent.lockTitle = WorldEventUnlockCondition.level;
        _challengeEvent.gameObject.SetActive(false);
        
        lockedFriend = WorldEventUnlockCondition.lockedFriendDefense;
        _challengeEventFriend = (Instantiate(_challengeEventPrefab) as GameObject).GetComponent<WorldChallengeEventView>();
        _challengeEventFriend.transform.parent = _background;
        _challengeEventFriend.transform.localPosition = new Vector3(299.5f, -70.5f, -2f);
        _challengeEventFriend.barView = 0;
        _challengeEventFriend.cupView = 0;
        _challengeEventFriend.titleIsLeft = false;
        _challengeEventFriend.title = StringConfig.GetString("ChallengeFriends");
        _challengeEventFriend.SetSelectEvent(() => {
            _challengeEventFriendDefenser = _challengeEventFriend;
            challengePanel.Show(false);
        });
        _challengeEventFriend.locked = !lockedFriend;
        _challengeEventFriend.contentText = "Friends>0";
        _challengeEventFriend.gameObject.SetActive(true);
    }
    #endregion
    
    #region Handle ChallengeEvent
    
    /// <summary>
    /// Only RandomRace selections are handled; any other type is ignored here.
    /// </summary>
    private void OnEventSelected(RacingType type, object arg) {
        if(type == RacingType.RandomRace) {
            OnRandomEventSelected();
        }
    }
    
    #endregion
    
    #region Handle Random Event
    /// <summary>
    /// This uses _randomEvent, which CreateRandomEvent builds only when an enemy exists.
    /// </summary>
    private void OnRandomEventSelected() {
        WorldMapController.UnSelectEvent();
        randomPanel.Show();
        
        _randomEvent.FireSelected();
    }
    
    /// <summary>
    /// Without an enemy this returns early, leaving _randomEvent null; randomRace then returns
    /// null, and the unselect handler skips it.
    /// </summary>
    private void CreateRandomEvent() {
        var enemy = RandomRaceController.enemy;
        if(enemy == null) {
            return;
        }
        
        _randomEvent = (Instantiate(_randomEventPrefab) as GameObject).GetComponent<WorldRandomEventView>();
        _randomEvent.transform.parent = _background;
        _randomEvent.transform.localPosition = new Vector3(-286.5f, 38.5f, -2);
        _randomEvent.barView.SetAvatarID(enemy.avatarId);
        _randomEvent.title = StringConfig.GetString("RandomRacing");
        
        // Selecting only reports RandomRace to the controller, which comes back through
        // OnEventSelected to open the panel.
        _randomEvent.SetSelectEvent(() => {
            WorldMapController.SelectEvent(RacingType.RandomRace);
        });
        
        // Locked only when vipLevel is strictly below the required level. For example, vip 4
        // against level 5 is locked, and 5 against 5 is open.
        _randomEvent.locked = UserProfile.vipLevel < WorldEventUnlockCondition.randomEventLevel;
        _randomEvent.lockTitle = WorldEventUnlockCondition.randomEventLevel;
        
        randomPanel.enemyView.SetAvatarID(enemy.avatarId);
        randomPanel.enemyName = enemy.nickname;
        randomPanel.title = StringConfig.GetString("RandomRacing");
        
        randomPanel.SetRaceEvent(() => {
            EffectManager.PlayOilEffect(() => {
                RandomRaceController.ToRace();
            });
        });
        
        // The view exists but is only made active when randomEventClicked is true.
        _randomEvent.gameObject.SetActive(WorldEventUnlockCondition.randomEventClicked);
    }
    #endregion
    
    /// <summary>
    /// Both views can be missing, so each is null-checked, and the current challenge view is reset
    /// so a later unselect finds none.
    /// </summary>
    private void OnChallengeEventUnselected() {
        if(_challengeEventFriendDefenser != null) {
            _challengeEventFriendDefenser.HideLightCricle();
        }
        _challengeEventFriendDefenser = null;
        challengePanel.Hide();
        
        if(_randomEvent != null) {
            _randomEvent.HideLightCricle();
        }
        randomPanel.Hide();
    }
    
    public Transform training {
        get {
            return _trainingSprite.transform;
        }
    }
    
    public Transform background {
        get {
            return _background.transform;
        }
    }
    
    public Transform cup {
        get {
            return _cupTransform;
        }
    }
    
    public Transform starCup {
        get {
            return _starCupTransform;
        }
    }
    
    /// <summary>
    /// Null until CreateChallengeEvent has run, which happens in Awake.
    /// </summary>
    public Transform challengeFriend {
        get {
            if(_challengeEventFriend != null) {
                return _challengeEventFriend.transform;
            }
            return null;
        }
    }
    
    public Transform challenge {
        get {
            if(_challengeEvent != null) {
                return _challengeEvent.transform;
            }
            return null;
        }
    }
    
    public Transform randomRace {
        get {
            if(_randomEvent != null) {
                return _randomEvent.transform;
            }
            return null;
        }
    }
    
    /// <summary>
    /// The offer-wall event is created only when OfferWallCollected is true; otherwise
    /// _offerWallEvent stays null.
    /// </summary>
    private void CreateOfferWallEvent() {
        if(!OfferWallController.OfferWallCollected) {
            return;
        }
        
        _offerWallEvent = (Instantiate(_offerWallEventPrefab) as GameObject).GetComponent<WorldOfferWallEventView>();
        _offerWallEvent.transform.parent = _background;
        _offerWallEvent.transform.localPosition = new Vector3(290f, -4.5f, -2);
        _offerWallEvent.show = true;
        
        // SponsePay as the first type sets the left layout and makes a select open free gold; any
        // other type opens free cash. The flag is captured once, so the choice is fixed when the
        // view is built.
        var sponsePayLeft = OfferWallController.OfferwallType1 == OfferwallType.SponsePay;
        _offerWallEvent.isLeftType = sponsePayLeft;
        _offerWallEvent.SetSelectEvent(() => {
            AudioController.Play("raceEventSelect");
            if (sponsePayLeft)
            {
                OfferWallController.OpenFreeGold();
            }
            else
            {
                OfferWallController.OpenFreeCash();
            }
        });
        
        _offerWallEvent.Show();
        // The countdown is EventTime minus the local time now, as a TimeSpan; when it ends the
        // view hides itself.
        _offerWallEvent.StartTimeCount(OfferWallController.EventTime - System.DateTime.Now, () => {
            _offerWallEvent.Hide();
        });
    }
}
