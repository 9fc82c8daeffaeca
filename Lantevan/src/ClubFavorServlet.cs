using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.GuildHelp;


public class ClubFavorServlet : com.ft.application.IServlet
{
	/// <summary>
	/// Same message ID 330 as ClubFavorRequestServlet, so a help request arriving here is handed to it.
	/// </summary>
	public int getID(){
		return 330;
	}
	
	public void onInfo(TBase info){
		if(info is PublishWantGuildHelp)
		{
			new ClubFavorRequestServlet().onInfo(info);
			return;
		}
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
