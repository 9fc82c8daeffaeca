/*
 * Subscribes to static RacingController events for the lifetime of this object and decides how a
 * finished race is reported in challenge play. When a result is submitted, a replay ends at once,
 * and a new challenge is sent before the race ends. A reply instead waits for the server's
 * ChallengeDetail. It then copies the target's scores into the result, ends the race and credits
 * cash, coin and experience to the profile.
 */
using System;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using UnityEngine;

public class ChallengeRacingBinding : MonoBehaviour
{
	private void Awake()
	{
		RacingController.delegateOnEnd += this.OnRacingEnd;
		RacingController.delegateOnSubmitResult += this.OnSubmitResult;
	}

	/// <summary>
	/// The events are static, so they would keep calling a destroyed object unless the handlers are
	/// removed here.
	/// </summary>
	private void OnDestroy()
	{
		RacingController.delegateOnEnd -= this.OnRacingEnd;
		RacingController.delegateOnSubmitResult -= this.OnSubmitResult;
	}

	/// <summary>
	/// Replays end at once; a challenger sends the challenge and then ends; a reply waits for
	/// the server's detail before ending.
	/// </summary>
	private void OnSubmitResult(RacingResult result, RacingResultDelegate resultSubmitter)
	{
		RacingResult racingResult = result;
		if (RacingController.isReplayMode)
		{
			RacingController.NotifyFinalEnd(racingResult);
		}
		else if (ChallengeController.isChallengeMode)
		{
			ChallengeController.SendChallenge(racingResult.enemyAvatar.userId, racingResult.myAvatar.revengeCount);
			RacingController.NotifyFinalEnd(racingResult);
		}
		else
		{
			// The callback runs only when the server answers the reply; until then NotifyFinalEnd
			// is not called for this race.
			ChallengeController.ReplyChallenge(racingResult.enemyAvatar.userId, racingResult.myAvatar.revengeCount, new Action<ChallengeDetail>(delegate(ChallengeDetail detail)
			{
				// In a reply the local player is the target, so every final figure comes from
				// targetScore.
				racingResult.myFinalDistance = detail.targetScore.finalMileage;
				racingResult.myFinalSpeed = detail.targetScore.finalSpeed;
				racingResult.myFinalAvgSpeed = detail.targetScore.avgSpeed;
				racingResult.myFinalTime = detail.targetScore.timespan;
				racingResult.myTotalLaps = detail.targetScore.lapsCount;
				racingResult.myPracticeCash = detail.targetScore.scoreGained;
				racingResult.myPracticeCoin = detail.targetScore.scoreChanged;
				racingResult.myPracticeExp = detail.targetScore.expGained;
				racingResult.myRank = UserProfile.finalRank;
				racingResult.mytotalGems = UserProfile.finalTotalGems;
				RacingController.NotifyFinalEnd(racingResult);
				// The profile is credited after NotifyFinalEnd has received the updated result.
				UserProfile.cash += racingResult.practiceCash;
				UserProfile.coin += racingResult.myPracticeCoin;
				UserProfile.AddExp(racingResult.myPracticeExp);
			}));
		}
	}

	private void OnRacingEnd(RacingResult result)
	{
	}
}
