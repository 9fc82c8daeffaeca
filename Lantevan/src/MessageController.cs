using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

/// <summary>
/// The notices that scroll through the top bar: the system's own messages in the world chat (sender
/// id GameConstant.SYSTEM_ID). Each waits in line until the bar has shown it once.
/// </summary>
public class MessageController : SingletonMonoBehaviour<MessageController>
{
	public class MessageInfo
	{
		public long id;
		public string content;

		public string message
		{
			get { return content; }
		}
	}

	private static List<MessageInfo> _messages = new List<MessageInfo>();

	public static event Action<MessageInfo> onMessageReceived;

	public int MsgCount
	{
		get { return _messages.Count; }
	}

	/// <summary>
	/// The notice the bar shows now, null when none waits.
	/// </summary>
	public static MessageInfo currentInfo
	{
		get { return _messages.Count > 0 ? _messages[0] : null; }
	}

	public static void Setup()
	{
		_messages.Clear();
		if (instance == null)
		{
			GameObject go = new GameObject("MessageController");
			DontDestroyOnLoad(go);
			go.AddComponent<MessageController>();
		}
		GlobalChatController.onMessageReceived -= OnWorldMessage;
		GlobalChatController.onMessageReceived += OnWorldMessage;
	}

	/// <summary>
	/// The bar has scrolled the current notice to its end; the next one takes its place.
	/// </summary>
	public static void MessageEndEvent()
	{
		if (_messages.Count > 0)
		{
			_messages.RemoveAt(0);
		}
	}

	public static void ForEach(Action<MessageInfo> action)
	{
		for (int i = 0; i < _messages.Count; i++)
		{
			action(_messages[i]);
		}
	}

	private void Awake()
	{
		CheckSingleton();
	}

	private static void OnWorldMessage(ChatMessage msg)
	{
		if (msg.SenderID != GameConstant.SYSTEM_ID)
		{
			return;
		}
		MessageInfo info = new MessageInfo();
		info.id = msg.seqNum;
		info.content = msg.text;
		_messages.Add(info);
		if (onMessageReceived != null)
		{
			onMessageReceived(info);
		}
	}
}
