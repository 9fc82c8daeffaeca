/*
 * Runs the client side of an elimination bracket whose stages go Top8, Top4, Top2 and Top1.
 * JoinEliminationRacing stores the race info and car, then assigns the server's detail snapshot.
 * The detailInfo setter derives the player's position, status and stage from that snapshot, and it
 * sets the countdown and the winner. Network callbacks and push handlers then write results into
 * the shared matcher objects, settle each pair with SyncMatcher and raise events or VS dialogs.
 * Most members read this static state, so they need a successful join and a non-null detailInfo
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;


public static class EliminationMatchController
{
    /// <summary>
    /// Countdown deadline. The detailInfo setter, NotifyWaitGameStart and EndWaitPlayerJoin each
    /// set it to now plus a server-supplied number of seconds.
    /// </summary>
    private static DateTime _targetTime;
    /// <summary>
    /// The car chosen when joining. StartRaceWithReplayData uses it for the player's own race.
    /// </summary>
    private static CarProfile _carProfile;

	/// <summary>
	/// Set only by JoinEliminationRacing. Exit and CollectAward clear its raceUUID once the server
	/// answers, and isRaceUnSubmited compares against it.
	/// </summary>
	private static RacingInfoWarper _raceInfo;

	public static void ResetPage()
	{
		_pageStack.Clear();
	}

	/// <summary>
	/// Returns Page.Empty rather than throwing when nothing has been pushed, so ToPage can report a
	/// "from" page even for the first push.
	/// </summary>
	public static Page currentPage{
		get{
			if( _pageStack.Count == 0 ){
				return Page.Empty;
			}
			return _pageStack.Peek();
		}
	}

	public static event Action<Page, Page>  delegateOnPageChange;

	/// <summary>
	/// Pushes the new page before raising the event, so handlers already see it as currentPage.
	/// </summary>
	public static void ToPage(Page to)
	{
		var from = currentPage;
		_pageStack.Push(to);
		
		if( delegateOnPageChange != null ){
			delegateOnPageChange(from,to);
		}
	}

	/// <summary>
	/// Pop throws InvalidOperationException on an empty stack, so each Back needs an earlier
	/// ToPage.
	/// </summary>
	public static void Back(){
		var from = _pageStack.Pop();
		var to = currentPage;
		
		if( delegateOnPageChange != null ){
			delegateOnPageChange(from, to);
		}
	}

	public static event Action<EliminationRacingDetail>  delegateOnDetailUpdate;
	public static event Action<PublishJoinEliminationRacing>  delegateOnUserJoin;
	public static event Action<PublishSubmitEliminationResult>  delegateOnUserStatusUpdate;

	public enum Page{
		Empty,
		Main,
		Props,
	}

	
	/// <summary>
	/// The ordinals are Top1=0, Top2=1, Top4=2 and Top8=3. ShowVSDialog relies on this order when
	/// it subtracts stages.
	/// </summary>
	public enum Progress{
		Top1,
		Top2,
		Top4,
		Top8,
	}
	
	public enum RaceStatus{
		WaitPlayerJoin,
		WaitPlayerSubmit,
		WaitGameStart,
		StartSoon,
	}

	

	private static Stack<Page> _pageStack = new Stack<Page>();


	/// <summary>
	/// When canExit holds (the player lost or won the final), the player leaves at once. Otherwise
	/// a warning dialog asks first and leaves only on OK.
	/// </summary>
	public static void ShowExitDialog()
    {
		if( canExit ){
			Exit();
			return;
		}
		var dialog = DialogManager.LoadDialog<WarningDialog>();
		dialog.Setup(new WarningDialogSetting{
			warning = StringConfig.GetString("KnockoutRunawayDes"),
			title = "KnockoutRunAway",
			onOK = () =>{
				Exit();
			}
		});
		dialog.Show();
    }


	/// <summary>
	/// Back runs right after the request is sent, without waiting for the reply. raceUUID is
	/// cleared only when the server responds.
	/// </summary>
	public static void Exit(){
		var raceUUID = EliminationMatchController.raceUUID;
		var myPosition = (byte)EliminationMatchController.myPosition;

		DRNetwork.RequestExitRacing(raceUUID, myPosition, obj =>{
			_raceInfo.raceUUID = null;
		});

		Back();
	}
	
	public static string raceUUID{
		get{
			return _raceInfo.raceUUID;
		}
	}

	public static RacingInfoWarper raceInfo{
		get{
			return _raceInfo;
		}
	}

	/// <summary>
	/// Shows the networking overlay until the response arrives. The car is taken from the race
	/// info, or from the garage's equipped car for the tier when the race info has none.
	/// </summary>
	public static void JoinEliminationRacing(RacingInfoWarper raceInfo, Action<string> onDone )
    {

        DialogManager.ShowNetworking();

        var raceInfoID = raceInfo.raceInfoID;
        var tier = raceInfo.tier;
        var raceUUID = (string)null;
		
		_raceInfo = raceInfo;

        var carProfile = _raceInfo.equipedCar;
        if( carProfile == null ){
            carProfile = GarageProfile.GetEquipedCar(tier);
		}
        var carUUID = carProfile.uuid;
        var carTypeID = carProfile.typeID;

        _carProfile = carProfile;

		// The join request is sent with a null race id.
		DRNetwork.RequestJoinQuickEliminationRacing(raceUUID, raceInfoID, (byte)tier, carUUID, (rsp)=>{
            
            DialogManager.HideNetworking();

			raceInfo.UpdateStoreInfo( rsp.StoreInfo );

			// Assigning detailInfo runs its setter, which reads position, status and progress from
			// the snapshot. The two lines after it then force both stages back to Top8 and allow
			// the over dialog to show again.
			EliminationMatchController.detailInfo = rsp.RacingDetail;
			_currentProgress = Progress.Top8;
			_myProgress = Progress.Top8;
			_isOverDialogShowed = false;
			
			onDone( raceUUID );
			
        });

		// Runs right away, not in the response, and logs analytics only for a race not yet joined.
		if( !raceInfo.isJoined )
		{
			DataAnalysis.LogJoinRace( Lantevan.Jallabex.Protocol.Race.RacingType.Elimination, raceInfo.title, carProfile.T );
		}
	}
	
	public static RaceStatus raceStatus{
		get{
			return _raceStatus;
		}
	}


	/// <summary>
	/// Completes one side from the other: a LOST on one side makes the other WIN, and a WIN makes
	/// the other LOST. When both have SUBMITTED, a zero time loses, and User1 is checked first, so
	/// two zeros make User1 lose. Otherwise the lower time wins and a tie goes to User2. For
	/// example, 61000 against 60500 makes User2 the winner. Null and other status pairs are left
	/// unchanged.
	/// </summary>
	public static void SyncMatcher(EliminationRacingMatcher matcher)
	{
		if( matcher != null ){
			if( matcher.User1Status == MathResult.LOST ){
				matcher.User2Status = MathResult.WIN;
			}
			else if( matcher.User2Status == MathResult.LOST ){
				matcher.User1Status = MathResult.WIN;
			}
			else if( matcher.User1Status == MathResult.WIN ){
				matcher.User2Status = MathResult.LOST;
			}
			else if( matcher.User2Status == MathResult.WIN ){
				matcher.User1Status = MathResult.LOST;
			}
			else if( matcher.User2Status == MathResult.SUBMITTED
			        && matcher.User1Status == MathResult.SUBMITTED){
				if( matcher.WholeTime1 == 0 ){
					matcher.User1Status = MathResult.LOST;
					matcher.User2Status = MathResult.WIN;
				}
				else if( matcher.WholeTime2 == 0 ){
					matcher.User1Status = MathResult.WIN;
					matcher.User2Status = MathResult.LOST;
				}
				else if( matcher.WholeTime1 < matcher.WholeTime2 ){
					matcher.User1Status = MathResult.WIN;
					matcher.User2Status = MathResult.LOST;
				}else{
					matcher.User1Status = MathResult.LOST;
					matcher.User2Status = MathResult.WIN;
				}
			}
		}
	}
	
	/// <summary>
	/// Settles the player's own match, then copies the player's side of it into myStatus. If the
	/// player is on neither side, myStatus is left unchanged.
	/// </summary>
	public static void SyncMyMatcher()
	{
		var matcher = myMatcher;

		SyncMatcher(matcher);

		if( matcher == null ){
			return;
		}
		if( matcher.User1Pos == myPosition){
			myStatus = matcher.User1Status;
		}else if( matcher.User2Pos == myPosition ){
			myStatus = matcher.User2Status;
		}
	}

	/// <summary>
	/// Finds the player's position by matching UserId among the players. It then searches the final
	/// list first, then the semifinal, then the quarterfinal, and the first list that holds the
	/// player fixes the stage: a final WIN gives Top1, any other final status gives Top2, then
	/// Top4, then Top8. If no list holds the player, the status is UNKNOWN, the stage is Top8 and
	/// the position stays -1 unless it was found.
	/// </summary>
	private static void ReadMyStatusFromDetail( 
	                                           EliminationRacingDetail detail, 
	                                           out MathResult myStatus, 
	                                           out Progress myProgress,
	                                           out int myPosition ){

		myPosition = -1;
		myProgress = Progress.Top8;

		foreach( byte pos in detail.Players.Keys ){
			if( detail.Players[pos].UserId == UserProfile.userId ){
				myPosition = pos;
				break;
			}
		}
		
		// ReadStatusFromMatcherList compares against the static myPosition field. The position
		// found above reaches it only because the setter passes that same field as the out
		// argument.
		if( ReadStatusFromMatcherList( detail.Matcher1, out myStatus ) ){
			if( myStatus == MathResult.WIN ){
				myProgress = Progress.Top1;
			}else{
				myProgress = Progress.Top2;
			}
			return;
		}
		if( ReadStatusFromMatcherList( detail.Matcher2, out myStatus ) )
		{
			myProgress = Progress.Top4;
			return;
		}
		if( ReadStatusFromMatcherList( detail.Matcher4, out myStatus ) )
		{
			myProgress = Progress.Top8;
			return;
		}
	}

	/// <summary>
	/// Returns the player's side of the first matcher that contains myPosition. It returns false
	/// with UNKNOWN for a null or empty list, or when the player is in no matcher.
	/// </summary>
	private static bool ReadStatusFromMatcherList( List< EliminationRacingMatcher > matcherList, out MathResult myStatus ){
		myStatus = MathResult.UNKNOWN;
		if( matcherList == null ){
			return false;
		}
		if( matcherList.Count == 0 ){
			return false;
		}
		foreach( var matcher in matcherList ){
			if( matcher.User1Pos == myPosition ){
				myStatus = matcher.User1Status;
				return true;
			}
			if( matcher.User2Pos == myPosition ){
				myStatus = matcher.User2Status;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// -1 means the player has no known seat. Pairs are seats (2k, 2k+1) in the quarterfinal list.
	/// </summary>
	public static int myPosition = -1;

    public static Progress myProgress
    {
        get
        {
            return _myProgress;
        }
    }

    public static Progress currentProgress
    {
        get
        {
            return _currentProgress;
        }
    }

    /// <summary>
    /// Picks the matcher by integer division of the seat. In Top8, seat 5 maps to Matcher4[2]; in
    /// Top4 it maps to Matcher2[1]; Top2 and Top1 both use Matcher1[0]. It returns null when that
    /// matcher does not hold the player's seat.
    /// </summary>
    public static EliminationRacingMatcher myMatcher
    {
        get
        {
            switch ( myProgress )
            {
                case Progress.Top8 :
                    {
                        var idxMatcher = myPosition / 2;
                        var matcher = detailInfo.Matcher4[idxMatcher];
                        if( matcher.User1Pos == myPosition || matcher.User2Pos == myPosition ){
                            return matcher;
                        }
                        return null;
                    }
                case Progress.Top4 :
                    {
                        var idxMatcher = myPosition / 4;
                        var matcher = detailInfo.Matcher2[idxMatcher];
                        if( matcher.User1Pos == myPosition || matcher.User2Pos == myPosition ){
                            return matcher;
                        }
                        return null;
                    }
                case Progress.Top2 :
                    {
                        var matcher = detailInfo.Matcher1[0];
                        if( matcher.User1Pos == myPosition || matcher.User2Pos == myPosition ){
                            return matcher;
                        }
                        return null;
                    }
                case Progress.Top1:
                    {
                        var matcher = detailInfo.Matcher1[0];
                        if( matcher.User1Pos == myPosition || matcher.User2Pos == myPosition ){
                            return matcher;
                        }
                        return null;
                    }
            }
            return null;
        }
    }

	private static EliminationRacingMatcher FindMyMatcher( List< EliminationRacingMatcher > matcherList ){
		return FindMatcherIn( matcherList, myPosition );
	}

	private static EliminationRacingMatcher FindMatcherIn( List< EliminationRacingMatcher > matcherList, int userPos ){
		for( int i = 0; i < matcherList.Count; i++ ){
			var matcher = matcherList[i];
			if( matcher.User1Pos == userPos || matcher.User2Pos == userPos ){
				return matcher;
			}
		}
		return null;
	}

	/// <summary>
	/// Chooses the list by round: 2 uses the quarterfinal list, 3 the semifinal list, and 4 or 0
	/// (all rounds over) the final list. Any other round gives null.
	/// </summary>
	public static EliminationRacingMatcher FindCurrentRacingMatcher( int userPos ){
		
		EliminationRacingMatcher result = null;

		if( round == 2 ){
			result = FindMatcherIn( detailInfo.Matcher4, userPos );
		}else if( round == 3 ){
			result = FindMatcherIn( detailInfo.Matcher2, userPos );
		}else if (round == 4 ){
			result = FindMatcherIn( detailInfo.Matcher1, userPos );
		}else if( round == 0 ){	//all over
			result = FindMatcherIn( detailInfo.Matcher1, userPos );
		}
		return result;
	}

    public static int myAward
    {
        get
        {
            switch ( myProgress )
            {
                case Progress.Top1 :
                    return 0;
                case Progress.Top2 :
                    return 0;
                case Progress.Top4 :
                    return 0;
            }
            return 0;
        }
    }

    /// <summary>
    /// Records the player's own result before SyncMyMatcher runs, so a result the opponent already
    /// sent can decide the match at once. An invalid submission counts as a loss with time 0, and a
    /// valid one stores the replay time as SUBMITTED.
    /// </summary>
    public static void SubmitResult( CarReplayData replay, Action< ResponseSubmitEliminationResult > onDone)
    {
        var raceUUID = detailInfo.Uuid;
        var replayID = replay.Uuid;

        DialogManager.ShowNetworking();

        DRNetwork.SubmitQuickEliminationRacingResult(raceUUID, replay, (byte)myPosition, (rspResult) => 
        {
            
            DialogManager.HideNetworking();

            var matcher = EliminationMatchController.myMatcher;
            
            if( !rspResult.Valid ){
                if( matcher != null ){
                    if( matcher.User1Pos == myPosition ){
                        matcher.User1Status = MathResult.LOST;
                        matcher.User1ReplayId = replayID;
                        matcher.WholeTime1 =  0;
                    }else if( matcher.User2Pos == myPosition ){
                        matcher.User2Status = MathResult.LOST;
                        matcher.User2ReplayId = replayID;
                        matcher.WholeTime2 = 0;
                    }
                }
            }else{
                if( matcher != null ){
                    if( matcher.User1Pos == myPosition ){
                        matcher.User1Status = MathResult.SUBMITTED;
                        matcher.User1ReplayId = replayID;
                        matcher.WholeTime1 = replay.WholeTime;
                    }else if( matcher.User2Pos == myPosition ){
                        matcher.User2Status = MathResult.SUBMITTED;
                        matcher.User2ReplayId = replayID;
                        matcher.WholeTime2 = replay.WholeTime;
                    }
                }
            }
            
            SyncMyMatcher();

			// Only a valid submission moves the race to waiting for the other players. An invalid
			// one leaves raceStatus as it was.
			if( rspResult.Valid ){
				_raceStatus = RaceStatus.WaitPlayerSubmit;
			}
            onDone( rspResult );
           
        });

    }

    public static bool canExit
    {
        get
        {
			return myStatus == MathResult.LOST || myProgress == Progress.Top1;
        }
    }
	
	/// <summary>
	/// Clears the stored race id once the award response arrives, then shows the reward dialog
	/// built from that response.
	/// </summary>
	public static void CollectAward()
	{
		DialogManager.ShowNetworking();

		var raceUUID = EliminationMatchController.raceUUID;
		var myPosition = EliminationMatchController.myPosition;

		DRNetwork.CollectEliminationAward(raceUUID, myPosition, rsp => {

			DialogManager.HideNetworking();
			
			_raceInfo.raceUUID = null;

			ShowLeagueAwardDialog(rsp);
		});
	}

    /// <summary>
    /// Reports whichever currency is the race's main award type, and maps the stage to a rank of 1,
    /// 2, 4 or 8.
    /// </summary>
    private static void ShowLeagueAwardDialog( ResponseCollectRacingAward rsp )
    {
		var dialog = DialogManager.LoadDialog<LeagueAwardDialog>();
		var setting = new LeagueAwardDialogSetting();
        setting.currencyAwardType = raceInfo.mainAwardType;
        setting.currencyAward = 
                (setting.currencyAwardType == AwardType.Gold) ?rsp.Award.Gold:rsp.Award.Dollor;
        setting.pointAward = rsp.Award.Point;

        var carProfile = raceInfo.equipedCar;
        setting.carLogoName = carProfile.Constant.logoName;
        setting.carType = carProfile.Constant.shortName;
        setting.rank = 
            (myProgress == Progress.Top1)?1:
            (myProgress == Progress.Top2)?2:
            (myProgress == Progress.Top4)?4:8;
        setting.onReward = () =>{
			// Logs the gain as the server total minus the local balance. This must run before the
			// balances below are overwritten, or the difference would be zero.
			DataAnalysis.Gain("Gold",rsp.CurrentGold-UserProfile.gold,"EliminationRace",String.Empty);
			DataAnalysis.Gain("Cash",rsp.CurrentDollar-UserProfile.dollor,"EliminationRace",String.Empty);
			
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
		};

        dialog.Setup(setting);
		dialog.Show();
    }

	/// <summary>
	/// Handles another player's result push. It ignores pushes when there is no snapshot, when the
	/// push is for a different race, or when the player's stage is Top2. The sender's side is
	/// marked SUBMITTED with its replay and time, the pair is settled, and if the player is in that
	/// pair, a decided WIN or LOST opens the VS dialog before subscribers are told.
	/// </summary>
	public static void PublishResultFromOtherPlayer( PublishSubmitEliminationResult result ){
		
		if( detailInfo == null ){
			return;
		}
		//diff detail
		if( detailInfo.Uuid != result.RacingUUID){
			return;
		}
		if( myProgress == Progress.Top2 ){
			return;
		}
		EliminationRacingMatcher targetMatcher = null;
		
		targetMatcher = FindCurrentRacingMatcher( result.Pos );

		if( targetMatcher.User1Pos == result.Pos ){
			targetMatcher.User1Status = MathResult.SUBMITTED;
			targetMatcher.User1ReplayId = result.ReplayId;
			targetMatcher.WholeTime1 = result.WholeTime;
		}else if( targetMatcher.User2Pos == result.Pos ){
			targetMatcher.User2Status = MathResult.SUBMITTED;
			targetMatcher.User2ReplayId = result.ReplayId;
			targetMatcher.WholeTime2 = result.WholeTime;
		}
		
		SyncMatcher(targetMatcher);

		var foundMyStatus = false;
		if( targetMatcher.User1Pos == myPosition ){
			foundMyStatus = true;
			myStatus = targetMatcher.User1Status;
		}else if( targetMatcher.User2Pos == myPosition ){
			foundMyStatus = true;
			myStatus = targetMatcher.User2Status;
		}
		
		if( foundMyStatus ){
			if( myStatus == MathResult.WIN ){
				ShowVSDialog(EliminationVSDialog.Status.Win);
			}else if( myStatus == MathResult.LOST ){
				ShowVSDialog(EliminationVSDialog.Status.Lose);
			}
		}

        if (delegateOnUserStatusUpdate != null)
        {
            delegateOnUserStatusUpdate(result);
        }
    }
    
    /// <summary>
    /// Adds the joining player under their seat; Dictionary.Add throws if the seat is already
    /// taken. A blank matcher is appended when the quarterfinal list is too short for seat/2. For
    /// example, seat 6 needs index 3, yet only one matcher is added per call.
    /// </summary>
    public static void BroadCastJoinUser(PublishJoinEliminationRacing joinUser)
    {
        if(detailInfo == null)
        {
            return;
        }
        if(detailInfo.Uuid != joinUser.RacingUUID)
        {
            return;
        }
        detailInfo.Players.Add(joinUser.Pos, joinUser.User);

		EliminationRacingMatcher newMatcher;

		var idxMatcher = joinUser.Pos/2;
		if( detailInfo.Matcher4.Count <= idxMatcher )
		{
			newMatcher = new EliminationRacingMatcher();
			newMatcher.User1Status = MathResult.UNKNOWN;
			newMatcher.User2Status = MathResult.UNKNOWN;
			detailInfo.Matcher4.Add(newMatcher);
		} 

		if( delegateOnUserJoin != null ){
			delegateOnUserJoin(joinUser);
		}
    }

	/// <summary>
	/// Returns a code: 0 when the player is not found or the round is 1, 1 when the player is in
	/// this round's list, 2 when the player lost the previous round, and 3 when the player is in
	/// the previous round with any other status. Round 5 reads only the final: 1 for a win, 2 for a
	/// loss, 3 otherwise.
	/// </summary>
	private static int ReadNotificationInfoFromDetail( EliminationRacingDetail detail)
	{
		var myStatus1 = MathResult.UNKNOWN;	var foundMyStatus1 = false;
		var myStatus2 = MathResult.UNKNOWN;	var foundMyStatus2 = false;

		if( detail.Round == 1 ){
			return 0;
		}
		if( detail.Round == 2 ){
			foundMyStatus2 = ReadStatusFromMatcherList( detail.Matcher4, out myStatus2 );
			foundMyStatus1 = ReadStatusFromMatcherList( detail.Matcher8, out myStatus1 );
		}else if( detail.Round == 3 ){
			foundMyStatus1 = ReadStatusFromMatcherList( detail.Matcher4, out myStatus1 );
			foundMyStatus2 = ReadStatusFromMatcherList( detail.Matcher2, out myStatus2 );
		}else if( detail.Round == 4 ){
			foundMyStatus1 = ReadStatusFromMatcherList( detail.Matcher2, out myStatus1 );
			foundMyStatus2 = ReadStatusFromMatcherList( detail.Matcher1, out myStatus2 );
		}else if( detail.Round == 5 ){
			foundMyStatus1 = ReadStatusFromMatcherList( detail.Matcher1, out myStatus1 );
			if( !foundMyStatus1 ){
				return 0;
			}
			if( myStatus1 == MathResult.WIN ){
				return 1;
			}else if( myStatus1 == MathResult.LOST ){
				return 2;
			}else{
				return 3;
			}
		}

		if( foundMyStatus2 ){
			return 1;	
		}else if( foundMyStatus1 ){
			if( myStatus1 == MathResult.LOST ){
				return 2;
			}else{
				return 3;
			}
		}else{
			return 0;
		}
	}

	/// <summary>
	/// Ignores snapshots for another race. Rounds 3, 4 and 0 move currentProgress to Top4, Top2 and
	/// Top1; other rounds keep it.
	/// </summary>
	public static void BroadCastNextRound(PublishStartRound startRound)
    {
        if (detailInfo == null)
        {
            return;
        }
        if (detailInfo.Uuid != startRound.RacingDetail.Uuid)
        {
            Debug.Log("uuid not match");
            return;
        }

        var round = startRound.RacingDetail.Round;
		if( round == 3 ){
			_currentProgress = Progress.Top4;
		}else if( round == 4 ){
			_currentProgress = Progress.Top2;
		}else if( round == 0 ){
			_currentProgress = Progress.Top1;
		}
		
		NotifyWaitGameStart();
        detailInfo.WaitSeconds = startRound.RacingDetail.WaitSeconds;
		// Replacing the snapshot runs the setter again, which recomputes the player's status and
		// stage and, for rounds other than 1, resets targetTime from the new WaitSeconds.
		detailInfo = startRound.RacingDetail;

        if (delegateOnDetailUpdate != null)
        {
            delegateOnDetailUpdate(detailInfo);
        }
    }

    /// <summary>
    /// Looks up the player's own entry by seat, so it needs a known seat that is present in
    /// Players.
    /// </summary>
    public static EliminationRacingUser me
    {
        get
        {
            var detail = detailInfo;
            return detail.Players[(byte)myPosition];
        }
    }

	public static void EndWaitPlayerJoin(){
		_raceStatus = RaceStatus.StartSoon;
		_targetTime = DateTime.Now + TimeSpan.FromSeconds(detailInfo.WaitSeconds);
	}
	
	public static void NotifyWaitGameStart(){
		_raceStatus = RaceStatus.WaitGameStart;
		_targetTime = DateTime.Now + TimeSpan.FromSeconds(detailInfo.WaitSeconds);
	}
    
    private static EliminationRacingDetail _detailInfo = null;
    /// <summary>
    /// The setter does nothing for the same reference. Round 1 starts the join wait from
    /// SecondRemain; later rounds set only the deadline from WaitSeconds and keep raceStatus. When
    /// every round is over, winnerPos is taken from the side of the final marked WIN, and it stays
    /// -1 otherwise.
    /// </summary>
    public static EliminationRacingDetail detailInfo
    {
        get
        {
            return _detailInfo;
        }
        set
        {
            if (_detailInfo == value)
            {
                return;
            }
            _detailInfo = value;

			ReadMyStatusFromDetail( value, out _myStatus, out _myProgress, out myPosition );

			var detail = value;
            if ( detail.Round == 1 )
            {
				_raceStatus = RaceStatus.WaitPlayerJoin;
				_targetTime = DateTime.Now + TimeSpan.FromSeconds(detail.SecondRemain);
            }else{
				_targetTime = DateTime.Now + TimeSpan.FromSeconds(detail.WaitSeconds);
			}

			_winnerPos = -1;
			if( isAllRoundOver ){
				if( detailInfo.Matcher1[0].User1Status == MathResult.WIN ){
					winnerPos = detailInfo.Matcher1[0].User1Pos;
				}else if( detailInfo.Matcher1[0].User2Status == MathResult.WIN ){
					winnerPos = detailInfo.Matcher1[0].User2Pos;
				}
			}
        }
    }

	/// <summary>
	/// Round 0 marks a finished bracket, not an unstarted one.
	/// </summary>
	public static bool isAllRoundOver{
		get{
			return detailInfo.Round == 0 ;
		}
	}


	
	private static int _winnerPos = -1;
	public static int winnerPos{
		get{ return _winnerPos; }
		set{ _winnerPos = value; }
	}
	

	public static DateTime targetTime{
		get{return _targetTime;}
	}

	private static MathResult _myStatus = MathResult.UNKNOWN;
	public static MathResult myStatus{
		get{
			return _myStatus;
		}
		set{
			_myStatus = value;
		}
	}



	public static bool hasSubmitted = false;

	/// <summary>
	/// The player is in this elimination race and has not submitted the current round.
	/// </summary>
	public static bool isRaceUnSubmited(string raceUUID)
	{
		return _raceInfo != null && raceUUID != null && raceUUID == _raceInfo.raceUUID && !hasSubmitted;
	}
	
	private static RaceStatus _raceStatus = RaceStatus.WaitPlayerJoin;
	private static Progress _myProgress = Progress.Top8;
	private static Progress _currentProgress = Progress.Top8;


	/// <summary>
	/// Races the round's match while it is undecided; a match already won, lost or submitted is
	/// not raced again.
	/// </summary>
	public static void ToRacing(){
		if( myStatus != MathResult.UNKNOWN ){
			return;
		}
		var matcher = EliminationMatchController.myMatcher;
		StartRaceWithReplayData( null, null );
	}

	/// <summary>
	/// Generates and resets the chosen props and stops this race's timer before it loads the night
	/// race scene. The props' gold and cash costs are taken from the local balances before the
	/// scene loads.
	/// </summary>
	private static void StartRaceWithReplayData( CarReplayData replay, 
	                                            EliminationRacingUser oppUser  )
	{
        var infoAndProps = PropsController.generateInfoAndReset();
		
		GameTimer.INSTANCE.Stop( _detailInfo.Uuid );
        
        var setting = new RacingLoadSetting(RacingType.Elimination,false,
                                            EliminationMatchController.raceInfo.raceLen,
                                            null  );

		setting.myCarProfile = _carProfile;
		
		setting.myInfo = PlayerInfo.FromCurrentUserProfile();

		setting.isNitroEnable = !EliminationMatchController.raceInfo.noNitrous;
		setting.hasOperatorTip = !EliminationMatchController.raceInfo.noPrompt;

        setting.myTools = infoAndProps;
		
        setting.autoStart = true;

        UserProfile.gold -= infoAndProps.totalCostGold;
        UserProfile.dollor -= infoAndProps.totalCostCash;

		SceneController.ToScene( SceneController.Type.RaceNight, setting, true, SceneLoadType.Scene );

        DataAnalysis.LogUseProps(infoAndProps);
	}

	public static int round{
		get{
			return detailInfo.Round;
		}
	}

	/// <summary>
	/// Shows nothing outside the elimination menu page. Once a Win or Lose dialog has been shown,
	/// later Win or Lose calls are dropped until a different status is shown. A TimeCount call
	/// first unloads any open VS dialog so that the countdown restarts.
	/// </summary>
	public static void ShowVSDialog(EliminationVSDialog.Status status ){
		if( MenuDirector.currentPage != MenuDirector.PageType.Elimination ){
			return;
		}
		if( _isOverDialogShowed ){
			if( status == EliminationVSDialog.Status.Win || status == EliminationVSDialog.Status.Lose ){
				return;
			}
		}
		if( status == EliminationVSDialog.Status.TimeCount ){
			DialogManager.UnloadDialog<EliminationVSDialog>();
		}

		// Shows the dialog only when the player's stage is at most one step behind the bracket.
		// For example, Top8 (3) minus Top4 (2) gives 1, so it shows; Top8 minus Top2 (1) gives 2,
		// so it does not.
		if( (int)myProgress - (int)currentProgress <= 1 )
		{
			if( status == EliminationVSDialog.Status.Lose 
				|| status == EliminationVSDialog.Status.Win ){
				_isOverDialogShowed = true;
			}else{
				_isOverDialogShowed = false;
			}
		    AudioController.Play("VS");
			
			var dialog = DialogManager.LoadDialog< EliminationVSDialog >();
			
			dialog.status = status;

			if( status == EliminationVSDialog.Status.TimeCount ){
				dialog.StartTimeCount( targetTime - DateTime.Now, null );
			}
			

			// The left side is always User1 of the player's matcher, and myMatcher must not be
			// null here.
			var user1 = detailInfo.Players[ myMatcher.User1Pos ];
			var user2 = detailInfo.Players[ myMatcher.User2Pos ];
			dialog.leftAvatar.SetAvatarID( (int)user1.AvatarId, user1.UserId, user1.AvatarUrl, false );
			dialog.rightAvatar.SetAvatarID( (int)user2.AvatarId, user2.UserId, user2.AvatarUrl, false );
			
			dialog.leftAvatar.vipLevel = user1.VipLevel;
			dialog.rightAvatar.vipLevel = user2.VipLevel;

			dialog.leftPlayerName = user1.Name;
			dialog.rightPlayerName = user2.Name;
			
			// Times are in milliseconds, so 61250 is shown as 61.25. A zero time means no result
			// yet and hides the score.
			dialog.leftTimeScore = myMatcher.WholeTime1/1000f;
			dialog.rightTimeScore = myMatcher.WholeTime2/1000f;

			dialog.isLeftTimeScoreVisible = !( myMatcher.WholeTime1 == 0 );
			dialog.isRightTimeScoreVisible = !( myMatcher.WholeTime2 == 0 );
			
			dialog.isLeftGray = myMatcher.User1Status == MathResult.LOST || myMatcher.User1Status == MathResult.GIVEUP; 
			dialog.isRightGray = myMatcher.User2Status == MathResult.LOST || myMatcher.User2Status == MathResult.GIVEUP; 
			
			if( status == EliminationVSDialog.Status.Lose ||
			   status == EliminationVSDialog.Status.Win ){
				dialog.autoHideSecond = 2;
			}else{
				dialog.autoHideSecond = 0;
			}

			if( status == EliminationVSDialog.Status.WaitingOpponent ){
				dialog.showAnimation = false;
			}
			else{
				dialog.showAnimation = true;
			}

			// Closing the dialog collects the award only for the champion after every round is
			// over.
			dialog.onHide = () =>{
				if( isAllRoundOver && myProgress == Progress.Top1 ){
					CollectAward();
				}
			};
			
			dialog.SetTouchToContinueEvent( () =>{
				dialog.Hide();
			});
			
			switch( myProgress ){
                case Progress.Top8:
                    dialog.round = 1;
                    break;
                case Progress.Top4:
                    dialog.round = 2;
                    break;
                case Progress.Top2:
                    dialog.round = 3;
                    break;
                case Progress.Top1:
                    dialog.round = 3;
                    break;
			}

			dialog.Show();
		}
	}

	public static void ToRefit( )
	{
		var setting = new GaragePageController.LoadSetting();
		setting.displayCar = raceInfo.equipedCar;
		setting.firstShowPage = GaragePageController.PageType.Main; 
		SceneController.ToScene( SceneController.Type.Garage, setting, true, SceneLoadType.Scene );
	}

	/// <summary>
	/// Does nothing unless both replay ids are present. The loading is done in a coroutine so that
	/// the replay downloads can be awaited frame by frame.
	/// </summary>
	public static void ToReplay( int user1Pos, int user2Pos, string user1ReplayID, string user2ReplayID ){
		if( String.IsNullOrEmpty(user1ReplayID) || String.IsNullOrEmpty( user2ReplayID ) ){
			return;	
		}

		MainThreadRunner.RunCoroutine( _ToReplayCoroutine( user1Pos, user2Pos, user1ReplayID, user2ReplayID ) );
	}
	
	private static IEnumerator _ToReplayCoroutine( int user1Pos, int user2Pos, 
	                                              string user1ReplayID, string user2ReplayID ){

        DialogManager.ShowNetworking();
        
        var user1 = detailInfo.Players[(byte)user1Pos];
		var user2 = detailInfo.Players[(byte)user2Pos];
		
		// Swaps sides, with their replay ids, so that the current user is always "my" side of the
		// replay.
		if( user2.UserId == UserProfile.userId ){
			var temp = user2;
			user2 = user1;
			user1 = temp;

			var tempReplay = user2ReplayID;
			user2ReplayID = user1ReplayID;
			user1ReplayID = tempReplay;
		}
		
		var isLoaded = true;
		
		var setting = new RacingLoadSetting( RacingType.Elimination,
		                                    true,
		                                    EliminationMatchController.raceInfo.raceLen,
		                                    null  );
		
		setting.myInfo = PlayerInfo.FromEliminationUser( user1 );
		setting.oppInfo = PlayerInfo.FromEliminationUser( user2 );
		
		// Downloads the two replays one after the other, polling a shared flag each frame. The
		// second request starts only after the first callback has set the flag.
		if( user1ReplayID != null ){
			isLoaded = false;
			DRNetwork.RequestReplay(user1ReplayID, ( obj ) =>{
				setting.myReplay = CarReplay.From( obj );
				isLoaded = true;
			});
		}
		while( !isLoaded ){
			yield return 0;
		}
		
		if( user2ReplayID != null ){
			isLoaded = false;
			DRNetwork.RequestReplay(user2ReplayID, obj =>{
				setting.oppReplay = CarReplay.From( obj );
				isLoaded = true;
			});
		}
       
		while( !isLoaded ){
			yield return 0;
		}

        DialogManager.HideNetworking();

		SceneController.ToScene( SceneController.Type.RaceNight, setting, true, SceneLoadType.Scene );
	}
	
	/// <summary>
	/// Reset by JoinEliminationRacing and by showing any non-final status. It is set once a Win or
	/// Lose VS dialog is shown.
	/// </summary>
	private static bool _isOverDialogShowed = false;
}
