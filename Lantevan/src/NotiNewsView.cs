/*
 * Shows news text, clipped to a 600 width limit, then shows the notification.
 */
using UnityEngine;

public class NotiNewsView : BaseNotificationView
{
    [SerializeField] private NativeTextSprite _news;

    public void Show(string news)
    {
        _news.SetClipTextWithLimitWidth(news, 600f);
        Show();
    }
}
