/*
 * Connects the race controller's result submission to the 3v3 mode. In replay mode, the result is
 * finalized locally and the page stack is reset to the replay page. Otherwise, the replay data is
 * sent to the server against the selected opponent. The response's award, win score and balances
 * are applied before the race is finalized, then the round outcome is recorded, the round index
 * advanced and the stack reset to the result page.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceVs3;
using UnityEngine;

public class Race3v3RaceBinding : MonoBehaviour
{
    void Awake()
    {
        RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    private void ProcessAward(RacingResult result, PVPAward award, int winScore, LadderUpResult ladderUpResult)
    {
        // A null award leaves the result's bonus fields as they were.
        if (award != null)
        {
            result.bonusGold = award.Coin;
            result.bonusDollor = award.WinDollar;
            result.perfectStartDollor = award.PerfectStartDollar;
            result.perfectShiftDollor = award.PerfectShiftDollar;
            result.greatShiftDollor = award.GreatShiftDollar;
            result.goodShiftDollor = award.GoodShiftDollar;
            result.bonusReputation = award.Reputation;
            result.bonusExp = award.Exp;
            result.decalBonusDollar = award.DecalBonus;
        }
        // The current level and exp are copied into the result whether or not an award arrived.
        result.originalLevel = UserProfile.level;
        result.originalExp = UserProfile.exp;
        Race3v3Data.winScore = winScore;
        // With a ladder result, the server's dollar, gold and coin balances replace the local
        // ones. Without one, only dollars change, by adding the result's totalDollor locally.
        if (ladderUpResult != null)
        {
            UserProfile.dollor = ladderUpResult.CurrentDollar;
            UserProfile.gold = ladderUpResult.CurrentGold;
            UserProfile.blackCoin = ladderUpResult.CurrentIllegalCoin;
        }
        else 
        {
            UserProfile.dollor += result.totalDollor;
        }
    }

    private void OnSubmitResult(RacingResult result, RacingResultDelegate resultDelegate)
    {
        if (RacingController.isReplayMode)
        {
            RacingController.NotifyFinalEnd(result);
            Race3v3Director.ResetStack(Race3v3Director.PageType.FirstAward, Race3v3Director.PageType.Replay);
            return;
        }
        // race vs 3 submit
        Race3v3Util.SubmitRaceResult(result.myReplay.data, Race3v3Data.baseInfo.selectedOpp.playerInfo.userID, 0, (rsp) =>
        {
            // The award is processed before NotifyFinalEnd, so the result passed on already
            // carries the bonus values.
            ProcessAward(result, rsp.PvpAward, rsp.WinScore, rsp.LadderUpResult);
            RacingController.NotifyFinalEnd(result);

            // Any status other than the three handled below keeps Unkown.
            Race3v3RoundResult resultStatus = Race3v3RoundResult.Unkown;
            switch (result.status)
            {
                case RacingResult.Status.Unknown:
                    resultStatus = Race3v3RoundResult.Unkown;
                    break;
                case RacingResult.Status.Lose:
                    resultStatus = Race3v3RoundResult.Lose;
                    break;
                case RacingResult.Status.Win:
                    resultStatus = Race3v3RoundResult.Win;
                    break;
            }

            // The outcome is written at the current round index before the index is advanced; for
            // example, round 0 is recorded and the index becomes 1.
            Race3v3Data.SetRoundResult(Race3v3Data.currentRoundIndex, resultStatus);
            ++Race3v3Data.currentRoundIndex;
            Race3v3Director.ResetStack(Race3v3Director.PageType.FirstAward, Race3v3Director.PageType.Result);
        });
    }
}
