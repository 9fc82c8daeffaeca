using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// A countdown label. The format function chosen with SetTimeFormat writes the remaining time (after
/// the prefix) into timeText; the count runs against a wall-clock end, so ReStartTimeCount after the
/// object was inactive shows the real time left.
/// </summary>
public class CommonTimeView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite _timeText;

	private Action<TimeSpan, NativeTextSprite> _format;
	private string _prefix = string.Empty;
	private TimeSpan _timeRemain;
	private DateTime _targetTime = DateTime.Now;
	private Action _onDone;

	public NativeTextSprite timeText {
		get {
			return _timeText;
		}
	}

	public TimeSpan timeRemain {
		get {
			return _timeRemain;
		}
		set {
			_timeRemain = value;
			_targetTime = DateTime.Now + value;
			if (_format == null)
				_format = GetTimeFormat1;
			_format(value, _timeText);
		}
	}

	public void SetTimeFormat(Action<TimeSpan, NativeTextSprite> format, string prefix = "")
	{
		_format = format;
		_prefix = prefix;
	}

	/// <summary>
	/// On an inactive object only the end time is kept; ReStartTimeCount starts the count later.
	/// </summary>
	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_onDone = onDone;
		timeRemain = time;
		if (!gameObject.activeInHierarchy)
			return;
		StopAllCoroutines();
		StartCoroutine(RoutineTimeCount());
	}

	public void ReStartTimeCount()
	{
		StartTimeCount(_targetTime - DateTime.Now, _onDone);
	}

	IEnumerator RoutineTimeCount()
	{
		DateTime target = _targetTime;
		while (true) {
			TimeSpan span = target - DateTime.Now;
			if (span <= TimeSpan.Zero) {
				timeRemain = TimeSpan.Zero;
				if (_onDone != null)
					_onDone();
				yield break;
			}
			timeRemain = span;
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Hours, minutes and seconds, days counted into the hours: 1 day 2 h 3 m 4 s shows "26:03:04".
	/// </summary>
	public void TimeFormatFunction1(TimeSpan time, NativeTextSprite text)
	{
		text.text = _prefix + string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
	}

	/// <summary>
	/// The two largest units: "1D 5H", "5H 30M", "30M 10S", "10S".
	/// </summary>
	public void GetTimeFormat1(TimeSpan time, NativeTextSprite text)
	{
		text.text = _prefix + TwoUnits(time);
	}

	/// <summary>
	/// The prefix, a space and the two largest units: "Ends in 1D 5H".
	/// </summary>
	public void GetTimeFormat2(TimeSpan time, NativeTextSprite text)
	{
		text.text = (string.IsNullOrEmpty(_prefix) ? string.Empty : _prefix + " ") + TwoUnits(time);
	}

	/// <summary>
	/// Repair time as minutes and seconds, with hours only when there are any: "05:30", "1:05:30".
	/// </summary>
	public void GarageRepairTimeFunc(TimeSpan time, NativeTextSprite text)
	{
		if (time.TotalHours >= 1)
			text.text = _prefix + string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
		else
			text.text = _prefix + string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
	}

	static string TwoUnits(TimeSpan time)
	{
		if (time.Days > 0)
			return time.Days + "D " + time.Hours + "H";
		if (time.Hours > 0)
			return time.Hours + "H " + time.Minutes + "M";
		if (time.Minutes > 0)
			return time.Minutes + "M " + time.Seconds + "S";
		return time.Seconds + "S";
	}
}
