/*
 * Keeps static per-user chat histories and the current chat partner, and reports changes through
 * static events. LoadCache asks UnreadMessageController to load and, once that is done, copies its
 * unread texts into the histories as incoming messages. ChatTo sets the partner and raises the
 * start event. Send and ReceiveMessage both append to the histories. An incoming message goes to
 * the current-chat event only when it is from the partner and that event has a listener; otherwise
 * it is recorded as unread and raised as other-chat. LoadChat and UnloadChat create and destroy
 * the single chat panel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ChatController
{
	/// <summary>
	/// Panel created by LoadChat; UnloadChat expects it to be set.
	/// </summary>
	private static GameObject _chatView;

	public class ChatMessage
	{
		public string content;
		public bool self;

		public ChatMessage(string content, bool self)
		{
			this.content = content;
			this.self = self;
		}
	}

	private static event Action<int, string> _delegateOnMessageReceivedInOtherChat;
	private static event Action<ChatMessage> _delegateOnMessageReceivedInCurrentChat;
	private static event Action<int> _delegateOnChatStart;
	private static event Action _delegateOnChatEnd;
	/// <summary>
	/// Merge callback built on the first LoadCache call and reused by later calls.
	/// </summary>
	private static Action _delegateLoadCacheFinish;

	public static int ChattingTarget
	{
		get { return _chattingTarget; }
	}
	
	public static event Action<ChatMessage> delegateOnMessageReceivedInCurrentChat
	{
		add{_delegateOnMessageReceivedInCurrentChat += value;}
		remove{_delegateOnMessageReceivedInCurrentChat -= value;}
	}
	public static event Action<int, string> delegateOnMessageReceivedInOtherChat
	{
		add{_delegateOnMessageReceivedInOtherChat += value;}
		remove{_delegateOnMessageReceivedInOtherChat -= value;}
	}
	public static event Action<int> delegateOnChatStart
	{
		add{_delegateOnChatStart += value;}
		remove{_delegateOnChatStart -= value;}
	}
	public static event Action delegateOnChatEnd
	{
		add{_delegateOnChatEnd += value;}
		remove{_delegateOnChatEnd -= value;}
	}

	private static Dictionary<int, List<ChatMessage>> _chatRecords = new Dictionary<int, List<ChatMessage>>();
	/// <summary>
	/// -1 means no chat is open; ChatTo sets it and CloseChat resets it.
	/// </summary>
	private static int _chattingTarget = -1;

	/// <summary>
	/// The callback creates an empty history for each unread key and then appends that key's texts
	/// with self false, after any messages already stored there.
	/// </summary>
	public static Coroutine LoadCache()
	{
		if (_delegateLoadCacheFinish == null)
		{
			_delegateLoadCacheFinish = delegate() {
				foreach (int id in UnreadMessageController.GetUnreadChatKeys())
				{
					if (!_chatRecords.ContainsKey(id))
					{
						_chatRecords.Add(id, new List<ChatMessage>());
					}
					List<string> list = UnreadMessageController.GetUnreadChat(id);
					for (int i = 0; i < list.Count; ++i)
					{
						_chatRecords[id].Add(new ChatMessage(list[i], false));
					}
				}
			};
		}
        return UnreadMessageController.Load(_delegateLoadCacheFinish);
	}

	/// <summary>
	/// The start event fires before the sync with UnreadMessageController; listeners can already
	/// read the new target through ChattingTarget.
	/// </summary>
	public static void ChatTo(int targetID)
	{
		_chattingTarget = targetID;
		if (_delegateOnChatStart != null)
		{
			_delegateOnChatStart(targetID);
		}
		UnreadMessageController.SyncChat(targetID);
		PrivateChatController.ReceiveFriendEvent();
	}

	public static void CloseChat()
	{
		_chattingTarget = -1;
		if (_delegateOnChatEnd != null)
		{
			_delegateOnChatEnd();
		}
	}

	/// <summary>
	/// Sends to the current target, stores the text as an own message and raises the current-chat
	/// event, so the view shows it the same way as a received one. With no chat open, the target is
	/// -1 and the text goes into that history.
	/// </summary>
	public static void Send(string text)
	{
		DRNetwork.SendChat(_chattingTarget, text);
		ChatMessage mesg = new ChatMessage(text, true);
		GetMessageList(_chattingTarget).Add(mesg);
		if (_delegateOnMessageReceivedInCurrentChat != null)
		{
			_delegateOnMessageReceivedInCurrentChat(mesg);
		}
	}

	public static IEnumerator<ChatMessage> GetMessageIterator(int chatID)
	{
        return GetMessageList(chatID).GetEnumerator();      
	}

	/// <summary>
	/// A missing history is created on read, so asking for any ID adds it to ChattingUsers.
	/// </summary>
	static List<ChatMessage> GetMessageList(int chatID)
	{
		if (!_chatRecords.ContainsKey(chatID))
		{
			_chatRecords.Add(chatID, new List<ChatMessage>());
		}
        return _chatRecords[chatID];
    }

    public static IEnumerator<ChatMessage> GetCurrentChatMessageIterator()
	{
		return GetMessageIterator(_chattingTarget);
	}

	public static Dictionary<int,List<ChatMessage>>.KeyCollection ChattingUsers
	{
		get{return _chatRecords.Keys;}
	}

	/// <summary>
	/// Messages from users that are not found as friends are dropped with a warning. For example,
	/// with partner 7 and a listener: a text from 7 is raised directly, while a text from 9 is
	/// stored, recorded as unread and raised as (9, text).
	/// </summary>
	public static void ReceiveMessage(int userId, string message)
	{
		FriendInfo friend = SocialController.FindFriendByUserID(userId);
		if (friend == null)
		{
			Debug.LogWarning("Receive message from a stranger!!");
			return;
		}
		if (!_chatRecords.ContainsKey(userId))
			_chatRecords.Add(userId, new List<ChatMessage>());

		ChatMessage mesg = new ChatMessage(message, false);
		_chatRecords[userId].Add(mesg);
		if (_chattingTarget == userId && _delegateOnMessageReceivedInCurrentChat != null)
		{
			_delegateOnMessageReceivedInCurrentChat(mesg);
		}
		else
		{
			UnreadMessageController.RecordUnreadChat(userId, message);
			if (_delegateOnMessageReceivedInOtherChat != null)
			{
				_delegateOnMessageReceivedInOtherChat(userId, message);
			}
		}
		// Runs for every message from a friend, whether it is in the current chat or not.
		PrivateChatController.ReceiveFriendEvent();
	}

	public static void LoadChat()
	{
		// Each call replaces the stored reference with a new panel.
		_chatView = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Commons/ChatPanel", false, false)) as GameObject;
	    _chatView.GetComponent<ChatView>().Show();
	}

    public static void UnloadChat()
    {
        _chatView.GetComponent<ChatView>().Hide();
        GameObject.Destroy(_chatView);
        _chatView = null;
        // Releases assets that are no longer referenced once the panel is destroyed.
        Resources.UnloadUnusedAssets();
    }
}
