/*
 * Shows a countdown as hours, minutes and seconds, each in two single-digit text slots.
 * StartTimeCount records the wall-clock end time and the callback, then starts a once-a-second
 * coroutine if the object is active. ReStartTimeCount works out what is left from that stored end
 * time, so time spent while inactive is counted.
 */
using System;
using UnityEngine;
using System.Collections;

public class TimeCounterView : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private NativeTextSprite _h1;
    [SerializeField]
    private NativeTextSprite _h2;
    [SerializeField]
    private NativeTextSprite _m1;
    [SerializeField]
    private NativeTextSprite _m2;
    [SerializeField]
    private NativeTextSprite _s1;
    [SerializeField]
    private NativeTextSprite _s2;

    private int _hours;
    private int _minutes;
    private int _seconds;

    /// <summary>
    /// Awake sets this to now, so a ReStartTimeCount before any StartTimeCount gets a zero or
    /// negative span.
    /// </summary>
    private DateTime _targetTime;
    private TimeSpan _remainTime;
    private Action _onDone;
    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        _targetTime = DateTime.Now;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Uses only the Hours field, so whole days are dropped: 1 day 2 h 3 m 4 s shows 02 03 04.
    /// </summary>
    public TimeSpan remainTime
    {
        set
        {
            _remainTime = value;
            _hours = value.Hours;
            _minutes = value.Minutes;
            _seconds = value.Seconds;
            _h1.text = (_hours / 10) + "";
            _h2.text = (_hours % 10) + "";
            _m1.text = (_minutes / 10) + "";
            _m2.text = (_minutes % 10) + "";
            _s1.text = (_seconds / 10) + "";
            _s2.text = (_seconds % 10) + "";
        }
    }
    #endregion

    #region Public Methods
    public void StartTimeCount(TimeSpan restTime, Action onDone = null)
    {
        // The end time is stored before the active check so a later ReStartTimeCount can still
        // resume correctly.
        _targetTime = DateTime.Now.Add(restTime);
        _onDone = onDone;

        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StopAllCoroutines();
        StartCoroutine(RoutineTimeCount(restTime, onDone));
    }

    public void ReStartTimeCount()
    {
        // Counts time that passed while not running; if the end is already past, the coroutine's
        // first step shows zero and calls onDone.
        _remainTime = (_targetTime - DateTime.Now);
        StartTimeCount(_remainTime, _onDone);
    }

    private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone = null)
    {
        // Fixed once and compared with the clock each second, so the count does not drift.
        var targetTime = DateTime.Now + restTime;
        TimeSpan span = restTime;
        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                remainTime = TimeSpan.Zero;
                if (onDone != null)
                {
                    onDone();
                }
                yield break;
            }
            remainTime = span;
            yield return new WaitForSeconds(1);
        }
    }
    #endregion
}
