using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The latest chat messages of one channel, oldest first; past the capacity the oldest drops.
/// </summary>
public class ChatManager
{
	private int _capacity;
	private LinkedList<ChatMessage> _messages = new LinkedList<ChatMessage>();

	public ChatManager(int capacity)
	{
		_capacity = capacity;
	}

	public void AddLast(ChatMessage message)
	{
		_messages.AddLast(message);
		while (_messages.Count > _capacity)
		{
			_messages.RemoveFirst();
		}
	}

	public void Foreach(Action<ChatMessage> action)
	{
		foreach (ChatMessage message in _messages)
		{
			action(message);
		}
	}
}
