/*
 * Counts down and shows the remaining time as two two-digit numbers with unit letters: days and
 * hours, hours and minutes, or minutes and seconds. StartTimeCount stops any running count, then
 * finishes at once for an expired time or starts a once-a-second coroutine that updates timeRemain
 * and calls onDone at zero. ReStartTimeCount resumes from the last value shown with the stored
 * callback.
 */
using UnityEngine;
using System;
using System.Collections;

public class ShortTimeCountView : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private NativeTextSprite _d0;
    [SerializeField]
    private NativeTextSprite _d1;
    [SerializeField]
    private NativeTextSprite _d2;
    [SerializeField]
    private NativeTextSprite _d3;
    [SerializeField]
    private NativeTextSprite _u0;
    [SerializeField]
    private NativeTextSprite _u1;
    private Action _onDone;
    private TimeSpan _timeRemain;
    #endregion

    #region Public Methods
    public void StartTimeCount(TimeSpan time, Action onDone)
    {
        // Stops any earlier count first so two coroutines never write the digits at once.
        StopAllCoroutines();
        _onDone = onDone;
        if (time <= TimeSpan.Zero)
        {
            timeRemain = TimeSpan.Zero;
            if (onDone != null)
            {
                onDone();
            }
            return;
        }

        StartCoroutine(RoutineTimeCount(time, onDone));
    }

    public void ReStartTimeCount()
    {
        StartTimeCount(_timeRemain, _onDone);
    }

    private IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone)
    {
        // The end time is fixed once and the span recomputed from the clock each second, so it
        // does not drift.
        var targetTime = DateTime.Now + restTime;
        TimeSpan span = restTime;
        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                timeRemain = TimeSpan.Zero;
                if (onDone != null)
                {
                    onDone();
                }
                yield break;
            }
            timeRemain = span;
            yield return new WaitForSeconds(1);
        }
    }
    #endregion

    #region Properties
    public TimeSpan timeRemain
    {
        get
        {
            return _timeRemain;
        }
        set
        {
            // 2 days 7 h shows units "D" "H" and digits 0 2 0 7. Days of 100 or more put two
            // digits in _d0: 123 days gives "12" then "3".
            if (value.Days > 0)
            {
                _u0.text = "D";
                _u1.text = "H";
                _d0.text = (value.Days / 10) + "";
                _d1.text = (value.Days % 10) + "";
                _d2.text = (value.Hours / 10) + "";
                _d3.text = (value.Hours % 10) + "";
            }
            else if (value.Hours > 0)
            {
                _u0.text = "H";
                _u1.text = "M";
                _d0.text = (value.Hours / 10) + "";
                _d1.text = (value.Hours % 10) + "";
                _d2.text = (value.Minutes / 10) + "";
                _d3.text = (value.Minutes % 10) + "";
            }
            else
            {
                _u0.text = "M";
                _u1.text = "S";
                _d0.text = (value.Minutes / 10) + "";
                _d1.text = (value.Minutes % 10) + "";
                _d2.text = (value.Seconds / 10) + "";
                _d3.text = (value.Seconds % 10) + "";
            }
            _timeRemain = value;
        }
    }
    #endregion
}
