/// <summary>
/// Static holder for the player's club state. Setup stores the unlock level and the award flag from
/// the init response. UpdateClub wraps the guild info, and ReqWeeklyRank caches the weekly rank
/// response and then raises ClubEvent.NotifyRankUpdate. hasAward, isUnlocked, unlockTier and
/// unlockNPCIndex are worked out from these fields. hasAward and ReqWeeklyRank dereference myClub
/// without a null check, so UpdateClub must run before either is used, unless hasAward's stored
/// flag is already true. The unlock level packs a tier and an NPC index in base 5; for example,
/// level 12 gives tier 2 and NPC index 2.
/// </summary>
public class ClubData{
	public static void Setup(Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit initData){
		_clubUnlockLv = initData.ServerGameData.GuildUnlockLv;
		if(TutorialData.isNewUser){
			_clubUnlockLv = 4;
		}
		_hasClubAwardInit = initData.HasGuildWeekSort;
	}
	
	private static int _tabIndexWhenShow = 1;

	
	public static bool hasAward{
		get
		{ 
			if(_hasClubAwardInit){
				return true;
			}
			if(!myClub.hasClub){
				return false;
			}
			if(weeklyRank == null){
				return false;
			}
			return weeklyRank.isOver;
		}
		set{
			_hasClubAwardInit = value;
		}
	}
	private static int _clubUnlockLv;
	private static bool _hasClubAwardInit;
	
	public static bool isUnlocked{
		get{
			if(_myClubInfo != null && _myClubInfo.hasClub) return true;
			CareerTierWrapper tier = CareerData.GetCareerInTier(unlockTier);
			if(!tier.isUnlocked){
				return false;
			}
			return tier.unlockNpcIndex > unlockNPCIndex;
		}
	}
	
	public static int unlockNPCIndex{
		get{return _clubUnlockLv % 5;}
	}
	
	public static int unlockTier{
		get{ return _clubUnlockLv / 5;}
	}
	
	public static void UpdateClub( Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo guildInfo ){
		_myClubInfo = new MyClubWrapper(guildInfo);
	}
	
	private static ClubWeeklyRankWrapper _weeklyRankWrapper;
	////////////////////////
	// weekly rank
	////////////////////////
	public static void ReqWeeklyRank( System.Action<ClubWeeklyRankWrapper> onDone = null ){
		int clubID = !myClub.hasClub ? 0 : myClub.ID;
		DRNetwork.RequestWeeklyClubRank(
			clubID,
			(rsp)=>{
				_weeklyRankWrapper = new ClubWeeklyRankWrapper(rsp);
				if(onDone != null) onDone(_weeklyRankWrapper);
				ClubEvent.NotifyRankUpdate();
			}
		);
	}
	
	/////////////////////////
	// my club
	/////////////////////////
	private static MyClubWrapper _myClubInfo;
	
	public static MyClubWrapper myClub{
		get{
			return _myClubInfo;
		}
	}
	
	public static ClubWeeklyRankWrapper weeklyRank{
		get{
			return _weeklyRankWrapper;
		}
	}
	
	public static int tabIndexWhenShow{
		get { return _tabIndexWhenShow; }
		set { _tabIndexWhenShow = value; }
	}
}
