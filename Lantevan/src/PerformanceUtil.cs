using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Measures the frame rate the device manages, so costly effects can be turned off on slow ones.
/// </summary>
public static class PerformanceUtil
{
    /// <summary>
    /// Frames per second of the last check; until one has finished, taken as 60.
    /// </summary>
    public static float frameRate { get; private set; } = 60f;

    public static void StartCheck(float seconds, Action<float> onDone)
    {
        MainThreadRunner.RunCoroutine(RoutineCheck(seconds, onDone));
    }

    private static IEnumerator RoutineCheck(float seconds, Action<float> onDone)
    {
        float start = Time.realtimeSinceStartup;
        int frames = 0;
        while (Time.realtimeSinceStartup - start < seconds)
        {
            frames++;
            yield return null;
        }
        frameRate = frames / (Time.realtimeSinceStartup - start);
        if (onDone != null) onDone(frameRate);
    }
}
