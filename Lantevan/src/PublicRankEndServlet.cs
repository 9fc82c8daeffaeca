/*
 * Notifies LeagueEvent that a ranking period has ended, on the main thread. A message that is not
 * a PublishRankEnd is passed on as null.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceRank;

public class PublicRankEndServlet : com.ft.application.IServlet
{
	public int getID(){
		return 276;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			PublishRankEnd rankEnd = info as PublishRankEnd;
			LeagueEvent.NotifyRankEnd(rankEnd);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
