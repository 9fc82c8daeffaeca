using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key (Escape, or the top bar's back button through Excute). Handlers are pushed with a
/// priority; the lowest priority value wins, and among equal values the one pushed last. Dialogs
/// push with 0, scene pages with 10, so an open dialog takes the key before its page.
/// </summary>
public class BackController : MonoBehaviour
{
	private class BackEvent
	{
		public Action action;
		public int priority;
	}

	private static List<BackEvent> _events = new List<BackEvent>();
	private static bool _isEnable = true;
	private static bool _canSetEnable = true;
	private static BackController _instance;

	/// <summary>
	/// Off: the key does nothing. Ignored while canSetEnable is false.
	/// </summary>
	public static bool isEnable
	{
		set
		{
			if (_canSetEnable)
			{
				_isEnable = value;
			}
		}
	}

	public static bool enable
	{
		set { isEnable = value; }
	}

	public static bool CanTriggerBackEvent
	{
		set { isEnable = value; }
	}

	/// <summary>
	/// False locks isEnable at its current value until set true again.
	/// </summary>
	public static bool canSetEnable
	{
		set { _canSetEnable = value; }
	}

	public static bool PauseShow { get; set; }

	public static bool releaseFlag { get; set; }

	public static void PushBackEvent(Action action, int priority = 0)
	{
		if (_instance == null)
		{
			_instance = new GameObject("BackController").AddComponent<BackController>();
			DontDestroyOnLoad(_instance.gameObject);
		}
		_events.Add(new BackEvent { action = action, priority = priority });
	}

	/// <summary>
	/// Removes the handler pushed last with this priority; nothing when there is none.
	/// </summary>
	public static void Pop(int priority = 0)
	{
		for (int i = _events.Count - 1; i >= 0; i--)
		{
			if (_events[i].priority == priority)
			{
				_events.RemoveAt(i);
				return;
			}
		}
	}

	/// <summary>
	/// Removes this handler, as it was pushed, and no other; nothing when it is not there.
	/// </summary>
	public static void Pop(Action action)
	{
		int i = _events.FindLastIndex(e => e.action == action);
		if (i >= 0)
		{
			_events.RemoveAt(i);
		}
	}

	public static void Excute()
	{
		if (!_isEnable)
		{
			return;
		}
		BackEvent top = null;
		foreach (BackEvent e in _events)
		{
			if (top == null || e.priority <= top.priority)
			{
				top = e;
			}
		}
		if (top != null && top.action != null)
		{
			top.action();
		}
	}

	/// <summary>
	/// On a scene change: the key works again, and the leaving level's page handlers go (a page
	/// left open pops its handler only when the player leaves the page); dialogs pop their own.
	/// </summary>
	public static void Reset()
	{
		_events.RemoveAll(e => e.priority == 10);
		_canSetEnable = true;
		_isEnable = true;
		PauseShow = false;
	}

	/// <summary>
	/// On relogon everything is torn down, so every handler goes too.
	/// </summary>
	public static void Clear()
	{
		_events.Clear();
		Reset();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Excute();
		}
	}
}
