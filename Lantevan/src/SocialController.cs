/*
 * Keeps static client caches of friends, incoming friend requests and random users, fills them
 * from DRNetwork calls, and raises static events when friends or pending requests are added or
 * removed. Actions that change state show the networking dialog, hide it in the response callback,
 * then update the caches before firing events. The is...Done flags work differently per list: the
 * friend flag is set once the response arrives, while the pending and random flags are set as soon
 * as the request is issued.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;


public class SocialController{
	/// <summary>
	/// Sorted by OnFriendCompare only after a full refresh; later additions are appended at the
	/// end.
	/// </summary>
	private static List<FriendInfo> _friendList 				= new List<FriendInfo>();
	private static List<FriendInfo> _requestList 				= new List<FriendInfo>();
	private static List<FriendInfo> _randomUserList 			= new List<FriendInfo>();

	private static bool				_isFriendRequestDone		= false;
	private static bool				_isRandomRequestDone		= false;
	private static bool				_isPendingRequestDone		= false;
	

	public static event Action<FriendInfo> delegateOnFriendAdd;

	public static event Action<FriendInfo> delegateOnFriendRemove;

	public static event Action<FriendInfo> delegateOnFriendPending;

	public static event Action<FriendInfo> delegateOnFriendPendingRemoved;


	public static bool isFriendRequestDone{
		get{
			return _isFriendRequestDone;
		}
	}

	public static bool isRandomRequestDone{
		get{
			return _isRandomRequestDone;
		}
	}

	public static bool isPendingRequestDone{
		get{
			return _isPendingRequestDone;
		}
	}


	/// <summary>
	/// Request friend list from web.
	/// </summary>
	/// <param name="doneCallBack">Done call back.</param>
	public static void RequestFirendList(Action doneCallBack = null){
		DRNetwork.RequestFriendList((ResponseFriend friendsInfo) =>{

			_friendList.Clear();
			_friendList.AddRange(friendsInfo.FriendList);
			
			_friendList.Sort(OnFriendCompare);

			if(doneCallBack != null){
				doneCallBack();
			}
			// Set after doneCallBack runs, so code inside the callback still reads
			// isFriendRequestDone as false on the first load.
			_isFriendRequestDone = true;
		});
	}

	/// <summary>
	/// When both spans are 0, higher tier, then higher level, then higher reputation comes first;
	/// otherwise the list is ascending by span. Spans 0 and 300 give -300, so the 0 entry sorts
	/// first; two zero-span friends at tiers 3 and 2 give -3+2 = -1, so tier 3 comes first.
	/// </summary>
	private static int OnFriendCompare(FriendInfo f1,FriendInfo f2){
		if(f1.LastLogonSpanSecond == 0 && f2.LastLogonSpanSecond == 0){
			if(f1.RepuLevel.Tier == f2.RepuLevel.Tier){
				if(f1.RepuLevel.Level == f2.RepuLevel.Level){
					return - f1.Reputation + f2.Reputation;
				}
				return - f1.RepuLevel.Level + f2.RepuLevel.Level;
			}
			return -f1.RepuLevel.Tier + f2.RepuLevel.Tier;
		}
		return f1.LastLogonSpanSecond - f2.LastLogonSpanSecond;
	}


	public static bool IsFriend(int userID){
		// The player's own ID never counts as a friend, even if it is in the list.
		if(UserProfile.userId == userID){
			return false;
		}
		for(int i = 0;i < _friendList.Count;i ++){
			if(_friendList[i].UserId == userID){
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Finds the friend by user ID.
	/// </summary>
	/// <returns>If no friend found, return null; otherwise return the found friend.</returns>
	public static FriendInfo FindFriendByUserID(int userID){
		// Linear scan that returns the first match.
		for(int i = 0;i < _friendList.Count;i ++){
			if(_friendList[i].UserId == userID){
				return _friendList[i];
			}
		}
		return null;
	}


	//Get friend count.
	public static int friendCount{
		get{
			return _friendList.Count;
		}
	}
	

	//Start from item 0.
	public static IEnumerator<FriendInfo> GetFriendsIterator(){
		// These enumerators walk the live lists, so changing a list while enumerating it makes
		// List throw InvalidOperationException.
		return _friendList.GetEnumerator();
	}

	//Start from item 0.
	public static IEnumerator<FriendInfo> GetRequestIterator(){
		return _requestList.GetEnumerator();
	}


	public static IEnumerator<FriendInfo> GetRandomUsersIterator(){
		return _randomUserList.GetEnumerator();
	}


	//Get friend request count.
	public static int friendRequestCount{
		get{
			return _requestList.Count;
		}
	}
	

	//Add a friendInfo to local cache , and notify relative observers.
	public static void PublishFriendAdd(FriendInfo friendInfo){
		// Null entries and IDs already cached are ignored, so delegateOnFriendAdd fires only for
		// real additions.
		if(friendInfo == null){
			return;
		}
		if(FindFriendByUserID(friendInfo.UserId) != null){
			return;
		}
		_friendList.Add(friendInfo);
		if(delegateOnFriendAdd != null){
			delegateOnFriendAdd(friendInfo);
		}
	}



	/// <summary>
	/// Requests the add friend.
	/// </summary>
	/// <param name="userID">User ID.</param>
	public static void RequestAddFriend(int userID){
		
		DialogManager.ShowNetworking();
		int raceId = userID;
		
		DRNetwork.AddFriend(raceId, 
		                    (ResponseFriend friendsInfo) =>
		                    {
									// Success only shows a confirmation; _friendList is not
									// changed here.
									DialogManager.HideNetworking();
									MessageDialog dialog = DialogManager.LoadDialog<MessageDialog>();
									MessageDialogSetting setting = new MessageDialogSetting();
									setting.message = StringConfig.GetString("textAddFriend");
									setting.isOnlyOk = true;
									dialog.Setup(setting);
									dialog.Show();
		                    });
	}

	/// <summary>
	/// Only the first entry with this ID is removed.
	/// </summary>
	private static void RemoveFriend(int userId){
		for(int i = 0;i < _friendList.Count;i++){
			if(_friendList[i].UserId == userId){
				_friendList.RemoveAt(i);
				return;
			}
		}
	}

	

	public static void RequestRemoveFriend(int userID,Action onDone){
		
		DialogManager.ShowNetworking();
		DRNetwork.DeleteFriend(userID, 
		                       (ResponseFriend rsp) =>
		                       {
									DialogManager.HideNetworking();
									// The entry is found before removal so the remove event can
									// carry it; if it was not cached, no event fires.
									FriendInfo info = FindFriendByUserID(userID);
									RemoveFriend(userID);
									if(info != null){
										if(delegateOnFriendRemove != null){
											delegateOnFriendRemove(info);
										}
									}

									MessageDialog dialog = DialogManager.LoadDialog<MessageDialog>();
									MessageDialogSetting setting = new MessageDialogSetting();
									setting.isOnlyOk = true;
									setting.message = StringConfig.GetString("DialogRemoveFriends");
									dialog.Setup(setting);
									dialog.Show();

									// Called without a null check, so callers must pass a non-null
									// onDone.
									onDone();
		                       });
	}

	public static void RequestPendingFriends(Action<List<FriendInfo>> callBack = null){

		DRNetwork.RequestPendingFriends((pendingFriends) =>{
			// A null response or a nonzero RetCode leaves the cache unchanged and skips callBack.
			if(pendingFriends == null || pendingFriends.RetCode != 0){
				return;
			}
			_requestList.Clear();
			_requestList.AddRange(pendingFriends.FriendList);
			if(callBack != null){
				callBack(_requestList);
			}
		});

		// Set right after the request is sent, before any response arrives.
		_isPendingRequestDone = true;
	}


	/// <summary>
	/// Requests the random user.
	/// </summary>
	/// <param name="onDone">On done.</param>
	public static void RequestRandomUser(Action<List<FriendInfo>> onDone){

		DRNetwork.RequestRandomUser((RspRefreshOpps rsp) =>{

			// Replaces the cached list object, so enumerators taken earlier still walk the old
			// list.
			_randomUserList = rsp.ChallengeList;

			onDone(_randomUserList);
		});

		_isRandomRequestDone = true;
	}


	/// <summary>
	/// Receives the new friend pending.
	/// </summary>
	/// <param name="friend">Friend.</param>
	public static void PublishReceivedNewFriendPending(FriendInfo friend){
		// There is no duplicate check here, unlike PublishFriendAdd.
		_requestList.Add(friend);
		if(delegateOnFriendPending != null){
			delegateOnFriendPending(friend);
		}
		PrivateChatController.ReceiveFriendEvent();
	}

	/// <summary>
	/// Declines the friend pending.
	/// </summary>
	/// <param name="friend">Friend.</param>
	public static void DeclineFriendPending(FriendInfo friend){

		DialogManager.ShowNetworking();
		DRNetwork.DeclineFriendPending(friend.UserId,() =>
		                               {
											DialogManager.HideNetworking();
											// Removes the first entry equal to the passed object,
											// then notifies listeners.
											_requestList.Remove(friend);
											if(delegateOnFriendPendingRemoved != null){
												delegateOnFriendPendingRemoved(friend);
											}
		                               });
	}

	public static void AcceptFriendPending(FriendInfo requestFriend){
		DialogManager.ShowNetworking();
		DRNetwork.AcceptFriendPending(requestFriend.UserId, 
		                              (ResponseApproveFriend rsp) =>
		                              {
											DialogManager.HideNetworking();
											_requestList.Remove(requestFriend);
											FriendInfo info = FindFriendByUserID(requestFriend.UserId);
											// The server's FriendInfo is added only if the user is
											// not already cached; otherwise only the
											// pending-removed event fires.
											if(info == null){
												_friendList.Add(rsp.FriendInfo);
												if(delegateOnFriendAdd != null){
													delegateOnFriendAdd(rsp.FriendInfo);
												}
											}

											if(delegateOnFriendPendingRemoved != null){
												delegateOnFriendPendingRemoved(requestFriend);
											}
		                              });
	}
}
