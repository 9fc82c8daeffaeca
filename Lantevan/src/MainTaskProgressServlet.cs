using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class MainTaskProgressServlet : com.ft.application.IServlet
{
	/// <summary>
	/// The main task's new progress.
	/// No servlet id is named for this push, so it takes the payload's message index, 1149.
	/// </summary>
	public int getID(){
		return 1149;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			PublishMainTaskProgress progress = info as PublishMainTaskProgress;
			TaskController.UpdateMainTaskProgress(progress);
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
