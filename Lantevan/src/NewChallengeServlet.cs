/*
 * Passes an incoming SimpleChallegeBean to ChallengeController as a new challenge on the main
 * thread. A message of any other type arrives there as null.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceChallenge;


public class NewChallengeServlet : com.ft.application.IServlet
{
	public int getID(){
		return 282;
	}
	
	public void onInfo(TBase info){
		SimpleChallegeBean bean = info as SimpleChallegeBean;

		MainThreadRunner.Run(() =>
		{
			ChallengeController.PublishNewChallenge(bean);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
