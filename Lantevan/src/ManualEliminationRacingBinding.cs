/*
 * Handles the result of an elimination-match race while this object exists, subscribing in Awake
 * and unsubscribing in OnDestroy. In replay mode, or for a non-winning result at the Top8 stage,
 * it ends the race at once. Otherwise it submits the replay data first and ends the race in the
 * response callback.
 */
using UnityEngine;

public class ManualEliminationRacingBinding : MonoBehaviour
{
    private void Awake()
    {
        RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    private void OnDestroy()
    {
        // Removes the static subscription so the controller no longer calls into a destroyed
        // object.
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    private void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
    {
        if (RacingController.isReplayMode == false)
        {
            if (EliminationMatchController.myProgress == EliminationMatchController.Progress.Top8)
            {
                if (result.status != RacingResult.Status.Win)//冠军会出特殊处理
                {
                    RacingController.NotifyFinalEnd(result);
                    return;
                }
            }

            // The decal bonus is copied onto the result before NotifyFinalEnd, so the end screen
            // sees it; the profile balances are updated from the response afterward.
            EliminationMatchController.SubmitResult(result.myReplay.data, (rsp) =>
            {
                result.decalBonusDollar = rsp.DecalDollar;
                RacingController.NotifyFinalEnd(result);

                UserProfile.gold = rsp.CurrentGold;
                UserProfile.dollor = rsp.CurrentDollar;

            });
        }
        else
        {
            RacingController.NotifyFinalEnd(result);
        }
    }
}
