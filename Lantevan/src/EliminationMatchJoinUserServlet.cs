/*
 * Casts an incoming message to PublishJoinEliminationRacing and broadcasts the joined user through
 * EliminationMatchController on the main thread.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
public class EliminationMatchJoinUserServlet : com.ft.application.IServlet
{
	public int getID(){
		return 261;
	}
	
	public void onInfo(TBase info){
		// This is a hard cast, so a message of another type throws here and nothing is queued.
		PublishJoinEliminationRacing joinUser = (PublishJoinEliminationRacing) info;
		MainThreadRunner.Run(()=>
		{
			EliminationMatchController.BroadCastJoinUser(joinUser);
		}
		);
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
