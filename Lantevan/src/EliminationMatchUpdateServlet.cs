/*
 * Casts an incoming message to PublishStartRound and broadcasts the next elimination round through
 * EliminationMatchController on the main thread.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
public class EliminationMatchUpdateServlet : com.ft.application.IServlet
{
	public int getID(){
		return 269;
	}
	
	public void onInfo(TBase info){
		// This is a hard cast, so any other message type throws before anything is queued.
		PublishStartRound startRound = (PublishStartRound) info;
		MainThreadRunner.Run(()=>
		{
			EliminationMatchController.BroadCastNextRound(startRound);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
