/*
 * Sends a finished race to the daily ranking server and turns its reply into updates to the race
 * result and the player profile. The handler stays attached to RacingController's submit event for
 * exactly this object's lifetime, from Awake to OnDestroy.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceRank;

public class LadderRacingBinding : MonoBehaviour
{
	void Awake()
	{
		RacingController.delegateOnSubmitResult += OnSubmitResult;
	}
	
	void OnDestroy()
	{
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
	}
	
	void ProcessAward(RacingResult result, Lantevan.JallaBex.Protocol.Common.PVPAward award, Lantevan.JallaBex.Protocol.Common.LvUpResult lvUp)
	{
		if(award != null)
		{
			result.bonusDollor = award.WinDollar;			
			result.perfectStartDollor = award.PerfectStartDollar;
			result.perfectShiftDollor = award.PerfectShiftDollar;
			result.greatShiftDollor = award.GreatShiftDollar;
			result.goodShiftDollor = award.GoodShiftDollar;			
			result.decalBonusDollar = award.DecalBonus;
			result.bonusExp = award.Exp;
			result.bonusReputation = award.Reputation;
		}
		
		// Pre-race level and experience are read here, before the callback's AddExp, so the result
		// can show the change.
		result.originalLevel = UserProfile.level;
		result.originalExp = UserProfile.exp;
		
		if(lvUp != null)
		{
			result.newLevel = lvUp.CurrentLevel;
			result.newExp = lvUp.CurrentExp;
			result.levelUpBonusDollar = lvUp.AddedDollar;
			result.levelUpBonusGold = lvUp.AddedGold;
		}
	}

	void OnSubmitResult (RacingResult result,RacingResultDelegate resultDelegate)
	{
		// Opponent time is converted from seconds to whole milliseconds by truncation, so 12.3456
		// s becomes 12345.
		DailyRankController.Submit(result.myReplay.data, DailyRankController.oppUserID, (int)result.oppCarProfile.score,
		                           (int)(result.oppPerformance.costTime * 1000f), result.oppCarProfile.typeID, 
		                           RacingController.oppInfo.reputationLevel, 
		                           (RspSubmitRankResult rsp) => {
			ProcessAward(result, rsp.PvpAward, rsp.LvUpResult);
			
			RacingController.NotifyFinalEnd(result);
			// Server totals are only applied when rsp.LvUpResult is present, as ProcessAward allows it to be null.
			if(rsp.LvUpResult != null)
			{
				UserProfile.dollor = rsp.LvUpResult.CurrentDollar;
				UserProfile.gold = rsp.LvUpResult.CurrentGold;
			}
			
			// These use the award values that ProcessAward copied onto result. If the reply
			// carried no award, they are whatever result already held.
			UserProfile.AddExp(result.bonusExp);
			UserProfile.AddReputation(UserProfile.currentTier,result.bonusReputation);
		});

	}

}
