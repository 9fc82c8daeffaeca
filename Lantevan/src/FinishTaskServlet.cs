using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class FinishTaskServlet : com.ft.application.IServlet
{
	/// <summary>
	/// A daily task is done; its banner is queued.
	/// No servlet id is named for this push, so it takes the payload's message index, 1146.
	/// </summary>
	public int getID(){
		return 1146;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			PublishFinishTask task = info as PublishFinishTask;
			TopNotificationController.PushTaskDone(task);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
