/*
 * Queues notices with expiry times and scrolls them one at a time from right to left across a text
 * sprite, starting a new round after each pass. Scroll starts RoutineScroll unless a round is
 * running, the queue is empty or the object is inactive. The routine drops expired notices, shows
 * each remaining one while Show is in effect, then calls Scroll(false). A round that starts within
 * 60 seconds of the last notice ending waits out the rest of that gap unless scrollNow is true.
 * delegateOnHasNotice reports showing (true) or waiting (false), and delegateOnNoNotice fires on
 * an empty queue and at the end of each round.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class NoticeScrollBarView : MonoBehaviour
{
    public event Action delegateOnNoNotice;

    public event Action<bool> delegateOnHasNotice;

    [SerializeField]
    private Sprite _icon;
    [SerializeField]
    private NativeTextSprite _notice;
    /// <summary>
    /// _noticeList and _dateTimeList run in parallel: index i in both describes the same notice.
    /// </summary>
    private List<string> _noticeList = new List<string>();
    private List<DateTime> _dateTimeList = new List<DateTime>();
    private bool _inScroll = false;
    private bool _inShow = false;
    private DateTime _lastShowEndTime;
    private float _speed = 50f;
    /// <summary>
    /// Minimum gap between the end of one shown notice and the next round.
    /// </summary>
    private float _durationSeconds = 60f;

    void Awake()
    {
        _notice.transform.localPosition = new Vector3(185f, 8, 1);
    }

    public void AddNotice(string notice, DateTime toWhenEnd)
    {
        _noticeList.Add(notice);
        _dateTimeList.Add(toWhenEnd);
    }

    public void Scroll(bool scrollNow = true)
    {
        if (_noticeList.Count <= 0)
        {
            _inScroll = false;
            if (delegateOnNoNotice != null)
                delegateOnNoNotice();
            return;
        }

        // The flag becomes true only after any waiting, so a call made during the wait goes on and
        // replaces the waiting routine through StopAllCoroutines.
        if (_inScroll)
        {
            return;
        }

        StopAllCoroutines();

        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StartCoroutine(RoutineScroll(scrollNow));
    }

    IEnumerator RoutineScroll(bool scrollNow = true)
    {
        // Before any notice has been shown, _lastShowEndTime is DateTime.MinValue, so the first
        // round starts at once.
        var deltaTime = DateTime.Now - _lastShowEndTime;
        if (deltaTime.TotalSeconds > _durationSeconds)
        {
            if (delegateOnHasNotice != null)
                delegateOnHasNotice(true);
        }
        else
        {
            if (!scrollNow)
            {
                if (delegateOnHasNotice != null)
                    delegateOnHasNotice(false);
                // For example, if a notice ended 20 s ago, the routine waits 40 s.
                yield return new WaitForSeconds((float)(_durationSeconds - deltaTime.TotalSeconds));
            }
            if (delegateOnHasNotice != null)
                delegateOnHasNotice(true);
        }

        _inScroll = true;

        // A notice is kept while its end time has not passed. i advances only when an entry is
        // kept, because RemoveAt shifts the next entry into slot i.
        for (int i = 0; i < _dateTimeList.Count; )
        {
            var me = _dateTimeList[i];
            if (DateTime.Now.CompareTo(me) <= 0)
            {
                ++i;
            }
            else
            {
                _noticeList.RemoveAt(i);
                _dateTimeList.RemoveAt(i);
            }
        }

        // _inShow is checked before each notice, so Hide ends the round once the current notice
        // finishes.
        for (int i = 0; i < _noticeList.Count && _inShow; ++i)
        {
            _notice.transform.localPosition = new Vector3(185, 8, 1);
            var noticeStr = _noticeList[i];
            _notice.text = noticeStr;

            // Estimated on-screen width of the text, used for both the travel distance and the
            // duration.
            float width = _notice.textMesh.LocalSize.x * 0.6f + 25f;
            float time;
            float originX;

            iTween.StopByName(_notice.gameObject, "AniScroll");

            originX = _notice.transform.localPosition.x;
            // The start x is always 185, so the time is (370 + width) / 50. A width of 200 gives
            // 11.4 s, which matches the linear move at speed 50 to x -385.
            time = (originX + 185 + width) / _speed;
            
            if (time < 0)
            {
                time = 0;
            }
            _notice.transform.localPosition = new Vector3(originX, 8, 1);
            yield return new WaitForSeconds(0.1f);
            iTween.MoveTo(_notice.gameObject, iTween.Hash(
                "islocal", true,
                "position", new Vector3(-185 - width,8, 1),
                "speed",_speed,
                "EaseType", iTween.EaseType.linear,
                "name","AniScroll"));

            yield return new WaitForSeconds(time);
			_notice.transform.localPosition = new Vector3(185, 8, 1);
            // This timestamp drives the 60-second gap check at the start of the next round.
            _lastShowEndTime = DateTime.Now;
        }

        _inScroll = false;

        if (delegateOnNoNotice != null)
            delegateOnNoNotice();

        // Starts the next round with scrollNow false, so it waits out the gap. If nothing is left,
        // Scroll reports no notice instead.
        Scroll(false);
    }

    void OnDisable()
    {
        // Deactivation halts this object's coroutines, so the flag is cleared to let a later
        // Scroll restart.
        _inScroll = false;
    }

    /// <summary>
    /// Show and Hide set the z position (-1 when shown, 3 when hidden) and the flag the scroll loop
    /// checks.
    /// </summary>
    public void Show()
    {
        _inShow = true;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1);
    }

    public void Hide()
    {
        _inShow = false;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 3);
    }
}
