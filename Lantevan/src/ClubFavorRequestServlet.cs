using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.GuildHelp;


public class ClubFavorRequestServlet : com.ft.application.IServlet
{
	/// <summary>
	/// Shares message ID 330 with ClubFavorServlet, which is the one registered and hands the help
	/// requests on to this one.
	/// </summary>
	public int getID(){
		return 330;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			// A non-matching payload reaches the controller as null.
			PublishWantGuildHelp want = info as PublishWantGuildHelp;
			ClubFavorController.ReceiveWantHelp(want);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
