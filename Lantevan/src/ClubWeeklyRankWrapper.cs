/*
 * Wraps one weekly guild rank response. The constructor collects and sorts the award rank keys and
 * turns the relative expiry seconds into a local time. It also sorts the top club list in place
 * and takes the award type from the first award in the map. The accessors then read from the
 * stored response. Those that read the published award return null or 0 while isOver is false,
 * except myClubAward, which dereferences PublishAward directly.
 */
using System;
using System.Collections.Generic;

public class ClubWeeklyRankWrapper{
	
	private Lantevan.Jallabex.Protocol.RaceBasic.RspGetGuildWeeklyRank _raw;
	private System.DateTime _targetTime;
	private Lantevan.JallaBex.Protocol.Common.AwardType _awardType;
	
	private List<int> _clubAwardRange = new List<int>();
	
	public Lantevan.JallaBex.Protocol.Common.AwardType awardType
	{
		get{
			return _awardType;
		}
	}


	public ClubWeeklyRankWrapper( Lantevan.Jallabex.Protocol.RaceBasic.RspGetGuildWeeklyRank rsp){
		_raw = rsp;

		_clubAwardRange.AddRange(rsp.GuildAwardMap.Keys);
		// The keys are sorted in ascending order; for example, keys 10, 1 and 3 become 1, 3, 10.
		_clubAwardRange.Sort((int x, int y)=>{return x - y;});

		/////////////////
		// club info
		////////////////
		_targetTime = DateTime.Now.Add(TimeSpan.FromSeconds(_raw.ExpireTime));
		// This sorts the response's own list, so topClubs returns the list already in this order.
		rsp.TopRank.Sort(ClubCompration);
		// The loop reads only the first value the map enumerates and then stops. An empty map
		// leaves _awardType at its default value.
		foreach(var award  in rsp.GuildAwardMap.Values){
			_awardType = award.Type;
			break;
		}
	}
	
	public int myClubRank{
		get{
			if(_raw.SelfInfo == null){
				return 0;
			}
			return _raw.SelfInfo.Rank;
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo myClub{
		get{
			return _raw.SelfInfo;
		}
	}
	
	public DateTime targetTime{
		get{
			return _targetTime;
		}
	}
	
	public int season{
		get{
			return _raw.Season;
		}
	}
	
	public bool isOver{
		get{
			return _raw.PublishAward != null;
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.PublishGuildAward publishAward{
		get{
			return _raw.PublishAward;
		}
	}
	
	public int maxAwardRange{
		get{
			return _raw.AwardCapacity;
		}
	}
	
	public List<int> clubAwardRange{
		get{
			return _clubAwardRange;
		}
	}
	
	public Lantevan.JallaBex.Protocol.Common.LeagueAward GetClubAward(int rank){
		return _raw.GuildAwardMap[rank];
	}
	
	/////////////////////////
	// my award
	/////////////////////////
	public Lantevan.JallaBex.Protocol.Common.LeagueAward myClubAward{
		get{
			return _raw.PublishAward.SelfAward;
		}
	}
	
	/////////////////////////
	// self member
	/////////////////////////
	public int awardMemberCount{
		get{
			if(!isOver) return 0;
			// The last entry of TopInfos is treated as the player's own entry. For example, 6
			// entries give 5 members, and index 5 is the player.
			return _raw.PublishAward.TopInfos.Count - 1;
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo selfInfoInAwardBoard{
		get{
			if(!isOver) return null;
			if(awardMemberCount == 0) return null;
			return _raw.PublishAward.TopInfos[awardMemberCount];
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo GetMemberInAwardBoard(int index){
		if(!isOver) return null;
		return _raw.PublishAward.TopInfos[index];
	}
	
	public Lantevan.JallaBex.Protocol.Common.LeagueAward GetMemberAward(int index){
		if(!isOver) return null;
		return _raw.PublishAward.TopAwards[index];
	}
	
	public Lantevan.JallaBex.Protocol.Common.LeagueAward selfAward{
		get{
			if(!isOver) return null;
			if(awardMemberCount == 0) return null;
			return _raw.PublishAward.TopAwards[awardMemberCount];
		}
	}
	
	/////////////////////////
	// rank of clubs
	/////////////////////////
	public List<Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo> topClubs{
		get{
			return _raw.TopRank;
		}
	}
	
	public int topClubCount{
		get{
			return _raw.TopRank.Count;
		}
	}
	
	private static int ClubCompration(Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo x, Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo y)
	{
		int result;
		// The sign is negated so that higher points come first; for example, 80 points sorts
		// before 50. Equal points fall back to ascending Rank.
		result = -x.Point.CompareTo(y.Point);
		if (result == 0)
		{
			result = x.Rank.CompareTo(y.Rank);
		}
		return result;
	}
}
