using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Client;
using UnityEngine;

/// <summary>
/// Private messages not read yet, per friend, kept on disk so they survive a restart, and the time
/// the challenge results were last looked at.
/// </summary>
public static class UnreadMessageController
{
	private const string ChallengeReadKey = "ChallengeResultReadTime";

	private static PrivateChatCache _cache;

	/// <summary>
	/// True once the unread messages are loaded from disk.
	/// </summary>
	public static bool available
	{
		get { return _cache != null; }
	}

	public static int unreadCount
	{
		get
		{
			int count = 0;
			if (_cache != null)
			{
				foreach (List<PrivateChatMsg> list in _cache.Chats.Values)
				{
					count += list.Count;
				}
			}
			return count;
		}
	}

	public static Coroutine Load(Action onDone)
	{
		return StorageManager.LoadChatCache(cache =>
		{
			_cache = cache;
			if (onDone != null)
			{
				onDone();
			}
		});
	}

	public static IEnumerable<int> GetUnreadChatKeys()
	{
		return _cache != null ? new List<int>(_cache.Chats.Keys) : new List<int>();
	}

	public static List<string> GetUnreadChat(int userID)
	{
		List<string> texts = new List<string>();
		List<PrivateChatMsg> list;
		if (_cache != null && _cache.Chats.TryGetValue(userID, out list))
		{
			foreach (PrivateChatMsg msg in list)
			{
				texts.Add(msg.Text);
			}
		}
		return texts;
	}

	public static bool HasChatUnread(int userID)
	{
		return _cache != null && _cache.Chats.ContainsKey(userID);
	}

	public static void RecordUnreadChat(int userID, string text)
	{
		if (_cache == null)
		{
			return;
		}
		List<PrivateChatMsg> list;
		if (!_cache.Chats.TryGetValue(userID, out list))
		{
			list = new List<PrivateChatMsg>();
			_cache.Chats.Add(userID, list);
		}
		PrivateChatMsg msg = new PrivateChatMsg();
		msg.Text = text;
		list.Add(msg);
		StorageManager.SaveChatCache(_cache);
	}

	/// <summary>
	/// The chat with this friend is open: its messages are read.
	/// </summary>
	public static void SyncChat(int userID)
	{
		if (_cache != null && _cache.Chats.Remove(userID))
		{
			StorageManager.SaveChatCache(_cache);
		}
	}

	public static void SyncChallengeResult()
	{
		PlayerPrefs.SetString(ChallengeReadKey, DateTime.Now.Ticks.ToString());
	}
}
