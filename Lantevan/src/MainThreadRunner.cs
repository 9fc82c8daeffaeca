using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work on the main thread for static code: actions queued from any thread (servlets and
/// network callbacks run on socket threads) are run in the next Update, and coroutines run on one
/// object kept across scene loads. The object is made on first use from the main thread.
/// </summary>
public class MainThreadRunner : MonoBehaviour
{
	private static MainThreadRunner _instance;
	private static List<Action> _queue = new List<Action>();
	private static List<Action> _nextFrame = new List<Action>();

	private static MainThreadRunner instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("MainThreadRunner");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<MainThreadRunner>();
			}
			return _instance;
		}
	}

	public static void Run(Action action)
	{
		lock (_queue)
		{
			_queue.Add(action);
		}
	}

	/// <summary>
	/// Runs the action one Update later than Run would, so a change made now holds for a whole
	/// frame first.
	/// </summary>
	public static void RunOnNextFrame(Action action)
	{
		lock (_queue)
		{
			_nextFrame.Add(action);
		}
	}

	public static Coroutine RunCoroutine(IEnumerator routine)
	{
		return instance.StartCoroutine(routine);
	}

	public static void StopAllCoroutine()
	{
		instance.StopAllCoroutines();
	}

	void Update()
	{
		List<Action> actions;
		lock (_queue)
		{
			actions = _queue;
			_queue = _nextFrame;
			_nextFrame = new List<Action>();
		}
		// An action that throws is logged and the rest still run.
		foreach (Action action in actions)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
