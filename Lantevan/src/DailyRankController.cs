/*
 * Holds the state of the daily rank race currently shown and drives it through the server.
 * JoinDailyRank stores the race info and car, then RefreshRankInfo loads the top 20, the player's
 * position and the rows around that position. StartRacing fetches an opponent replay and loads the
 * race scene. Submit sends the result and refreshes the ranks again. CheckIfShowAds and
 * CollectAwards claim the prize and end with Back(), which pops the page stack that ToPage and
 * Back keep for the UI. All state is static, and most methods read _raceInfo, so a race must be
 * joined or assigned first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceElimination;

public static class DailyRankController{
	/// <summary>
	/// Number of top positions requested on each refresh. It is also the cutoff above which a
	/// separate nearby list is fetched.
	/// </summary>
	const int TopRankRange = 20;
	//data
	private static RspRankList _rankList;
	/// <summary>
	/// Rows around the player's own position, or null when the player is unranked or inside the top
	/// list.
	/// </summary>
	private static RspRankList _nearbyList;
	/// <summary>
	/// Rank change for each index of the top list, compared with the previous refresh. It is null
	/// until a second refresh has happened.
	/// </summary>
	private static List<int> _rankFloat;
	/// <summary>
	/// Stays -1 until StartRacing receives an opponent.
	/// </summary>
	private static int _oppUserID = -1;
	/// <summary>
	/// Player's rank as last reported by the server; -1 means not ranked.
	/// </summary>
	private static int _selfPosition = -1;
	private static int _selfRankFloat = 1;
	
	/// <summary>
	/// First position requested for the nearby list; it keeps its last value when no nearby list is
	/// fetched.
	/// </summary>
	private static int _neadByStartPos = -1;
	/// <summary>
	/// Top of the stack is the current page; an empty stack reads as PageType.Empty.
	/// </summary>
	private static Stack<PageType> _pageStack = new Stack<PageType>();
	private static RacingInfoWarper _raceInfo;

	public enum PageType{
		Empty = 0,
		Main = 1,
		Task = 2,
		Props = 3,
	}
	
	//event
	public static event Action<PageType, PageType> delegateOnPageChange;
	public static event Action delegateOnRankEnd;
	
	//page control
	public static void ResetPage(){
		_pageStack.Clear();
	}
	
	public static PageType currentPage{
		get{
			if(_pageStack.Count == 0){
				return PageType.Empty;
			}
			return _pageStack.Peek();
		}
	}
	
	/// <summary>
	/// Pushes the new page and reports the change with the previous top, or Empty when the stack
	/// was empty, as the source page.
	/// </summary>
	public static void ToPage(PageType to){
		var from = currentPage;
		_pageStack.Push(to);
		
		if(delegateOnPageChange != null){
			delegateOnPageChange(from, to);
		}
	}
	
	/// <summary>
	/// Pops the current page and reports a change to the page beneath it. At least one page must
	/// have been pushed, because Pop on an empty Stack throws InvalidOperationException.
	/// </summary>
	public static void Back(){
		var from = _pageStack.Pop();
		var to = currentPage;
		
		if(delegateOnPageChange != null){
			delegateOnPageChange(from, to);
		}
	}
	
	//Networing
	public static void JoinDailyRank(RacingInfoWarper info, Action<string> onDone){
		DialogManager.ShowNetworking();
		// Must be set before the response arrives, because RefreshRankInfo reads
		// _raceInfo.raceUUID.
		_raceInfo = info;
		
		var tier = info.tier;
		
		var equipedCar = _raceInfo.equipedCar;
		// If the race info carries no car, the garage's equipped car for this tier is used for
		// both the request and the log.
		if(equipedCar == null){
			equipedCar = GarageProfile.GetEquipedCar(tier);
		}
		
		DRNetwork.RequestJoinDailyRank(info.raceUUID, info.raceInfoID, tier, equipedCar.uuid, equipedCar.typeID, equipedCar.score, rsp =>{
			GarageController.myCar = equipedCar;
			info.awardRankCapacity = rsp.RaceSize;
			info.adsInfo = rsp.AdvertiseInfo;
			info.UpdateStoreInfo(rsp.StoreInfo);
			
			// The spinner stays up until the rank list has been reloaded, so onDone only runs once
			// the rank data is ready.
			RefreshRankInfo(()=>{
				DialogManager.HideNetworking();
				onDone(info.raceUUID);
			});
		});
		
		// The join is logged as soon as the request is sent, not when the response comes back, and
		// only for a race not yet joined.
		if(!info.isJoined){
			DataAnalysis.LogJoinRace(RacingType.RankRace, info.title, equipedCar.T);
		}
	}
	
	public static void CheckIfShowAds () {
		AwardType awardType = raceInfo.mainAwardType;
		// The watch-video offer appears only when a video is available, the race has ads info, and
		// the main award type is 0 or Gold. Every other case collects at once without ads.
		if(!WatchVideoDialogControl.isVideoAvailable || (_raceInfo.adsInfo == null)) {
			// Not available, not ads-able ...
			CollectAwards(false);
		}
		else if(awardType == 0 || awardType == AwardType.Gold) {

			StoreAdvertiseInfo adsInfo = _raceInfo.adsInfo;
			
			Action onShowVideo = () => {
				// Choosing to watch only registers this callback, so the collect request with
				// hasAds true is sent once the ad controller approves the video.
				ADController.onVideoApproved = () =>{
					CollectAwards(true);
				};
			};
			
			Action onNoThanks = () => {
				CollectAwards(false);
			};
			
			WatchVideoDialogControl.ShowWatchVideoDialog(adsInfo, onShowVideo, onNoThanks);
		}
		else {
			CollectAwards(false);
		}
	}
	
	public static void CollectAwards(bool hasAds){
		DialogManager.ShowNetworking();
		
		var uid = _raceInfo.raceUUID;
		// The hasAds flag is passed as the second argument of the collect request.
		var mul = hasAds;
		
		DRNetwork.CollectRankAward(uid, mul, (ResponseCollectRacingAward rsp)=>{
			// The race info is reloaded from the server before the spinner is hidden and before
			// the award is shown.
			_raceInfo.ReqFromServer(false, ()=>{
				DialogManager.HideNetworking();
				
				DataAnalysis.Gain("Gold", rsp.Award.Gold, "RankRace", string.Empty);
				DataAnalysis.Gain("Cash", rsp.Award.Dollor, "RankRace", string.Empty);
				
				var gloryLevel = UserProfile.currentTierReputationLevel;
				// The award dialog is only shown when some gold, cash or points were won or a
				// chest field is set. Otherwise the page is left at once.
				if(rsp.Award.Gold !=0 || rsp.Award.Dollor !=0 || rsp.Award.Point != 0 || rsp.Award.__isset.chest){
					AudioController.Play("taskAward");
					MainThreadRunner.RunCoroutine(StartCollectAward(rsp, gloryLevel));
				}
				else{
					Back();
				}
			});
		});
	}
	
	/// <summary>
	/// Waits until the award dialog and any chest opening have finished, then leaves the page.
	/// </summary>
	static IEnumerator StartCollectAward(ResponseCollectRacingAward rsp, int originalGloryLevel){
		CarUpgradeDialogController.AddNeedUpgradeAfterGetMoneyTrigger();
		yield return MainThreadRunner.RunCoroutine(ShowLeagueAwardDialog(rsp));
		Back();
	}
	
	static IEnumerator ShowLeagueAwardDialog(ResponseCollectRacingAward rsp){
		LeagueAwardDialog dialog = DialogManager.LoadDialog<LeagueAwardDialog>();
		LeagueAwardDialogSetting setting = new LeagueAwardDialogSetting();
		setting.currencyAwardType = raceInfo.mainAwardType;
		// Shows the dollar amount unless the main award type is Gold.
		setting.currencyAward = raceInfo.mainAwardType != AwardType.Gold? rsp.Award.Dollor : rsp.Award.Gold;
		setting.pointAward = rsp.Award.Point;
		AwardStuff stuff = null;
		
		// Only the first chest entry is shown. Its chest type is set only when its count is above
		// zero.
		if(rsp.Award.Chest != null && rsp.Award.Chest.Count > 0){
			stuff = rsp.Award.Chest[0];
			if(stuff.Count > 0){
				setting.chestType = BagUtil.GetChestType(stuff.CompositeId);
			}
		}
		
		CarProfile car = UserProfile.equipedCar;
		setting.carLogoName = car.Constant.logoName;
		setting.carType = car.Constant.shortName;
		setting.rank = selfRankPosition;
		
		setting.onReward = ()=>{
			// The player's currency is replaced with the server totals only when the dialog
			// reports the reward.
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
		};
		
		dialog.Setup(setting);
		dialog.SetOpenEvent(()=>{
			// When CheckCapacity returns true, the chest is not added here. Its callback drops the
			// item and then hides the dialog.
			if(BagController.CheckCapacity(true, ()=>{
				BagController.DropItem(stuff.CompositeId, stuff.Count, () =>{
					dialog.Hide();
				});
			})){
				return;
			}
		
			BagController.BagChestItem chestItem = BagController.ChangeChestItemCount(stuff.CompositeId, stuff.Count);
			ChestController.Open (chestItem);
			
			dialog.Hide();
		});
		
		dialog.SetStockEvent(()=>{
			if(stuff != null){
				if(BagController.CheckCapacity(true, ()=>{
					BagController.DropItem(stuff.CompositeId, stuff.Count, () =>{
						dialog.Hide();
					});
				})){
					return;
				}
				
				BagController.ChangeChestItemCount(stuff.CompositeId, stuff.Count);
			}
			dialog.Hide();
		});
		
		dialog.Show();
		
		// Polls once per frame until the dialog is hidden. It then waits until no chest is pending
		// or its open dialog is still showing.
		while(!dialog.isHidden){
			yield return 0;
		}
		
		while(ChestController.isWaitForOpen || (ChestController.chestOpenDialog != null && !ChestController.chestOpenDialog.isHidden)){
			yield return 0;
		}
	}
	
	/// <summary>
	/// For each new top index i, the float is j - i when that user was at old index j. For example,
	/// a user moving from index 3 to 1 gets 2. A user absent from the old list gets newList.Count -
	/// i, so with 20 rows and i = 5 the float is 15. The result is null when there is no previous
	/// list.
	/// </summary>
	private static List<int> GenerateTopRankFloat(RspRankList oldRsp, RspRankList newRsp){
		if(oldRsp == null){
			return null;
		}
		
		var oldList = oldRsp.RankList;
		var newList = newRsp.RankList;
		
		List<int> rankFloatList = new List<int>();
		for(int i=0; i < newList.Count; i++){
			var newUser = newList[i];
			
			int newIndex = newList.Count - i;
			for(int j=0; j < oldList.Count; j++){
				var oldUser = oldList[j];
				if(newUser.UserID == oldUser.UserID){
					newIndex = j - i;
					break;
				}
			}
		
			rankFloatList.Add(newIndex);
		}
		
		return rankFloatList;
	}
	
	#region data
	public static Award myAward{
		get{
			if(_raceInfo == null){
				return null;
			}
			return _raceInfo.myAward;
		}
	}
	
	public static bool isInRank{
		get{
			if(_rankList == null){
				return false;
			}
			
			// SelfPos above zero counts as ranked, and -1 means not ranked.
			if(_rankList.SelfPos > 0){
				return true;
			}
			return false;
		}
	}
	
	public static int GetRankFloat(int rankIndex){
		if(_rankFloat == null){
			return 0;
		}
		
		if(rankIndex < 0 || rankIndex >= _rankFloat.Count){
			return 0;
		}
		
		return _rankFloat[rankIndex];
	}
	
	public static void RefreshRankInfo(Action onDone){		
		DRNetwork.RequestDailyRankList(_raceInfo.raceUUID, 1, TopRankRange, (rspRank)=>{
			
			// The floats must be computed before _rankList is replaced, because they compare
			// against the previous list.
			_rankFloat = GenerateTopRankFloat(_rankList, rspRank);
			_rankList = rspRank;
			
			// When the player drops out of the ranking, the position resets to -1 and the last
			// self float is kept.
			if(rspRank.SelfPos == -1){
				_selfPosition = -1;
			}
			else{
				if(_selfPosition == -1){
					_selfRankFloat = 0;
				}
				else{
					// A positive value means a climb. Moving from position 30 to 25 gives 5, and a
					// first placement gives 0.
					_selfRankFloat = _selfPosition - rspRank.SelfPos;
				}
				_selfPosition = rspRank.SelfPos;
			}

			raceInfo.myRank = _selfPosition;
			
			_nearbyList = null;
			if(isInRank && selfRankPosition > TopRankRange){
				// Requests positions from one above the player to one below, never starting inside
				// the top 20. Position 25 fetches 24 to 26, and position 21 fetches 21 to 22.
				_neadByStartPos = Math.Max(TopRankRange+1, selfRankPosition-1);
				DRNetwork.RequestDailyRankList(raceInfo.raceUUID, _neadByStartPos, selfRankPosition+1, (nearByList)=>{
					_nearbyList = nearByList;
					// onDone runs exactly once on either branch, after the nearby list has arrived
					// when one is needed.
					onDone();
				});
			}
			else{
				onDone();
			}
		});
	}
	
	public static RacingInfoWarper raceInfo{
		get{ 
			return _raceInfo;
		}
		set{
			_raceInfo = value;
		}
	}
	
	public static void StartRacing(){
		
		// The props selection is read and reset before the request. It is logged right after the
		// request is sent, without waiting for the response.
		ToolsInfo mytoolsInfo = PropsController.generateInfoAndReset();
		
		DialogManager.ShowNetworking();
		DRNetwork.RequestDailyRankOpponent(_raceInfo.raceUUID, mytoolsInfo.GetSet(), (rsp)=>{
			DialogManager.HideNetworking();
			
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			_oppUserID = rsp.OppUserId;
			PlayerInfo oppInfo = new PlayerInfo(rsp.OppUserId, 
						rsp.OppUserName, 
						rsp.OppRepuLevel, 
						rsp.OppAvatarID, 
						rsp.OppAvatarURL, 0, false);
			
			RacingLoadSetting race = new RacingLoadSetting(RacingType.RankRace, false, raceInfo.raceLen, null);
			race.myCarProfile = _raceInfo.equipedCar;
			race.myInfo = PlayerInfo.FromCurrentUserProfile();
			// Nitro is enabled and the operator tip is shown unless the race flags disable them.
			race.isNitroEnable = !raceInfo.noNitrous;
			race.oppReplay = CarReplay.From(rsp.OppReplayData);
			race.oppInfo = oppInfo;
		
			race.myTools = mytoolsInfo;
			race.hasOperatorTip = !raceInfo.noPrompt;
			
			SceneController.ToScene(SceneController.Type.RaceNight, race, true, SceneLoadType.Scene );
		});
		DataAnalysis.LogUseProps( mytoolsInfo );
	
	}

	public static int oppUserID{
		get{
			return _oppUserID;
		}
	}
	
	public static void Submit(CarReplayData replay, int oppUserID, int oppCarScore, int oppWhoeTime, int oppCarID, ReputationLevel oppReputationLevel, Action<RspSubmitRankResult> onDone
){
		DialogManager.ShowNetworking();
		DRNetwork.SubmitDailyRankResult(raceInfo.raceUUID, UserProfile.displayName, replay, oppUserID, oppCarScore, oppWhoeTime, oppCarID, oppReputationLevel, (ret)=>{
			// The award is stored before the rank refresh, so onDone sees the new award and the
			// updated positions.
			raceInfo.myAward = ret.CurrentAward;
			
			RefreshRankInfo(()=>{
				DialogManager.HideNetworking();
				
				onDone(ret);
			});
		});
	}
	
	public static bool isOver{
		get{
			// Compares the local clock with the race's target time.
			return DateTime.Now >= raceInfo.targetTime;
		}
	}
	
	public static IEnumerator<RankBean> GetTopRankIterator(){
		// Requires a loaded rank list, so RefreshRankInfo must have completed before this is
		// called.
		return _rankList.RankList.GetEnumerator();
	}
	
	/// <summary>
	/// Returns null instead of an empty enumerator when the server sent no no-result list.
	/// </summary>
	public static IEnumerator<RankBean> GetNoResultRankIterator(){
		if(_rankList.NoResultList == null){
			return null;
		}
		
		return _rankList.NoResultList.GetEnumerator();
	}
	
	public static IEnumerator<RankBean> GetNearbyRankIterator(){
		if(_nearbyList == null){
			return null;
		}
		
		return _nearbyList.RankList.GetEnumerator();
	}
	
	public static int selfRankPosition{
		get{
			return _selfPosition;
		}
	}
	
	public static int nearByStartPosition{
		get{
			return _neadByStartPos;
		}
	}
	
	public static int selfRankFloat{
		get{
			return _selfRankFloat;
		}
	}
#endregion		
	
	/// <summary>
	/// Opens the league garage on its main page with the race's car shown.
	/// </summary>
	public static void ToRefit(){
		GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
		setting.displayCar = _raceInfo.equipedCar;
		setting.firstShowPage = GaragePageController.PageType.Main;
		SceneController.ToScene( SceneController.Type.LeagueGarage, setting, true, SceneLoadType.Scene);
	}
	
	private static ReplayMap LoadReplayMap(){
		// Reads the file replays in a Replays folder one level above Application.dataPath and
		// deserializes it as a ReplayMap.
		string replayFilePath = UnityEngine.Application.dataPath + "/../Replays/" + "replays" ;
		byte[] buffer = System.IO.File.ReadAllBytes(replayFilePath);
		ReplayMap replayMap = StorageManager.binaryToTBase<ReplayMap>(buffer);
		
		return replayMap;
	}
}
