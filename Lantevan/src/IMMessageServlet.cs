/*
 * Routes incoming chat messages by type on the main thread: common messages to ChatController,
 * topic messages to ClubController and global ones to GlobalChatController.
 */
using System;
using Thrift.Protocol;

using Lantevan.JallaBex.Protocol.Common;

public class IMMessageServlet : com.ft.application.IServlet
{
	public int getID(){
		return 7;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run(() =>
		{
			IMMessage im = info as IMMessage;
			switch (im.Type)
			{
				case IMMessageType.CommonMessage:
					
					// The sender string is parsed as an integer user ID, so a non-numeric sender
					// throws inside the queued action.
					ChatController.ReceiveMessage(int.Parse(im.Sender), im.Text);
					break;
				
				case IMMessageType.TopicMesage:
					
					ClubController.PublishTopicMessage(im);
					break;		
				
				// Race messages and unlisted types are ignored.
				case IMMessageType.RaceMessage:
					break;
				
				case IMMessageType.GlobalMessage:
					GlobalChatController.PublishChat(im);
					break;
			}
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
