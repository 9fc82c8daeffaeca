using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.GuildHelp;


public class ClubFavorServlet : com.ft.application.IServlet
{
	/// <summary>
	/// Same message ID 330 as ClubFavorRequestServlet.
	/// </summary>
	public int getID(){
		return 330;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			// A non-matching payload reaches the controller as null.
			PublishAssemblySpeedUp publish = info as PublishAssemblySpeedUp;
			ClubFavorController.ReceiveFavor(publish);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
