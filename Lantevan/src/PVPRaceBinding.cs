/*
 * Connects race result submission to the PVP server while this component exists. When a result is
 * submitted, replays end locally without a server call. Live races send the replay data through
 * PVPController.SubmitResult. The response fills in the award fields, ends the race flow, logs
 * cash and gold changes, and updates the user profile and ad info.
 */
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class PVPRaceBinding : MonoBehaviour
{
	/// <summary>
	/// Subscribes here and unsubscribes in OnDestroy, so the static delegate does not keep calling
	/// a destroyed component.
	/// </summary>
	private void Awake()
	{
		RacingController.delegateOnSubmitResult += OnSubmitResult;
	}

	private void OnDestroy()
	{
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
	}

	/// <summary>
	/// Copies the server's award into the result and zeroes bonusDollor. It also records the
	/// profile's current level and exp as the values before this award.
	/// </summary>
	private void ProcessAward(RacingResult result, PVPAward award)
	{
        result.bonusDollor = 0;
        result.perfectStartDollor = award.PerfectStartDollar;
        result.perfectShiftDollor = award.PerfectShiftDollar;
        result.greatShiftDollor = award.GreatShiftDollar;
        result.goodShiftDollor = award.GoodShiftDollar;
        result.decalBonusDollar = award.DecalBonus;
        
		result.bonusExp = award.Exp;
		result.originalLevel = UserProfile.level;
		result.originalExp = UserProfile.exp;
		
		result.bonusReputation = award.Reputation;
		result.pvpWinDollar = award.WinDollar;
	}

	private void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
	{
		// Replays skip the server call and the PVP result display, and end immediately.
		if (RacingController.isReplayMode)
		{
			result.showPVPResult = false;
			RacingController.NotifyFinalEnd(result);
			return;
		}

		PVPController.SubmitResult(result.myReplay.data, 
        delegate(RspGCSubmitResult rsp)
        {
            result.showPVPResult = true;
            ProcessAward(result, rsp.PvpAward);
            RacingController.NotifyFinalEnd(result);

            // The race dollar earnings, and the difference between the server's gold and the current
            // profile, are logged as gain or loss; zero counts as a loss of 0.
            float dollar = result.totalDollor;
            // Computed before the profile gold is overwritten further down. Example: a server
            // value of 120 against a profile value of 100 logs a gain of 20.
            float gold = rsp.CurrentGold - UserProfile.gold;

            if (dollar > 0)
            {
                DataAnalysis.Gain("Cash", dollar, "PVP", string.Empty);
            }
            else
            {
                DataAnalysis.Lose("Cash", -dollar, "PVP", string.Empty);
            }

            if (gold > 0)
            {
                DataAnalysis.Gain("Gold", gold, "PVP", string.Empty);
            }
            else
            {
                DataAnalysis.Lose("Gold", -gold, "PVP", string.Empty);
            }

            UserProfile.dollor += result.totalDollor;
            UserProfile.gold = rsp.CurrentGold;

            WatchVideoData.pvpAdsInfo = rsp.AdvertiseInfo;
        });
	}
}
