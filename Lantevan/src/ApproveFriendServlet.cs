/*
 * Handles incoming approve-friend messages. On the main thread it logs each one and publishes the
 * FriendInfo of a ResponseApproveFriend as a newly added friend.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ApproveFriendServlet : com.ft.application.IServlet
{
	public int getID(){
		return 244;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
			{
			UnityEngine.Debug.Log(info);
			// Other message types are only logged.
			if(info is ResponseApproveFriend)
			{
				ResponseApproveFriend re = (ResponseApproveFriend)info;
				SocialController.PublishFriendAdd(re.FriendInfo);
			}
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
