/*
 * Shows a notification banner with a player's name, a challenge message placed right after it, and
 * a button that runs the caller's detail action.
 */
using System;
using UnityEngine;

/// <summary>
/// Challenge friend which has been started a challenge.
/// </summary>
public class NotiChallengeRequestView : BaseNotificationView
{
    [SerializeField]
    private NativeTextSprite _name;
    [SerializeField]
    private NativeTextSprite _description;

    [SerializeField]
    private CommonButton _detail;

    /// <summary>
    /// The name is clipped to 200 units. The message is then placed at the name's x plus its
    /// rendered width times its x scale, so a width of 150 at scale 0.5 puts it 75 units to the
    /// right.
    /// </summary>
    public void Show(string name, Action onDetailClick)
    {
        _name.SetClipTextWithLimitWidth(name, 200);
        Vector3 nameLocalPosition = _name.transform.localPosition;
        _description.transform.localPosition = new Vector3(
            nameLocalPosition.x + _name.CalculateWidth(0, _name.text.Length, 0) * _name.transform.localScale.x,
            nameLocalPosition.y,
            nameLocalPosition.z);
        _description.text = StringConfig.GetString("NoticeChallenge");
        // 跳转到Player Detail页面就马上隐藏。
        _detail.touchableObject.SetClickEvent(() =>
        {
            onDetailClick();
            Hide(0);
        });

        Show();
    }
}
