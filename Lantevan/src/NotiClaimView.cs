/*
 * Shows a notification banner with a description, an icon and a claim button that runs the
 * caller's action and hides the banner at once.
 */
using System;
using UnityEngine;

/// <summary>
/// Slide up to receive a free award.
/// </summary>
public class NotiClaimView : BaseNotificationView
{
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private TouchableObject _claimButton;
    [SerializeField]
    private TextureRegion[] _icons;
    [SerializeField]
    private Sprite _icon;

    /// <summary>
    /// iconIndex picks from _icons and defaults to the first entry. The description is clipped to
    /// 550 units.
    /// </summary>
    public void Show(string description, Action onClaim, int iconIndex = 0)
    {
        _description.SetClipTextWithLimitWidth(description, 550);

        _claimButton.SetClickEvent(() =>
        {
            onClaim();
            Hide(0);
        });
        _icon.SetImageRegion(_icons[iconIndex]);

        Show();
    }
}
