/*
 * Polls each frame for pending top notifications and plays the message sound when one is popped,
 * pausing during the new tutorial and on some menu pages.
 */
using System;
using UnityEngine;

public class TopNotificationChecker : MonoBehaviour
{
    public bool checkFriendRequest;

    public bool checkChatMessage;

    public bool checkChallenge;

    public bool checkCommon;

    public bool checkToast;

    /// <summary>
    /// Static, so shared by every checker and on by default, unlike the per-instance flags.
    /// </summary>
    public static bool checkTask = true;

    public static bool checkActTask = true;

    private void Update()
    {
        if (TutorialData.inNewTutorial || SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Elimination) return;
        if (SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.PVP) return;
        if (SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Race3v3) return;
        // Short-circuit evaluation stops at the first check returning true, so at most one
        // notification pops per frame, in this order.
        if ((checkFriendRequest && TopNotificationController.CheckAndPopFriendRequestNotification()) ||
            (checkChatMessage && TopNotificationController.CheckAndPopFriendMessage())  ||
            (checkChallenge && TopNotificationController.CheckAndPopChallenge()) ||
            (checkCommon && TopNotificationController.CheckAndPopLeagueNotifications()) ||
            (checkActTask && TopNotificationController.CheckAndPopActTask()) ||
            (checkToast && TopNotificationController.CheckAndPopToast()) ||
            (checkTask && TopNotificationController.CheckMainTaskFinish()))
        {
            // Plays only when a check above returned true.
            AudioController.PlayMessage();
        }
    }
}
