using UnityEngine;

/// <summary>
/// Application-wide helpers: a stopwatch for load timings (MarkDateTime starts it, PrintDuration
/// logs the time since the last mark) and quitting the app.
/// </summary>
public class AppController
{
	private static float _markTime;

	public static void MarkDateTime()
	{
		_markTime = Time.realtimeSinceStartup;
	}

	public static void PrintDuration()
	{
		Debug.Log("Duration: " + (Time.realtimeSinceStartup - _markTime) + "s");
	}

	public static void Exit()
	{
		Application.Quit();
	}
}
