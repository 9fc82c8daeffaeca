/*
 * Wraps the guild info response for the player's own club. The constructor sorts the member list
 * in place, putting the owner first, and keeps the owner entry. Later calls edit the response's
 * own member and pending lists and raise ClubEvent notifications when members are added or removed
 * and when a pending request is removed. hasClub is false when the response or its GuildInfo is
 * null, and Reset makes it false. The count and lookup members check hasClub, while ID, logoID,
 * memberCapacity, GetMember and GetPending read the response directly.
 */
using System.Collections.Generic;

public class MyClubWrapper{
	
	private Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo _raw;
	private Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo _owner;
	
	public MyClubWrapper( Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo info){
		_raw = info;
		
		if(hasClub){
			List<Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo> list = _raw.GuildMembers;
			list.Sort(OnGuildMemberCompare);
			for(int i = 0; i < list.Count; i++){
				// The loop does not break, so if several entries share the owner ID, the last
				// match is kept.
				if(list[i].UserId == _raw.GuildInfo.GuildOwnerID){
					_owner = list[i];
				}
			}
		}
	}
	
	private int OnGuildMemberCompare(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo f1, Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo f2){
		// The owner sorts first. When both LastLogonSpanSecond values are 0, members are ordered
		// by descending tier, then level, then reputation. Otherwise the smaller span comes first;
		// for example, spans 0 and 300 give -300, so 0 sorts first.
		if(f1.UserId == _raw.GuildInfo.GuildOwnerID) return f2.UserId == _raw.GuildInfo.GuildOwnerID ? 0 : -1;
		if(f2.UserId == _raw.GuildInfo.GuildOwnerID) return 1;
		if(f1.LastLogonSpanSecond==0 && f2.LastLogonSpanSecond==0){
			if(f1.RepuLevel.Tier == f2.RepuLevel.Tier){
				if(f1.RepuLevel.Level == f2.RepuLevel.Level){
					// For example, reputations 120 and 90 give -120 + 90 = -30, so 120 sorts
					// first.
					return -f1.Reputation + f2.Reputation;
				}
				return -f1.RepuLevel.Level + f2.RepuLevel.Level;
			}
			return -f1.RepuLevel.Tier + f2.RepuLevel.Tier;
		}
		return f1.LastLogonSpanSecond - f2.LastLogonSpanSecond;
	}
	
	public void Reset(){
		// Only GuildInfo is cleared; the member lists and the stored leader stay as they were.
		_raw.GuildInfo = null;
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo rawGuildInfo{
		get{
			return _raw.GuildInfo;
		}
	}
	
	public int ID{
		get{
			return _raw.GuildInfo.GuildID;
		}
	}
	
	public int logoID{
		get{
			return _raw.GuildInfo.LogoId;
		}
		set{
			// The cast to short keeps only the low 16 bits of the value.
			_raw.GuildInfo.LogoId = (short)value;
		}
	}
	
	public string clubName{
		get{
			if(!hasClub) return string.Empty;
			return _raw.GuildInfo.GuildName;
		}
	}
	
	public bool hasClub{
		get{
			return _raw != null && _raw.GuildInfo != null;
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo leader{
		get{
			return _owner;
		}
	}
	
	public int pendingCount{
		get{
			if(!hasClub) return 0;
			return _raw.PendingRequests.Count;
		}
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo GetPending(int index){
		return _raw.PendingRequests[index];
	}
	
	public bool RemovePending(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo item){
		bool result = _raw.PendingRequests.Remove(item);
		// The event is raised even when the item was not in the list; the return value tells the
		// two cases apart.
		ClubEvent.NotifyOnPendingRemoved(item);
		return result;
	}
	
	public void AddPending(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo item){
		_raw.PendingRequests.Add(item);
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo GetMember(int index){
		return _raw.GuildMembers[index];
	}
	
	public Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo FindMemberByID(int userID){
		if(!hasClub) return null;
		for(int i = 0; i < memberCount; i++){
			Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo info = GetMember(i);
			if(info.UserId == userID){
				return info;
			}
		}
		return null;
	}
	
	public int memberCount{
		get{
			if(!hasClub) return 0;
			return _raw.GuildMembers.Count;
		}
	}
	
	public int memberCapacity{
		get{
			return _raw.GuildInfo.Capacity;
		}
	}
	
	public bool RemoveMember(int memberID){
		Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo removeItem = null;
		// RemoveAll removes every entry with this ID. removeItem ends up holding the last match,
		// and the event is raised once.
		int result = _raw.GuildMembers.RemoveAll(item=>{if(item.UserId == memberID){removeItem = item; return true;}else{return false;}});
		if(removeItem != null){
			ClubEvent.NotifyOnMemberRemoved(removeItem);
		}
		return result > 0;
	}
	
	public void AddMember(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo member){
		bool find = false;
		List<Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo> list = _raw.GuildMembers;
		for(int i = 0; i < list.Count; i++){
			if(list[i].UserId == member.UserId){
				find = true;
				break;
			}
		}
		// A member whose UserId is already listed is ignored, and no event is raised.
		if(!find){
			_raw.GuildMembers.Add(member);
			ClubEvent.NotifyOnMemberAdd(member);
		}
	}
}
