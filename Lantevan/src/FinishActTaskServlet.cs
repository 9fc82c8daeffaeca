using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceApproach;

public class FinishActTaskServlet : com.ft.application.IServlet
{
	/// <summary>
	/// An activity task is done; its banner is queued.
	/// No servlet id is named for this push, so it takes the payload's message index, 1006.
	/// </summary>
	public int getID(){
		return 1006;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			PublishFinishActTask task = info as PublishFinishActTask;
			TopNotificationController.PushActTaskDone(task);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
