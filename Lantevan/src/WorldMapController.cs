/*
 * Keeps the world map's selection state in static fields: the league id, tier index, racing type,
 * chosen car, and a load setting captured when the scene changes to Menu. RoutineUpdateFromServer
 * requests racing info, regroups it into leagues in WorldSetting, waits for the reply, then
 * applies any load setting. SelectEvent clears the selection, then for league types calls
 * SelectLeague, which sets the tier, picks a car and raises events. ToRace then joins a race of
 * the current league and tier, and its callback sets the chat channel. Chat messages for that
 * channel go into one shared ChatManager, and the unread count compares the latest received id
 * with one kept in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Net.Sockets;

using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class WorldMapController
{
    public class LoadSetting
    {
        public RacingType type;
        public int tier;
    }
    /// <summary>
    /// -1 means no league chosen; curLeagueSetting then falls back to a random league of
    /// _seletedType.
    /// </summary>
    private static int _leagueId = -1;
    /// <summary>
    /// Stored by SelectLeague so that Focus can replay the same selection.
    /// </summary>
    private static int _tierId = 0;
    private static CarProfile _carProfile = null;
    /// <summary>
    /// Set only by the pre-scene-change hook; RoutineUpdateFromServer reads it after leagues load.
    /// </summary>
    private static LoadSetting _loadSetting = null;

    /// <summary>
    /// Set by the join callbacks in ToRace; it is the send topic, the PlayerPrefs key suffix and
    /// the filter in PublishChat.
    /// </summary>
    public static string ChatMessageChannel;
    /// <summary>
    /// Read by the curLeagueSetting fallback and by Focus.
    /// </summary>
    private static RacingType _seletedType = RacingType.General;

    /// <summary>
    /// Read and written only through isStartTimeOut; ableChallenge computes its own value and does
    /// not read this.
    /// </summary>
    private static bool _ableChallenge = true;
    /// <summary>
    /// Read and written only through isRealWorldFree; useMoney reads the league instead.
    /// </summary>
    private static bool _useMoney = true;

    /// <summary>
    /// Shared by SendMyChat and PublishChat and exposed through chatManager.
    /// </summary>
    private static ChatManager _chatManager = new ChatManager(20);

    /// <summary>
    /// Cleared while a tutorial step allows only some of the map's buttons.
    /// </summary>
    public static bool CanClickCareerRaceButton = true;
    /// <summary>
    /// When false, SelectEvent returns at once, so Focus does nothing either.
    /// </summary>
    public static bool CanClickOtherRaceButton = true;

    #region event

    /// <summary>
    /// Raised by SelectLeague after the tier and car are set.
    /// </summary>
    public static event Action<LeagueSetting> delegateOnLeagueSelected;
    /// <summary>
    /// Raised by SelectT; invoked without a null check, so a subscriber must exist before SelectT
    /// is called.
    /// </summary>
    public static event Action<LeagueTierSetting> delegateOnTierSelected;
    /// <summary>
    /// Raised by LoadDone and ClickCareerRacing, which do nothing else.
    /// </summary>
    public static event Action delegateOnLoadDone;
    public static event Action delegateOnClickCareerRacing;
    public static event Action delegateOnEventUnSelected;
    /// <summary>
    /// Raised last in SelectEvent, after UnSelectEvent and any league selection.
    /// </summary>
    public static event Action<RacingType, object> delegateOnEventSelected;

    public static event Action<ChatMessage> delegateOnMessageReceived;

    #endregion

    /// <summary>
    /// Runs once, before the class is first used, so the hook below exists only after something
    /// touches WorldMapController.
    /// </summary>
    static WorldMapController()
    {
        SceneController.delegatePreSceneChange += (type, t2, arg) =>
        {
            if (t2 == SceneController.Type.Menu)
            {
                // The `as` cast leaves null when arg is not a LoadSetting; scene changes to other
                // targets keep the previous value.
                _loadSetting = arg as LoadSetting;
            }
        };
    }

    /// <summary>
    /// Leaves _tierId, _seletedType and all chat state unchanged.
    /// </summary>
    public static void Reset()
    {
        _leagueId = -1;
        _carProfile = null;
        _loadSetting = null;
    }

    /// <summary>
    /// Callers can yield on the returned Coroutine to wait until the leagues are rebuilt.
    /// </summary>
    public static Coroutine UpdateFromServer()
    {
        return MainThreadRunner.RunCoroutine(RoutineUpdateFromServer());
    }

    public static void CachePrefabs()
    {
        UIPrefabManager.Load("WorldUI/WorldMapUI", true, true);
    }

    public static IEnumerator RoutineUpdateFromServer()
    {
        // Sent without waiting; its empty callback means this routine does not depend on the
        // result.
        ChallengeController.RequestList(()=>{

        });
        // Set inside the response callback; the loop below yields once per frame until it turns
        // true.
        bool racingInfoLoaded = false;
        DRNetwork.RequestRacingInfo((response) =>
        {
            // A league is one racing info id; each tier that holds it gives one of its tiers.
            var raceList = new Dictionary<int, Dictionary<int, RacingInfoWarper>>();
            foreach (var tier in response.RacingTierMap)
            {
                foreach (RacingInfo info in tier.Value.RacingInfoMap.Values)
                {
                    int leagueKey = info.ConfigHeader.RacingInfoID;
                    if (!raceList.ContainsKey(leagueKey))
                    {
                        raceList[leagueKey] = new Dictionary<int, RacingInfoWarper>();
                    }
                    // Example: if tiers 1 and 2 both hold info id 7, raceList[7] becomes {1: ...,
                    // 2: ...}; a repeated id within one tier overwrites.
                    raceList[leagueKey][tier.Key] = new RacingInfoWarper(tier.Key, info);
                }
            }
            // Cleared first so that leagues missing from the new response do not remain.
            WorldSetting.Clear();
            foreach (int leagueKey in raceList.Keys)
            {
                LeagueSetting leagueSetting = new LeagueSetting(raceList[leagueKey]);
                WorldSetting.AddLeague(leagueSetting);
            }

            racingInfoLoaded = true;
        });

        while (!racingInfoLoaded)
        {
            yield return 0;
        }

        // If several leagues match the type and level, the last one visited wins. The tier index
        // is set directly, with no car choice and no events.
        if (_loadSetting != null)
        {
            WorldSetting.ForEachLeague((leagueSetting) =>
            {
                if (leagueSetting.Type == _loadSetting.type && leagueSetting.MinGradeLv <= UserProfile.level)
                {
                    _leagueId = leagueSetting.LeagueID;
                    leagueSetting.CurTierIndex = _loadSetting.tier;
                }
            });
        }
    }

    private static void SelectLeague(int id, int tierIndex=0)
    {
        // Stored before the null check, so it changes even when the method returns early.
        _tierId = tierIndex;
        // curLeagueSetting still resolves the previous _leagueId (or its fallback) here, because
        // id is assigned only below.
        if (curLeagueSetting == null)
        {
            Debug.LogError("isNull");
            return;
        }

        _leagueId = id;

        curLeagueSetting.CurTierIndex = tierIndex;
        LeagueTierSetting leagueTierSetting = curLeagueSetting.CurrentTierSetting;
        // Uses the tier's equipped car when one is set; otherwise it takes the best-scoring garage
        // car for the tier.
        if (leagueTierSetting.HaveSelectedCar)
        {
            SelectCar(leagueTierSetting.Info.equipedCar);
        }
        else
        {
            SelectDefaultCar();
        }

        if (delegateOnLeagueSelected != null)
        {
            delegateOnLeagueSelected(curLeagueSetting);
        }
    }

    public static void Focus()
    {
        // Replays SelectEvent with the stored values, which clears the car, selects again and
        // raises the events again.
        SelectEvent(_seletedType, _leagueId, _tierId);
    }

    /// <summary>
    /// Changes the tier inside the current league only. _leagueId and _tierId are left as they
    /// were.
    /// </summary>
    public static void SelectT(int index)
    {
        curLeagueSetting.CurTierIndex = index;
        LeagueTierSetting leagueTierSetting = curLeagueSetting.CurrentTierSetting;
        if (leagueTierSetting.HaveSelectedCar)
        {
            SelectCar(leagueTierSetting.Info.equipedCar);
        }
        else
        {
            SelectDefaultCar();
        }

        delegateOnTierSelected(curLeagueSetting.CurrentTierSetting);
    }

    public static LeagueSetting curLeagueSetting
    {
        get
        {
            // When the id is unknown (for example -1 after Reset or UnSelectEvent), a random
            // league of the selected type is used.
            LeagueSetting leagueSetting = WorldSetting.GetLeague(_leagueId);
            if (leagueSetting == null)
            {
                leagueSetting = WorldSetting.GetRandomLeague(_seletedType);
            }

            return leagueSetting;
        }
    }

    /// <summary>
    /// can start challenge?
    /// </summary>
    public static bool ableChallenge
    {
        get
        {
            // True only when the current tier has details and a car is chosen.
            return curLeagueSetting.CurrentTierSetting.hasTierDetail && _carProfile != null;
        }
    }

    public static bool useMoney
    {
        get
        {
            return curLeagueSetting.IsNeedMoney;
        }
    }

    public static RacingLen racingLen
    {
        get
        {
            return curLeagueSetting.MaxRaceLen;
        }
    }
    public static void SelectDefaultCar()
    {
        // Garage cars for the current tier index; with none, the selection is cleared.
        List<CarProfile> carsOnWeek = GarageProfile.GetCars(curLeagueSetting.CurTierIndex);
        if (carsOnWeek.Count == 0)
        {
            _carProfile = null;
            return;
        }

        float maxScore = 0f;
        int carsOnWeekIndex = 0;
        for (int i = 0; i < carsOnWeek.Count; i++)
        {
            // Strict comparison: ties keep the earlier car, and if no score is above 0 the first
            // car stays. Example: scores [0, 3.5, 3.5] pick index 1.
            if (carsOnWeek[i].score > maxScore)
            {
                carsOnWeekIndex = i;
                maxScore = carsOnWeek[i].score;
            }
        }
        _carProfile = carsOnWeek[carsOnWeekIndex];
    }

    public static void SelectCar(int id)
    {
        // Takes whatever FindCar returns for the id.
        _carProfile = GarageProfile.FindCar(id);
    }

    public static void SelectCar(CarProfile car)
    {
        _carProfile = car;
    }

    /// <summary>
    /// Does nothing without a selected car or when the tier holds no race of the league. General,
    /// SuperLadder and Elimination join elimination racing; the callback stores the chat channel.
    /// </summary>
    public static void ToRace()
    {
        // Read before the guard, so the current league must resolve to a non-null setting.
        RacingInfoWarper race = curLeagueSetting.CurrentTierSetting.Info;
        if(curCarProfile == null || race == null)
        {
            return ;
        }
        switch (curLeagueSetting.Type)
        {
            case RacingType.General:
            case RacingType.SuperLadder:
            case RacingType.Elimination:
                EliminationMatchController.JoinEliminationRacing(race, (str)=>{
                    ChatMessageChannel = str;
                });
                break;
            case RacingType.DailyLadder:
            case RacingType.RankRace:
                DailyRankController.JoinDailyRank(race, (str)=>{
                    ChatMessageChannel = str;
                });
                break;
            default:
                break;
        }
        // Runs right after the join call is issued, and also for types that match no case.
        WorldSetting.RemoveEventHappenForLeagueTier(curLeagueSetting.CurrentTierSetting.tierUUID);
    }

    public static int curCarID
    {
        get
        {
            // Requires a chosen car; with none, reading id throws NullReferenceException.
            return _carProfile.id;
        }
    }

    public static CarProfile curCarProfile
    {
        get
        {
            return _carProfile;
        }
    }
    public static String curLeagueName
    {
        get
        {
            return curLeagueSetting.LeagueNameKey;
        }
    }
    public static String curTierId
    {
        get
        {
            return curLeagueSetting.CurrentTierSetting.tierUUID;
        }
    }
    public static Lantevan.JallaBex.Protocol.Common.AwardType curAwardType
    {
        get
        {
            return curLeagueSetting.GoldType;
        }
    }

    public static Dictionary<int, int> GetCoinAwards
    {
        get
        {
            return curLeagueSetting.WinAwardDict;
        }
    }

    public static Dictionary<int, int> GetPlatFormAwards
    {
        get
        {
            return curLeagueSetting.platformAwards;
        }
    }

    #region event part

    public static void UnSelectEvent()
    {
        // Clears league and car but keeps _seletedType and _tierId, so curLeagueSetting falls back
        // until a league is selected again.
        _leagueId = -1;
        _carProfile = null;
        if (delegateOnEventUnSelected != null)
        {
            delegateOnEventUnSelected();
        }
    }

    /// <summary>
    /// For the league types (DailyLadder, General, RankRace, Elimination), args must be (leagueId,
    /// tierIndex) as ints; other types pass args straight through to the event.
    /// </summary>
    public static void SelectEvent(RacingType type, params object[] args)
    {
        if (!CanClickOtherRaceButton)
        {
            return;
        }
        // Runs first, so listeners see the unselect event before the new selection.
        UnSelectEvent();
        _seletedType = type;
        if (type == RacingType.DailyLadder || type == RacingType.General || type == RacingType.RankRace || type == RacingType.Elimination)
        {
            // The args are unboxed as int; missing or non-int args throw. Other types, SuperLadder
            // included, skip league selection.
            SelectLeague((int)args[0], (int)args[1]);
        }
        if (delegateOnEventSelected != null)
        {
            delegateOnEventSelected(type, args);
        }
    }

    public static List<PickingCarPanelView.PickingCarItemSetting> GeneratePickingCarlSettingList()
    {
        // Builds the list for the current tier index of curLeagueSetting.
        return GarageProfile.GeneratePickingCarlSettingList(curLeagueSetting.CurTierIndex);
    }
    #endregion

    #region state part

    public static bool isStartTimeOut
    {
        get
        {
            return _ableChallenge;
        }

        set
        {
            _ableChallenge = value;
        }
    }

    public static bool isRealWorldFree
    {
        get
        {
            return _useMoney;
        }

        set
        {
            _useMoney = value;
        }
    }

    #endregion

    public static void LoadDone()
    {
        if (delegateOnLoadDone != null)
        {
            delegateOnLoadDone();
        }
    }

    public static void ClickCareerRacing()
    {
        if (delegateOnClickCareerRacing != null)
        {
            delegateOnClickCareerRacing();
        }
    }

    #region chatManager
    public static ChatManager chatManager
    {
        get
        {
            return _chatManager;
        }
    }

    public static void SendMyChat(string text)
    {
        // Sent first; the local copy below lets the sender see their message without waiting for
        // it to come back.
        DRNetwork.SendToTopic(WorldMapController.ChatMessageChannel, text, IMMessageType.RaceMessage);

        IMMessage messageObj = new IMMessage();
        // One past the latest received id. ChatMessageMaxID is not advanced here, so
        // NewMessageCount does not change.
        messageObj.messageId = ChatMessageMaxID + 1;
        messageObj.messageContent = text;
        messageObj.time = UserProfile.ID.ToString();
        messageObj.userInfo = new IMUser();
        // Profile values are narrowed by cast to fit the IMUser field types.
        messageObj.userInfo.avatarId = (byte)UserProfile.VipLevel;
        messageObj.userInfo.badge = UserProfile.Badge;
        messageObj.userInfo.level = (short)UserProfile.Level;
        messageObj.userInfo.rank = (byte)UserProfile.Rank;
        messageObj.userInfo.toptenBadge = UserProfile.ToptenBadge;
        messageObj.userInfo.nickname = GameConstant.playerName.ToString();

        ChatMessage oldChat = GlobalChatController.ToChatMessage(messageObj);
        ChatMessage newChat = GlobalChatController.ToChatMessage(messageObj);
        _chatManager.AddLast(newChat);
        if (delegateOnMessageReceived != null)
        {
            delegateOnMessageReceived(newChat);
        }
    }

    /// <summary>
    /// LastChatID
    /// </summary>
    public static long SelfMsgID
    {
        get
        {
            // Kept per channel as a string so that a full long survives; it defaults to "0" when
            // absent, and long.Parse throws on non-numeric text.
            return long.Parse(PlayerPrefs.GetString("LeagueChatMessageID_" + WorldMapController.ChatMessageChannel, "0"));
        }
        set
        {
            PlayerPrefs.SetString("LeagueChatMessageID_" + WorldMapController.ChatMessageChannel, value.ToString());
        }
    }

    public static long ChatMessageMaxID
    {
        get
        {
            return _chatMessageMaxId;
        }
        set
        {
            _chatMessageMaxId = value;
        }
    }

    public static int NewMessageCount
    {
        get
        {
            // Example: max id 25 and saved id 20 give 5; a saved id of 30 gives -5, which is
            // clamped to 0.
            int leftMessage = (int)(ChatMessageMaxID - SelfMsgID);
            if (leftMessage < 0)
            {
                leftMessage = 0;
            }
            return leftMessage;
        }
    }
    /// <summary>
    /// Process-wide, not per channel; set only through ChatMessageMaxID, which PublishChat updates.
    /// </summary>
    private static long _chatMessageMaxId = 0;
    public static void PublishChat(IMMessage message)
    {
        // Messages for other channels are dropped before they reach the ChatManager.
        if (message.channel != WorldMapController.ChatMessageChannel)
        {
            return;
        }

        ChatMessage newMessage = GlobalChatController.ToChatMessage(message);
        _chatManager.AddLast(newMessage);
        // Takes the incoming id as it is, even if it is lower than the current value.
        WorldMapController.ChatMessageMaxID = message.messageId;
        if (delegateOnMessageReceived != null)
        {
            delegateOnMessageReceived(newMessage);
        }
    }

    #endregion
}
