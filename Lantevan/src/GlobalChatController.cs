using System;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The world chat: the latest messages pushed to every player, kept for the chat views and the
/// top bar's preview.
/// </summary>
public static class GlobalChatController
{
	/// <summary>
	/// The most messages a chat list keeps; older ones drop out.
	/// </summary>
	public const int MAX_ITEM = 20;

	private static ChatManager _chatManager = new ChatManager(MAX_ITEM);

	public static event Action<ChatMessage> onMessageReceived;

	public static ChatManager chatManager
	{
		get { return _chatManager; }
	}

	/// <summary>
	/// Runs once the server has registered this player for chat pushes; the history of an earlier
	/// session is dropped.
	/// </summary>
	public static void Setup(RspRegMsg rsp)
	{
		_chatManager = new ChatManager(MAX_ITEM);
	}

	/// <summary>
	/// Sends a message to the world chat; it comes back to every player as a push.
	/// </summary>
	public static void SendChat(string text)
	{
		DRNetwork.SendToTopic(null, text, IMMessageType.GlobalMessage);
	}

	public static void PublishChat(IMMessage im)
	{
		ChatMessage msg = ToChatMessage(im);
		_chatManager.AddLast(msg);
		if (onMessageReceived != null)
		{
			onMessageReceived(msg);
		}
	}

	/// <summary>
	/// The push's message id is the sequence number the views order and de-duplicate by.
	/// </summary>
	public static ChatMessage ToChatMessage(IMMessage im)
	{
		ChatMessage msg = new ChatMessage();
		msg.seqNum = im.messageId;
		msg._id = im.messageId;
		msg.senderInfo = im.userInfo;
		msg.Sender = im.userInfo;
		msg.text = im.Text;
		msg.Message = im.Text;
		int senderID;
		if (int.TryParse(im.Sender, out senderID))
		{
			msg.SenderID = senderID;
		}
		return msg;
	}
}
