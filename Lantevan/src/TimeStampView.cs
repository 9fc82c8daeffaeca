/*
 * Shows how long ago a chat timestamp was, as localized text limited to 100 units wide. Setting
 * localTime stores the stamp and rebuilds the text from the current clock, and becoming visible
 * rebuilds it again so the age is up to date.
 */
using UnityEngine;
using System;

public class TimeStampView : MonoBehaviour
{
    public NativeTextSprite txtSprite;
    private DateTime _timestamp;

    public DateTime localTime
    {
        set
        {
            _timestamp = value;
            // DateTime.MinValue means no timestamp, so the text is hidden.
            if (value > DateTime.MinValue)
            {
                txtSprite.gameObject.SetActive(true);
            }
            else
            {
                txtSprite.gameObject.SetActive(false);
                return;
            }
            // Age is measured against DateTime.Now, so value is expected in local time.
            TimeSpan timeSpan = DateTime.Now - value;

            // Ages over 30 days are capped: 45 days shows the same days text with 30.
            if (timeSpan.TotalDays > 30)
            {
                txtSprite.SetClipTextWithLimitWidth(string.Format(StringConfig.GetString("ChatTime1"), 30), 100);
            }
            else if (timeSpan.Days > 0)
            {
                // Whole days from 1 to 30 use the days format, for example 3 days 20 h shows 3.
                txtSprite.SetClipTextWithLimitWidth(string.Format(StringConfig.GetString("ChatTime1"), timeSpan.Days), 100);
            }
            else if (timeSpan.Hours > 0)
            {
                txtSprite.SetClipTextWithLimitWidth(string.Format(StringConfig.GetString("ChatTime2"), timeSpan.Hours), 100);
            }
            else if (timeSpan.Minutes > 0)
            {
                txtSprite.SetClipTextWithLimitWidth(string.Format(StringConfig.GetString("ChatTime3"), timeSpan.Minutes), 100);
            }
            else
            {
                // Under a minute uses a fixed text with no number.
                txtSprite.SetClipTextWithLimitWidth(StringConfig.GetString("ChatTime4"), 100);
            }
        }
    }

    /// <summary>
    /// Recomputes the text from the stored stamp whenever the renderer comes into view.
    /// </summary>
    private void OnBecameVisible()
    {
        localTime = _timestamp;
    }
}
