using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pop-up events (dialogs shown one after another) run here in the order they were pushed, one at a
/// time, and only while the queue is running: a scene load or a shop visit pauses it.
/// </summary>
public static class EventQueue
{
	private static Queue<IEnumerator> _events = new Queue<IEnumerator>();
	private static bool _isRunning = true;
	private static bool _isProcessing;
	// Bumped by Reset, so a routine of an earlier session stops instead of running beside a new one.
	private static int _generation;

	public static bool isRunning
	{
		get { return _isRunning; }
		set
		{
			_isRunning = value;
			TryProcess();
		}
	}

	/// <summary>
	/// Set when the player leaves for the shop: the events still waiting are dropped.
	/// </summary>
	public static bool wipeOutEvent { get; set; }

	public static void PushAction(IEnumerator action)
	{
		_events.Enqueue(action);
		TryProcess();
	}

	public static void Reset()
	{
		_events.Clear();
		_isRunning = true;
		_isProcessing = false;
		wipeOutEvent = false;
		_generation++;
	}

	private static void TryProcess()
	{
		if (_isProcessing || !_isRunning || _events.Count == 0)
		{
			return;
		}
		_isProcessing = true;
		MainThreadRunner.RunCoroutine(RoutineProcess(_generation));
	}

	private static IEnumerator RoutineProcess(int generation)
	{
		while (generation == _generation)
		{
			if (wipeOutEvent)
			{
				_events.Clear();
				wipeOutEvent = false;
			}
			if (!_isRunning || _events.Count == 0)
			{
				break;
			}
			yield return MainThreadRunner.RunCoroutine(_events.Dequeue());
		}
		if (generation == _generation)
		{
			_isProcessing = false;
		}
	}
}
