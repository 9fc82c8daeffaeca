/*
 * Sends approach race results to the server and shows the outcome. Handlers are added to the
 * static RacingController delegates in Awake and removed in OnDestroy, so they live exactly as
 * long as this object. When the response arrives, activity state is updated at once. The currency
 * balances are applied only when the player presses OK on the reward dialog, which then closes and
 * returns to the previous scene.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.JallaBex.Protocol;

public class ApproachRaceBinding : MonoBehaviour
{
	void Awake()
	{
        RacingController.delegateOnSubmitResult += OnSubmitResult;
        RacingController.delegateOnEnd += OnRacingEnd;
	}

	void OnDestroy()
	{
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
        RacingController.delegateOnEnd -= OnRacingEnd;
	}

    void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
    {
        float oppTime = result.oppPerformance.costTime;
        // Seconds become milliseconds: an opponent time of 12.5 and a player time of 12.2 give
        // 300, which is sent truncated to an int.
        float deltaTime = (oppTime - result.myPerformance.costTime) * 1000f;
        if (oppTime <= 0)
        {
            // Without a positive opponent time, the difference is replaced by 0.5 before the
            // integer cast.
            deltaTime = 0.5f;
        }
        DialogManager.ShowNetworking();
        DRNetwork.RequestSubmitApproachRace(ActivityData.selectNpc.Tier, ActivityData.selectedIndex, (int)deltaTime, (obj) =>
        {
            DialogManager.HideNetworking();
            // The open flag follows whether the response carries a detail; when it doesn't, the
            // previous detail object stays stored.
            ActivityData.isActivityOpen = obj.ApproachDetail == null ? false : true;
            if (obj.ApproachDetail != null)
            {
                ActivityData.approachDetail = obj.ApproachDetail;
            }
            ActivityRewardDialogSetting setting = new ActivityRewardDialogSetting();
            DialogManager.LoadDialogAsync<ActivityRewardDialog>((dialog) =>
            {
                // With no award in the response, the setting keeps its defaults: amount 1 and the
                // default award type.
                if (obj.Award != null)
                {
                    setting.awardAmount = obj.Award.Amount;
                    setting.awardType = obj.Award.Type;
                }
                setting.myTime = result.myPerformance.costTime;
                setting.oppTime = oppTime;
                setting.onOK = () =>
                {
                    UserProfile.dollor = obj.CurrentCash;
                    UserProfile.gold = obj.CurrentGold;
                    UserProfile.blackCoin = obj.CurrentBlack;
                    dialog.Hide();
                    SceneController.Back();
                };
                dialog.Setup(setting);
                dialog.Show();
            });
        });
    }

	void OnRacingEnd(RacingResult result)
	{
	}
}
