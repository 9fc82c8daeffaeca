using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The races of the career screen: an NPC race and a taste race (both General: the NPC's race has
/// the NPC's AI, the taste race none) and the random race. The start goes out at Go and the result
/// on submit; the answer sets the NPC's progress, the random race's tries or the taste race's wait,
/// and the balances.
/// </summary>
public class CareerRacingBinding : MonoBehaviour
{
	private int _tier;
	private CareerTierWrapper _career;
	private CareerLevelWrapper _level;

	void Awake()
	{
		_tier = UserProfile.currentTier;
		_career = CareerData.GetCareerInTier(_tier);
		_level = _career.selectedLevel;
		RacingController.delegateOnGo += OnGo;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
	}

	void OnDestroy()
	{
		RacingController.delegateOnGo -= OnGo;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
	}

	void OnGo()
	{
		if (RacingController.racingType == RacingType.RandomRace)
		{
			DRNetwork.RequestStartRandom(_tier);
		}
		else if (RacingController.AISetting == null)
		{
			DRNetwork.RequestTasteRaceStart(_tier);
		}
		else
		{
			DRNetwork.RequestStartCareer(_level.globalNpcIndex);
		}
	}

	void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
	{
		bool win = result.status == RacingResult.Status.Win;
		CareerOperator op = win ? CareerOperator.WIN : CareerOperator.LOSE;
		ReplayThumb thumb = Thumb(result.myReplay.data);
		if (RacingController.racingType == RacingType.RandomRace)
		{
			DRNetwork.RequestSubmitRandomRace(op, thumb, (RspSubmitRandomRace rsp) =>
			{
				RandomRaceData.GetRandomRaceTier(_tier).remainCnt = rsp.RemainCnt;
				End(result, rsp.Award, rsp.CurrentCash, rsp.CurrentGold);
			});
		}
		else if (RacingController.AISetting == null)
		{
			DRNetwork.RequestTasteRaceSubmit(thumb, (RspTasteRaceSubmit rsp) =>
			{
				TasteRaceData.GetTasteRaceTier(_tier).targetTime = DateTime.Now + TimeSpan.FromSeconds(rsp.SecondRemain);
				End(result, rsp.Award, rsp.CurrentCash, rsp.CurrentGold);
			});
		}
		else
		{
			DRNetwork.RequestSubmitCareer(_level.globalNpcIndex, op, thumb, (RspCareer rsp) =>
			{
				LeagueAward award = win ? new LeagueAward { Type = _level.awardType, Amount = _level.awardValue } : null;
				result.bonusExp = win ? _level.bonusExp : _level.failedExp;
				result.originalLevel = UserProfile.level;
				result.originalExp = UserProfile.exp;
				// The NPC's next race, its tries left and the NPCs unlocked; a newly unlocked NPC
				// means the newest one was beaten, which the career screen tells after the race.
				int unlocked = _career.unlockNpcIndex;
				_career.UpdateRaceDetail(_level.index, rsp.Race);
				_level.remainCount = rsp.RemainCnt;
				_career.unlockNpcIndex = rsp.UnLockIndex;
				CareerData.SetBeatNewestNPC(_tier, _career.unlockNpcIndex > unlocked);
				CareerData.isLastCareerRaceWin = win;
				UserProfile.AddExp(result.bonusExp);
				End(result, award, rsp.LvUpResult != null ? rsp.LvUpResult.CurrentDollar : UserProfile.dollor, rsp.LvUpResult != null ? rsp.LvUpResult.CurrentGold : UserProfile.gold);
			});
		}
	}

	/// <summary>
	/// The award of a dollar or gold into the result, then the balances the server holds.
	/// </summary>
	private static void End(RacingResult result, LeagueAward award, int dollar, int gold)
	{
		if (award != null && award.Type == AwardType.Dollor)
		{
			result.bonusDollor = award.Amount;
		}
		else if (award != null && award.Type == AwardType.Gold)
		{
			result.bonusGold = award.Amount;
		}
		RacingController.NotifyFinalEnd(result);
		UserProfile.dollor = dollar;
		UserProfile.gold = gold;
	}

	private ReplayThumb Thumb(CarReplayData data)
	{
		CareerPerformance performance = new CareerPerformance { IsPerfectStart = data.IsPerfectStart, PerfectShiftCount = data.PerfectShiftCount,
			GreatShiftCount = data.GreatShiftCount, GoodShiftCount = data.GoodShiftCount, BadShiftCount = data.BadShiftCount };
		return new ReplayThumb { Performance = performance, Tier = _tier, WholeTime = data.WholeTime, FinishedSpeed = data.FinishedSpeed,
			TimeTo60 = (int)(data.TimeTo60 * 1000), TimeTo100 = (int)(data.TimeTo100 * 1000), DecalID = data.DecalID, CarId = data.CarID,
			CarScore = (short)data.Score };
	}
}
