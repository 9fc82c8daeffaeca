using System;
using Thrift.Protocol;

using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;


public class FriendServlet : com.ft.application.IServlet
{
	/// <summary>
	/// Message ID 243 carries friend requests.
	/// </summary>
	public int getID(){
		return 243;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			if(info is RequestFriend)
			{
				RequestFriend re = (RequestFriend)info;
				
				// Only add requests are shown as pending; other operations are ignored.
				if(re.Operation == FriendOperation.AddFriend)
				{
					SocialController.PublishReceivedNewFriendPending(re.FriendInfo);
				}
			}
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
