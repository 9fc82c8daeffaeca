/*
 * Submits a finished training race and fills in its rewards: it packs start and shift performance,
 * reports a win or loss to TrainingController, and in the reply callback copies award and level-up
 * data into the result before notifying final end and updating energy and experience. The handlers
 * are static delegates, so they are added in Awake and removed in OnDestroy.
 */
using UnityEngine;

using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceTraining;

public class TrainingRacingBinding : MonoBehaviour {
    void Awake () {
        RacingController.delegateOnEnd += OnRacingEnd;
        RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    /// <summary>
    /// Removing the handlers matters because static delegates would otherwise keep invoking this
    /// component after it is destroyed.
    /// </summary>
    void OnDestroy () {
        RacingController.delegateOnEnd -= OnRacingEnd;
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    private void ProcessAward (RacingResult result, PVPAward award, LvUpResult lvUp) {
        // pvp award
        result.awardCoins = award.Coins;
        result.awardGems = award.Gems;
        result.awardHonor = award.Honor;
        result.awardItemId = award.ItemId;
        result.awardItemCount = award.ItemCount;
        result.awardScore = award.Score;
        result.awardExp = award.Exp;

        // lv up
        result.previousLevel = UserProfile.Level;
        result.previousExp = UserProfile.Exp;
        result.newLevel = lvUp.Level;
        result.levelUpCoins = lvUp.LevelUpCoins;
        result.levelUpGems = lvUp.LevelUpGems;
        result.levelUpItem = lvUp.LevelUpItem;
    }

    private void OnSubmitResult (RacingResult result, RacingResultDelegate resultDelegate) {
        TrainingPerformance info = new TrainingPerformance ();
        info.IsPerfectStart = result.myPerformance.isPerfectStart;
        // The byte cast keeps only the low 8 bits, so a count of 300 becomes 44.
        info.PerfectShiftCount = (byte) result.myPerformance.perfectShiftCount;
        info.GreatShiftCount = (byte) result.myPerformance.greatShiftCount;
        info.GoodShiftCount = (byte) result.myPerformance.goodShiftCount;

        // Only a win marks the result completed; any status besides Win and Lose submits nothing
        // and never reaches NotifyFinalEnd.
        if(result.status == RacingResult.Status.Win) {
            result.isCompleted = true;
            TrainingController.FinishedTraining (result.trainingInfo.chapterId, result.trainingInfo.stageId, result.stats.finishTime, info, result.trainingInfo.difficulty, (award, lvUp) => {
                ProcessAward (result, award, lvUp);
                // Listeners are notified before energy and experience change, so they see the
                // pre-award profile values.
                RacingController.NotifyFinalEnd (result);
                UserProfile.Energy = lvUp.Energy;
                UserProfile.MaxEnergy = lvUp.MaxEnergy;
                UserProfile.AddExp (result.awardExp);
            });
        }
        else if(result.status == RacingResult.Status.Lose) {
            TrainingController.FailedTraining (result.trainingInfo.chapterId, result.trainingInfo.stageId, result.stats.finishTime, info, result.trainingInfo.difficulty, (award, lvUp) => {
                ProcessAward (result, award, lvUp);
                RacingController.NotifyFinalEnd (result);
                UserProfile.Energy = lvUp.Energy;
                UserProfile.MaxEnergy = lvUp.MaxEnergy;
                UserProfile.AddExp (result.awardExp);
            });
        }
    }

    private void OnRacingEnd (RacingResult obj) {
    }
}
