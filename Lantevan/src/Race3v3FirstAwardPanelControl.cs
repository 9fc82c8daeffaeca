/*
 * Drives the first-award panel view. Awake wires the button callbacks and fills in the last-season
 * rank-1 rewards once. OnEnable refreshes the shield time, rank, score and next reward from
 * Race3v3Data.baseInfo each time the panel is shown. Buttons move between pages through
 * Race3v3Director, and the shield dialog refreshes the shield time when its callback runs.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.JallaBex.Protocol.Common;

public class Race3v3FirstAwardPanelControl : MonoBehaviour
{
    #region outer

    private Race3v3FirstAwardPanelView _view;
    public Race3v3FirstAwardPanelView view
    {
        get
        {
            if (_view == null)
            {
                // The view is looked up on the same GameObject once, then cached.
                _view = this.GetComponent<Race3v3FirstAwardPanelView>();
            }
            return _view;
        }
    }

    #endregion

    #region private

    void Awake()
    {
        //盾按钮点击事件
        view.SetShieldClickEvent(() =>
        {
            ShowBuyShieldDialog();
        });

        //奖励折扣
        view.carDiscount = Race3v3Data.baseInfo.GetRank1Award(AwardType.CarDiscount);

        //上赛季结算奖励
        view.SetFirstReward(
            Race3v3Data.baseInfo.GetRank1Award(AwardType.Dollor),
            Race3v3Data.baseInfo.GetRank1Award(AwardType.Gold),
            Race3v3Data.baseInfo.GetRank1Award(AwardType.IllegalCoin));

        //帮助按钮
        view.SetHelpEvent(() =>
        {
            HelpCenter.LoadRace3v3();
        });

        //查看更多
        view.SetMoreEvent(() =>
        {
            Race3v3Director.ToPage(Race3v3Director.PageType.Rank);
        });

        //进入竞速
        view.SetRaceEvent(() =>
        {
            Race3v3Director.ToPage(Race3v3Director.PageType.Race);
        });
    }

    void OnEnable()
    {
        //我的盾
        view.shiledTime = Race3v3Util.GetMyToolRemainTime(Vs3ToolType.Sheild);
        //当前排名
        view.rankNum = Race3v3Data.baseInfo.myInfo.playerInfo.rank;
        //当前积分
        view.currentScore = Race3v3Data.baseInfo.myInfo.playerInfo.score;
        //下一档分数
        view.nextScore = Race3v3Data.baseInfo.myInfo.nextScore;
        //奖励
        view.nextReward.awardType = Race3v3Data.baseInfo.myInfo.nextScoreAwardType;
        // The amount comes from the same currency nextScoreAwardType picked, so the type and the
        // value match.
        view.nextReward.awardValue = Race3v3Data.baseInfo.myInfo.nextAwardValue;
    }

    private void ShowBuyShieldDialog()
    {
        // When the dialog's callback runs, only the shield time is refreshed; rank and score wait
        // for the next OnEnable.
        Race3v3BuyToolDialog.ShowDialog(Race3v3ToolsType.Shield, () =>
            {
                view.shiledTime = Race3v3Util.GetMyToolRemainTime(Vs3ToolType.Sheild);
            });
    }

    #endregion
}
