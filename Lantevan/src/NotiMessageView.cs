using System;
using UnityEngine;

public class NotiMessageView : BaseNotificationView
{
    [SerializeField] private NativeTextSprite _name;

    [SerializeField] private NativeTextSprite _message;

    [SerializeField] private CommonButton _reply;

    public void Show(string from, string message, Action okReply)
    {
        _name.SetClipTextWithLimitWidth(from, 150f);
        var localPosition = _name.transform.localPosition;
        // The name's on-screen width sets both the message position and the width the message may
        // use.
        float nameWidth = _name.CalculateWidth(0, _name.text.Length, 0) * _name.transform.localScale.x;
        _message.transform.localPosition = new Vector3(localPosition.x + nameWidth, localPosition.y, localPosition.z);
        message = " : " + message;
        // Name and message share a 450 wide row; a longer name leaves less room for the message.
        _message.SetClipTextWithLimitWidth(message, 450f - nameWidth);
        _reply.touchableObject.SetClickEvent(delegate
        {
            // Ignores taps while the banner is already hiding, so the reply runs at most once.
            if (_onHide)
            {
                return;
            }
            okReply();
            Hide(0);
        });
        Show();
    }
}
