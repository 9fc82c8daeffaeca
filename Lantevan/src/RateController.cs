/*
 * Decides when to ask the player to rate the game, and shows the rate dialog with an optional gold
 * award. Setup copies server settings and increments a persisted play counter. TryLoad applies the
 * gating rules and calls Load, which loads the UI asset bundle asynchronously and then runs a
 * coroutine that builds and shows the dialog. The player's choices are stored in PlayerPrefs, so
 * that rating or refusing stops later prompts.
 */
using UnityEngine;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class RateController
{
    public static bool isAwardRateOn = false;
    public static int rateLevel = 10;
    public static int rateGold = 0;

    private static SceneController.AssetsObject uiRate =
        new SceneController.AssetsObject("UI_Rate.unity3d");

    private static int _tryCount = 0;

    public static void Setup(ResponseInit init)
    {
        // Increments on every Setup. With no stored value the getter returns 5, so the first Setup
        // stores 6.
        gamePlayCountSinceLastRate++;
        isAwardRateOn = init.ServerGameData.MarkOpen;
        rateLevel = init.ServerGameData.MarkLevel;
        rateGold = init.ServerGameData.MarkGold;
        // The server's value overwrites the locally stored reward flag.
        IsStopRewardReminder = init.HasMark;
		_tryCount = 0;
    }

    private static bool IsStopReminder
    {
        get
        {
            return PlayerPrefs.GetInt("RateReminder", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("RateReminder", value ? 1 : 0);
        }
    }

    private static bool IsStopRewardReminder
    {
        get
        {
            return PlayerPrefs.GetInt("AwardRateReminder", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("AwardRateReminder", value ? 1 : 0);
        }
    }

    public static int gamePlayCountSinceLastRate
    {
        get
        {
            // Only the later choice in the dialog resets this to zero.
            return PlayerPrefs.GetInt("GamePlayCountSinceLastRate", 5);
        }
        set
        {
            PlayerPrefs.SetInt("GamePlayCountSinceLastRate", value);
        }
    }

    public static void TryLoad()
    {
        if (IsStopReminder)
        {
            return;
        }
        if (TutorialController.step != TutorialController.TutorialStep.End)
        {
	        return;
        }
        // Counts calls that pass the checks above. The fifth such call and every call after it go
        // on, until the next Setup resets the count.
        _tryCount++;
        if (_tryCount < 5)
        {
	        return;
        }
        // When the reward condition holds but the reward prompt was already shown, the method
        // returns without falling back to the plain prompt.
        if (isAwardRateOn && UserProfile.level >= rateLevel)
        {
            if (IsStopRewardReminder)
                return;
            // Set before loading, so the reward prompt appears at most once unless Setup clears
            // the flag.
            IsStopRewardReminder = true;
            Load(true);
        }
        else if (UserProfile.level > 2)
        {
            if (gamePlayCountSinceLastRate < 1)
                return;
            Load(false);
        }
    }

    private static IEnumerator RoutineLoadRateDialog(bool hasReward)
    {
        var rateDialog = DialogManager.LoadDialog<RateDialog>();
        RateDialogSetting setting = new RateDialogSetting();
        setting.awardType = AwardType.Gold;
        setting.awardValue = rateGold;
        setting.showAward = hasReward;
        setting.onRate = () =>
        {
            IsStopReminder = true;

            Application.OpenURL(URLConstant.RateGameURL);

            if (hasReward)
            {
                DRNetwork.RequestAwardRate(delegate(RspGetMarkAward rsp)
                {
                    UserProfile.dollor = rsp.CurrentDollor;
                    UserProfile.gold = rsp.CurrentGold;
                });
            }
        };
        setting.onLater = () => { gamePlayCountSinceLastRate = 0; };
        setting.onNo = () => { IsStopReminder = true; };
        rateDialog.Setup(setting);
        rateDialog.Show();
		// A reward dialog hides itself after five seconds.
		uiRate.Unload(false);
        if (hasReward)
        {
            yield return new WaitForSeconds(5f);
            rateDialog.Hide();
        }
    }

    public static void Load(bool hasReward = false)
    {
		DialogManager.ShowNetworking();
		// onLoad is assigned before LoadAsync starts, so the callback is already in place when
		// loading finishes. It hides the networking indicator and starts the dialog coroutine.
		uiRate.onLoad = delegate(AssetBundle arg)
		{
			DialogManager.HideNetworking();
			return MainThreadRunner.RunCoroutine(RoutineLoadRateDialog(hasReward));
		};
		uiRate.LoadAsync(delegate(float progress) { });
	}

	public static void Unload()
	{
		DialogManager.UnloadDialog<RateDialog>();
	}
}
