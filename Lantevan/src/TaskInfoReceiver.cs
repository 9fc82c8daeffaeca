/*
 * Each frame, checks whether the main task is completed but unclaimed with no loading or
 * networking dialog showing, and if so sets isOnShow. New users in tier 0 or below are skipped.
 */
using Lantevan.JallaBex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class TaskInfoReceiver : MonoBehaviour
{
    bool isOnShow = false;

    void Update()
    {
        if (UserProfile.isNewUser && UserProfile.currentTier <= 0)
        {
            return;
        }

        if (TaskData.mainTask == null)
        {
            return;
        }
        if (TaskData.mainTask.isCompleted == false)
        {
            return;
        }
        if (DialogManager.IsDialogVisible<SceneLoadingDialog>())
        {
            return;
        }
        if (DialogManager.IsDialogVisible<NetworkingDialog>())
        {
            return;
        }

        if (isOnShow == false)
        {
            isOnShow = true;
        }
    }
}
