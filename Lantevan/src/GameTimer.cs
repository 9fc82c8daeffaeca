using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions after a delay, each under a key: a new delay under the same key replaces the old
/// one, Stop cancels it and Restart counts its delay again from now. Game-time delays follow
/// Time.time (they stop while the game is paused); real-time ones follow the wall clock.
/// </summary>
public class GameTimer : MonoBehaviour
{
	private class Timer
	{
		public Action action;
		public float delay;
		public bool isRealTime;
		public float fireTime;
	}

	private static GameTimer _instance;
	private Dictionary<object, Timer> _timers = new Dictionary<object, Timer>();
	private List<object> _due = new List<object>();

	public static GameTimer INSTANCE
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("GameTimer");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<GameTimer>();
			}
			return _instance;
		}
	}

	public static GameTimer Instance { get { return INSTANCE; } }

	public static GameTimer instance { get { return INSTANCE; } }

	public void ExecuteDelay(Action action, float seconds, object key)
	{
		Add(action, seconds, key, false);
	}

	public void ExcuteDelayWithRealTime(Action action, float seconds, object key)
	{
		Add(action, seconds, key, true);
	}

	public void Stop(object key)
	{
		if (key != null)
		{
			_timers.Remove(key);
		}
	}

	public void Restart(object key)
	{
		Timer timer;
		if (key != null && _timers.TryGetValue(key, out timer))
		{
			timer.fireTime = Now(timer.isRealTime) + timer.delay;
		}
	}

	public void Reset()
	{
		_timers.Clear();
	}

	private void Add(Action action, float seconds, object key, bool isRealTime)
	{
		Timer timer = new Timer();
		timer.action = action;
		timer.delay = seconds;
		timer.isRealTime = isRealTime;
		timer.fireTime = Now(isRealTime) + seconds;
		_timers[key ?? new object()] = timer;
	}

	private static float Now(bool isRealTime)
	{
		return isRealTime ? Time.realtimeSinceStartup : Time.time;
	}

	private void Update()
	{
		_due.Clear();
		foreach (KeyValuePair<object, Timer> pair in _timers)
		{
			if (Now(pair.Value.isRealTime) >= pair.Value.fireTime)
			{
				_due.Add(pair.Key);
			}
		}
		// Removed before running, so an action may set a new delay under its own key.
		for (int i = 0; i < _due.Count; i++)
		{
			Timer timer;
			if (_timers.TryGetValue(_due[i], out timer))
			{
				_timers.Remove(_due[i]);
				timer.action();
			}
		}
	}
}
