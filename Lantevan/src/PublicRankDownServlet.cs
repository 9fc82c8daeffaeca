using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceRank;

public class PublicRankDownServlet : com.ft.application.IServlet
{
	/// <summary>
	/// The player's league rank fell.
	/// No servlet id is named for this push, so it takes the payload's message index, 1900.
	/// </summary>
	public int getID(){
		return 1900;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			PublishRankDown rankDown = info as PublishRankDown;
			LeagueEvent.NotifyRankDown(rankDown);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
