using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race ;
using Lantevan.Jallabex.Protocol.RaceBasic ;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge ;

/// <summary>
/// Static hub for the head-to-head mode: search, start, submit, revenge, replay and challenge
/// history all share this one set of static fields.
/// </summary>
public class PVPController{

    public static Action onSearchBegin;
    public static Action<RspGCSearchOpp> onOpponentMatched;

    public static Action<List<GCHistoryBean>> onHistoryUpdate;
    public static Action<GCHistoryBean> onHistoryAdd;
    public static Action onPVPHistoryShow;

    static string _raceUUID;

    static List<int> _searchCost;

    static ToolsInfo _toolsInfo;

    private static List<GCHistoryBean> _historyItems = new List<GCHistoryBean>();

    private static Dictionary<GCHistoryBean, DateTime> _historyItemTimestamp = new Dictionary<GCHistoryBean, DateTime>();

    private static List<string> _customAvatars = new List<string>();

    private static Dictionary<byte, int> _bestTierRecords = new Dictionary<byte, int>();

    private static GloryChallenger _challenger;

    private static GCAwardPair _awardPair;

    private static CarReplayData _oppReplayData;

    private static CarProfile _usingCar;

    private static bool _hasOpponent = false;

    private static bool _isRevenge = false;

    private static GCHistoryBean _revengeHistoryBean = null;

    private static bool _shouldPVPHistoryShow = false;

    /// <summary>
    /// Combined career position, five opponents per tier: 3 means tier 0, index 3; 6 means tier 1,
    /// index 1. Setup overwrites it.
    /// </summary>
    private static int _unlockGlobalNpcIndex = 3;

    public static int unlockGlobalNpcIndex{
        get{
            return _unlockGlobalNpcIndex;
        }
    }

    public static int unlockTier{
        get{
            return unlockGlobalNpcIndex/5;
        }
    }

    public static int unlockNpcIndex{
        get{
            return unlockGlobalNpcIndex % 5;
        }
    }

    /// <summary>
    /// Unlocked only once the player has passed the unlock opponent, i.e. the tier's unlock index
    /// is strictly greater than it.
    /// </summary>
    public static bool isPVPUnlocked{
        get{
            CareerTierWrapper t = CareerData.GetCareerInTier(unlockTier);
            if(!t.isUnlocked)
                return false;

            return t.unlockNpcIndex > unlockNpcIndex;
        }
    }

    public static bool shouldPVPHistoryShow{
        get{
            return _shouldPVPHistoryShow;
        }
        // Setting true fires onPVPHistoryShow every time; setting false notifies nobody.
        set{
            _shouldPVPHistoryShow = value;

            if(value && onPVPHistoryShow != null)
                onPVPHistoryShow();
        }
    }

    /// <summary>
    /// Highest history SeqNum the player has seen, kept in UserPref so it survives restarts.
    /// </summary>
    public static int readedHistoryItemID{
        get{
            return UserPref.GetInt("PVPHistoryItemID", 0);
        }
        set{
            UserPref.SetInt("PVPHistoryItemID", value);
        }
    }

    /// <summary>
    /// Unread count is the last item's SeqNum minus the stored SeqNum, so it assumes the list is
    /// ordered by SeqNum with the newest last.
    /// </summary>
    public static int unreadHistoryItemCount{
        get{
            if(_historyItems.Count == 0)
                return 0;

            int count =  _historyItems[_historyItems.Count-1].SeqNum - readedHistoryItemID;

            // A stored SeqNum above the newest one would give a negative count; it is reset down
            // to the newest and zero is reported.
            if(count < 0)    //fix empty history data.
            {
                readedHistoryItemID = _historyItems[_historyItems.Count-1].SeqNum;
                return 0;
            }
            else
                return count;
        }
    }

    public static void ClearUnreadItemCount(){
        if(_historyItems.Count == 0)
            return;

        readedHistoryItemID = _historyItems[_historyItems.Count-1].SeqNum;
    }

    /// <summary>
    /// Returns 0 before Setup has stored the server costs; after that an out-of-range tier throws.
    /// </summary>
    public static int GetSearchCost(int tier){
        if(_searchCost == null)
            return 0;
        return _searchCost[tier];
    }

    static int _oilCost = 0;
    public static void Setup(ResponseInit init){
        _oilCost = init.ServerGameData.PvpCostOil;
        _searchCost = init.ServerGameData.SearchCost;
        _unlockGlobalNpcIndex = init.ServerGameData.GcUnlockLv;

        // New users get a fixed unlock position in place of the server value.
        if(TutorialData.isNewUser)
            _unlockGlobalNpcIndex = 6;

        RefreshHistory();
    }

    private static void OnNoEnoughDollar(int cost){
        DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Dollar, cost);
    }

    public static Dictionary<byte, int> bestTierRecords{
        get{
            return _bestTierRecords;
        }
        set{
            _bestTierRecords = value;
        }
    }

    public static void SearchPlayer(){
        CarProfile car = UserProfile.equipedCar;
        int cost =  GetSearchCost(car.T);
        if(UserProfile.dollor < cost)
        {
            OnNoEnoughDollar(cost);
            return;
        }
        
        DialogManager.ShowNetworking();

        // Cleared before the request so a failed or pending search never leaves the previous
        // opponent marked as available.
        _hasOpponent = false;

        if(onSearchBegin != null)
            onSearchBegin();

        List<string> oldAvatars = StorageManager.GetOldAvatarFilePaths();

        // This list is the storage list itself; avatars downloaded below are appended to it.
        _customAvatars = oldAvatars;
        // Fewer than 7 cached avatars triggers a background fetch; the search does not wait for
        // it.
        if(oldAvatars.Count < 7)
        {
            DRNetwork.ReqRandomAvatars((RspGetRandomAvatars obj) =>{
                foreach(var v in obj.RandomList)
                {
                    // Captured per iteration so each download callback adds its own URL.
                    string tempUrl = v;

                    AvatarImagesManager.DownloadFromServer(tempUrl, (TextureRegion rsp) =>{
                        _customAvatars.Add(tempUrl);
                    });
                }
            });
        }

        DRNetwork.ReqSearchPVP(car.T, (int)car.score, GetSearchCost(car.T),
            (RspGCSearchOpp opp) =>{
                DialogManager.HideNetworking();

                // The server's dollar balance replaces the local one, which covers the search cost
                // taken on the server.
                UserProfile.dollor = opp.CurrentDollar;

                _awardPair = opp.AwardPair;
			    _challenger = opp.Challengee;
			    _oppReplayData = opp.OppReplayData;

                _isRevenge = false;
                _hasOpponent = true;

                // Called with no null check, so a listener must be attached before any search.
                onOpponentMatched(opp);
            }
        );
    }

    public static List<string> randomAvatars{
        get{
            return _customAvatars;
        }
    }

    public static List<GCHistoryBean> historyItems{
        get{
            return _historyItems;
        }
    }

    public static bool hasOpponent{
        get{
            return _hasOpponent;
        }
    }

    public static CarReplayData opponentReplay{
        get{
            return _oppReplayData;
        }
    }
    
    public static DateTime GetHistoryItemTimestamp(GCHistoryBean bean){
        return _historyItemTimestamp[bean];
    }

    public static GCAwardPair award{
        get{
            return _awardPair;
        }
    }

    public static GloryChallenger challenger{
        get{
            return _challenger;
        }
    }

    public static CarProfile usingCar{
        get{
            if(_usingCar == null)
             return UserProfile.equipedCar;
            else
             return _usingCar;
        }
        set{
            _usingCar = value;
        }
    }

    public static int oilCost{
        get{
            return _oilCost;
        }
        set{
            _oilCost = value;
        }
    }

    public static void ToRace(){
	    // Returns when the check fails, so the race is started only with enough fuel.
	    if(UserProfile.CheckIsFuelShortOrPopDialog(oilCost))
            return;

        DialogManager.ShowNetworking();

        GCUserBasic basic = _challenger.Basic;
        // The props bought for this race are read and reset here; the same info is later sent by
        // SubmitResult.
        _toolsInfo = PropsController.generateInfoAndReset();

        string revageUUID = null;
        if(_isRevenge && _revengeHistoryBean != null)
            revageUUID = _revengeHistoryBean.RacingUUID;

        CarProfile selectedCar = usingCar;

        DRNetwork.ReqStartPVP(basic.UserId, _oppReplayData, selectedCar.T, _awardPair, revageUUID, _toolsInfo.GetSet(), 
            (RspGCStart rsp) => {
                DialogManager.HideNetworking();

                // Fuel and tool costs are deducted locally only after the server accepts the
                // start.
                UserProfile.fuel -= oilCost;
                UserProfile.gold -= _toolsInfo.totalCostGold;
                UserProfile.dollor -= _toolsInfo.totalCostCash; 

                RacingLoadSetting setting = new RacingLoadSetting(RacingType.PVP, false, RacingLen.ForthMile);
                setting.myCarProfile = selectedCar;
                setting.oppReplay = CarReplay.From(_oppReplayData);
                setting.myInfo = PlayerInfo.FromCurrentUserProfile();

                PlayerInfo oppInfo = new PlayerInfo(
                        basic.UserId, basic.Name,basic.RepuLevel,
                        basic.AvatarId, basic.AvatarURL,
                        0,false);


                setting.oppInfo = oppInfo;
                setting.myTools = _toolsInfo;

                // Marks the history entry in place so the list shows that revenge was taken.
                if(_isRevenge && _revengeHistoryBean != null)
                    _revengeHistoryBean.RevengeStatus = RevengeStatus.HasRevenge;

                MenuDirector.ResetStack(MenuDirector.PageType.Main);
                SceneController.ToScene(SceneController.Type.RaceNight, setting);
            }
        );
    }

    /// <summary>
    /// Needs ToRace to have run first, since it reads _challenger and _toolsInfo.
    /// </summary>
    public static void SubmitResult(CarReplayData replay, Action<RspGCSubmitResult> onDone){
        DRNetwork.ReqSubmitPVP(replay, challenger.Basic.UserId, _toolsInfo.GetSet(), (RspGCSubmitResult rsp) =>{
            onDone(rsp);
        });
    }

    public static void RefreshHistory(){
        DRNetwork.ReqPVPHistory((RspGCHistory rsp) =>{
            // Replaces the whole list, and the timestamps are rebuilt to match it.
            _historyItems = rsp.Beans;

            if(_historyItems == null)
                _historyItems = new List<GCHistoryBean>();

            _historyItemTimestamp.Clear();
            for(int i = 0; i < _historyItems.Count; ++i)
            {
                GCHistoryBean bean = _historyItems[i];
                // Server gives elapsed seconds; e.g. PassSecond 90 stores now minus 1.5 minutes.
                _historyItemTimestamp.Add(bean, DateTime.Now - TimeSpan.FromSeconds(bean.PassSecond));
            }

            if(onHistoryUpdate!= null)
                onHistoryUpdate(_historyItems);
        });
    }


    public static void ToReplay(string raceUUID){
        DialogManager.ShowNetworking();

        DRNetwork.ReqPVPReplay(raceUUID, (RspGCReplay rsp) =>{
            DialogManager.HideNetworking();

            // Replay mode swaps sides: the stored opponent replay and info play as "my" car, and
            // the player's own data play as the opponent.
            RacingLoadSetting setting = new RacingLoadSetting(RacingType.PVP, true, RacingLen.ForthMile);

            setting.myReplay = CarReplay.From(rsp.OppReplay);
            setting.oppReplay = CarReplay.From(rsp.MyReplay);

            setting.myInfo = PlayerInfo.FromGCUserBasic(rsp.OppInfo);
            setting.oppInfo = PlayerInfo.FromGCUserBasic(rsp.MyInfo);

            SceneController.ToScene(SceneController.Type.RaceNight, setting);
        });
    }

    public static void ToRevenge(GCHistoryBean item){
        _hasOpponent = false;
        DialogManager.ShowNetworking();

        // The original race UUID goes with the request; ToRace later sends it again to tie the new
        // race to it.
        DRNetwork.ReqPVPRevenge(item.OppId, item.Tier, item.RacingUUID, (RspGCRevenge rsp) => {
            DialogManager.HideNetworking();

            _oppReplayData = rsp.OppReplayData;
            _challenger = rsp.Challenger;
            _awardPair = rsp.AwardPair;

            _hasOpponent = true;
            _isRevenge = true;
            _revengeHistoryBean = item;

            // The mode stack is reset to the Revenge page before the menu opens the mode.
            PVPDirector.ResetStack(PVPDirector.PageType.Revenge);
            MenuDirector.ToPage(MenuDirector.PageType.PVP);
        });
    }

    public static void PublishNewHistory(GCChallengedInfo info){
        GCHistoryBean historyBean = info.Bean;
        int t = historyBean.Tier;

        // Server totals replace the local dollars and this tier's reputation.
        UserProfile.dollor = info.CurrentDollar;
        UserProfile.SetReputation(t, info.CurrentReputation);

        _historyItems.Add(historyBean);
        // Add throws if the same bean object is already a key.
        _historyItemTimestamp.Add(historyBean, DateTime.Now - TimeSpan.FromSeconds(historyBean.PassSecond));

        if(onHistoryAdd != null)
            onHistoryAdd(historyBean);

        string message = null;
        // The tip is chosen by User2Status only; anything but WIN shows the lose tip.
        if(historyBean.User2Status == MathResult.WIN)
        {
            message =  String.Format(StringConfig.GetString("PVPTipWon"), historyBean.OppName);
        }
        else
        {
            message =  String.Format(StringConfig.GetString("PVPTipLose"), historyBean.OppName);
        }

        // ToPVPHistory is passed as the toast's action.
        TopNotificationController.PushToast(message, ToPVPHistory, null);
    }

    private static void ToPVPHistory(){
    }

    public static int winGetPoint = 0;
    public static int loseGetPoint = 0;
}
