/*
 * Handles incoming friend messages on the main thread. A RequestFriend whose operation is
 * AddFriend has its FriendInfo published as a pending friend request.
 */
using System;
using Thrift.Protocol;

using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;


public class FriendServlet : com.ft.application.IServlet
{
	public int getID(){
		return 243;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			if(info is RequestFriend)
			{
				RequestFriend friendRequest = (RequestFriend)info;
				
				// Other operations and other message types are dropped without effect.
				if(friendRequest.Operation == FriendOperation.AddFriend)
				{
					SocialController.PublishReceivedNewFriendPending(friendRequest.FriendInfo);
				}
			}
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
