/*
 * Holds the two buttons shown to a player without a club, create and quick-join. Each button
 * forwards its taps to an action the caller supplies, and null actions are ignored.
 */
using UnityEngine;
using System;

public class ClubSocialRankCreateClubPanelView : MonoBehaviour
{
    [SerializeField]
    private CommonButtonWithMask _createBtn;
    [SerializeField]
    private CommonButtonWithMask _quickJoinBtn;

    public void SetCreateEvent(Action action)
    {
        _createBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public void SetQuickJoinEvent(Action action)
    {
         _quickJoinBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }
}
