/*
 * Passes an incoming ChallengeDetail to ChallengeController on the main thread. The cast runs on
 * the receiving thread, and a message of another type is passed on as null.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.JallaBex.Protocol.Common;


public class ChallengeResultServlet : com.ft.application.IServlet
{
	public int getID(){
		return 283;
	}
	
	public void onInfo(TBase info){
		ChallengeDetail detail = info as ChallengeDetail;

		MainThreadRunner.Run(() =>
		{
			ChallengeController.PublishChallengeResult(detail);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
