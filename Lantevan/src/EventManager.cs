/*
 * Keeps the ordered list of pending trigger events that EventDetector scans. The static
 * constructor subscribes Setup to relogon, so the list is cleared on every relogon.
 */
using System;
using System.Collections.Generic;

public class EventManager
{
	private static List<TriggerEvent> _triggerEventList;

	public static Action<TriggerEvent> onTriggerActive;

	public static Action<TriggerEvent> onTriggerDeactive;

	static EventManager ()
	{
		_triggerEventList = new List<TriggerEvent> ();

		LogonController.onRelogon += Setup;
	}

	public static void Setup ()
	{
		_triggerEventList.Clear();
	}

	public static void AddTriggerEvent (TriggerEvent evt)
	{
		_triggerEventList.Add (evt);
	}

	public static void AddPreTriggerEvent(TriggerEvent evt)
	{
		// Inserting at the front makes this the first event tried.
		_triggerEventList.Insert(0, evt);
	}

	public static List<TriggerEvent> GetTriggerEventByTag (string tag)
	{
		List<TriggerEvent> eventList = new List<TriggerEvent> ();
		for (int i = 0; i < _triggerEventList.Count; i++) {
			if (_triggerEventList [i].eventTag == tag) {
				eventList.Add (_triggerEventList [i]);
			}
		}

		return eventList;
	}

	public static void RemoveTriggerByTag (string tag)
	{
		// Walks backwards, so removals do not shift entries that are still to be checked.
		for (int i = _triggerEventList.Count - 1; i >= 0; i--) {
			if (_triggerEventList [i].eventTag == tag) {
				_triggerEventList.Remove (_triggerEventList [i]);
			}
		}
	}

	public static int triggerEventCount {
		get {
			return _triggerEventList.Count;
		}
	}

	public static TriggerEvent GetTriggerEvent (int index)
	{
		return _triggerEventList [index];
	}

	public static void ActiveEvent (int index)
	{
		TriggerEvent evt = _triggerEventList [index];
		// An event fires triggerCount times: starting at 2, the first activation leaves 1 and the
		// second removes it.
		evt.triggerCount--;
		if (evt.triggerCount == 0) {
			_triggerEventList.RemoveAt (index);
		}
		
		if (onTriggerActive != null) {
			onTriggerActive (evt);
		}
	}
}
