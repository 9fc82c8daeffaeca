using System;
using System.Collections.Generic;

/// <summary>
/// Private chats with friends: the messages of each conversation, which friend's chat is open, and
/// which conversations have messages not yet read.
/// </summary>
public static class PrivateChatController
{
	public class ChatMessage
	{
		public readonly string message;
		public readonly bool isFromMe;

		public ChatMessage(string message, bool isFromMe)
		{
			this.message = message;
			this.isFromMe = isFromMe;
		}
	}

	private static Dictionary<int, List<ChatMessage>> _chats = new Dictionary<int, List<ChatMessage>>();
	private static HashSet<int> _unread = new HashSet<int>();
	private static int _currentChatFriendID = -1;

	public static event Action<ChatMessage> delegateOnMessageReceivedInCurrentChat;
	public static event Action<int, string> delegateOnMessageReceivedInOtherChat;
	/// <summary>
	/// A message or friend request came in, or unread messages were read: tip marks refresh.
	/// </summary>
	public static event Action eventOnFriendEvent;

	public static int currentChatFriendID
	{
		get { return _currentChatFriendID; }
	}

	public static bool hasMsgUnRead
	{
		get { return _unread.Count > 0; }
	}

	/// <summary>
	/// Opens the chat with a friend; its messages count as read from now on.
	/// </summary>
	public static void ChatTo(int friendID)
	{
		_currentChatFriendID = friendID;
		if (_unread.Remove(friendID))
		{
			ReceiveFriendEvent();
		}
	}

	public static void ForEach(int friendID, Action<ChatMessage> action, Action onDone)
	{
		List<ChatMessage> list;
		if (_chats.TryGetValue(friendID, out list))
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(list[i]);
			}
		}
		if (onDone != null)
		{
			onDone();
		}
	}

	public static void ReceiveMessage(int friendID, string text)
	{
		ChatMessage msg = new ChatMessage(text, false);
		GetChat(friendID).Add(msg);
		if (friendID == _currentChatFriendID)
		{
			if (delegateOnMessageReceivedInCurrentChat != null)
			{
				delegateOnMessageReceivedInCurrentChat(msg);
			}
		}
		else
		{
			_unread.Add(friendID);
			if (delegateOnMessageReceivedInOtherChat != null)
			{
				delegateOnMessageReceivedInOtherChat(friendID, text);
			}
		}
		ReceiveFriendEvent();
	}

	public static void ReceiveFriendEvent()
	{
		if (eventOnFriendEvent != null)
		{
			eventOnFriendEvent();
		}
	}

	private static List<ChatMessage> GetChat(int friendID)
	{
		List<ChatMessage> list;
		if (!_chats.TryGetValue(friendID, out list))
		{
			list = new List<ChatMessage>();
			_chats.Add(friendID, list);
		}
		return list;
	}
}
