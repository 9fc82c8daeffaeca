using System;
using UnityEngine;

public class NotiFriendRequestView : BaseNotificationView
{
    [SerializeField] private CommonButton _accept;

    [SerializeField] private CommonButton _decline;

    [SerializeField] private NativeTextSprite _description;

    [SerializeField] private NativeTextSprite _name;

    public void Show(string name, Action onAccept, Action onDecline)
    {
        _name.SetClipTextWithLimitWidth(name, 175f);
        Vector3 localPosition = _name.transform.localPosition;
        // The description starts where the clipped name ends, using the name's rendered width
        // times its scale, so it follows short or clipped names.
        _description.transform.localPosition = new Vector3(localPosition.x + (_name.CalculateWidth(0, _name.text.Length, 0) * _name.transform.localScale.x), localPosition.y, localPosition.z);
        _description.text = string.Format(StringConfig.GetString("NoticeAddFriend"), string.Empty);
        // Each click handler replaces the previous one, so reusing this view never stacks old
        // callbacks.
        _accept.touchableObject.SetClickEvent(delegate
        {
            // The caller's action runs before the banner hides.
            onAccept();
            Hide(0);
        });
        _decline.touchableObject.SetClickEvent(delegate
        {
            onDecline();
            Hide(0);
        });
        Show();
    }
}
