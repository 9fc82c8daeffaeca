/*
 * Handles race result submission. Outside replay mode it sends the replay data to the elimination
 * match controller, and when the response arrives it copies the decal bonus and the gold and
 * dollar balances, then signals the final end. In replay mode it signals the end at once without
 * submitting.
 */
using System;
using UnityEngine;

public class EliminationRacingBinding : MonoBehaviour
{

    private void Awake()
    {
        RacingController.delegateOnSubmitResult += new Action<RacingResult,RacingResultDelegate>(OnSubmitResult);
    }

    private void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= new Action<RacingResult,RacingResultDelegate>(OnSubmitResult);
    }

    private void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
    {
        if (!RacingController.isReplayMode)
        {
            // NotifyFinalEnd runs only inside this callback, so the race end waits until the
            // response has updated the balances.
            EliminationMatchController.SubmitResult(result.myReplay.data, delegate(Lantevan.Jallabex.Protocol.RaceElimination.ResponseSubmitEliminationResult rsp)
            {
                result.decalBonusDollar = rsp.DecalDollar;
                UserProfile.gold = rsp.CurrentGold;
                UserProfile.dollor = rsp.CurrentDollar;
                RacingController.NotifyFinalEnd(result);
            }
            );
        }
        else
        {
            Debug.LogError("NotifyFinalEnd");
            RacingController.NotifyFinalEnd(result);
        }
    }

}
