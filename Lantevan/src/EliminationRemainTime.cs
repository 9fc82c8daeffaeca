/*
 * Counts down to a target time and shows the hours, minutes and seconds as six separate digit
 * labels. StartTimeCountTo restarts a coroutine that recomputes the remaining time every frame and
 * stops once zeros have been shown after the target passes.
 */
using System;
using System.Collections;
using UnityEngine;

public class EliminationRemainTime : MonoBehaviour
{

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

    public TimeSpan remainTime
    {
        set
        {
            // Uses only the Hours part of the TimeSpan, so whole days are dropped. Example: 5 h 7
            // min 9 s shows the digits 0 5 0 7 0 9.
            this._hours = value.Hours;
            this._minutes = value.Minutes;
            this._seconds = value.Seconds;
            this._h1.text = string.Concat(this._hours / 10);
            this._h2.text = string.Concat(this._hours % 10);
            this._m1.text = string.Concat(this._minutes / 10);
            this._m2.text = string.Concat(this._minutes % 10);
            this._s1.text = string.Concat(this._seconds / 10);
            this._s2.text = string.Concat(this._seconds % 10);
        }
    }

    public void StartTimeCountTo(DateTime targetTime)
    {
        // Stops any earlier countdown so that only one coroutine writes to the labels.
        base.StopAllCoroutines();
        base.StartCoroutine(this.RoutineStartTimeCount(targetTime));
    }

    private IEnumerator RoutineStartTimeCount(DateTime targetTime)
    {
        TimeSpan timeSpan = targetTime - DateTime.Now;
        while (true)
        {
            timeSpan = targetTime - DateTime.Now;
            // Once the target has passed, zeros are shown a single time and the loop ends.
            if (timeSpan < TimeSpan.Zero)
            {
                timeSpan = TimeSpan.Zero;
                this.remainTime = timeSpan;
                break;
            }
            this.remainTime = timeSpan;
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }
}
