/*
 * Shows a ranking panel with three exclusive bars: a live list with countdown, current rank, bonus
 * and top-three awards, or a result bar with or without a reward to collect. RankingController
 * raises delegateOnPlayerRankWeekUpdate, and OnRankUpdate responds by calling UpdateStatus.
 * UpdateStatus reads the controller's state to pick the bar and fill its texts, and then the rows
 * are built one per frame. The countdown and the row builder share this component's coroutines,
 * and StartTimeCount calls StopAllCoroutines, so starting a countdown cancels a row build that is
 * still running. The OK and reward buttons call the controller and then UpdateStatus again once it
 * completes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class PlayerRankWeekView : MonoBehaviour
{
    [SerializeField]
    private Sprite infoButton;
    [SerializeField]
    private NativeTextSprite weeklyBonusText;
    [SerializeField]
    private NativeTextSprite timeCountText;
    [SerializeField]
    private NativeTextSprite currentRankText;
    [SerializeField]
    private RacingInfoAwardView topThreeAwardView;
    [SerializeField]
    private GameObject itemPrefab;
    [SerializeField]
    private GameObject divideItemPrefab;
    [SerializeField]
    private UIPortraitList portraitList;
    /// <summary>
    /// One marker is shared by all rows. AddItem moves it onto the row whose player matches
    /// UserProfile.ࡎ, and GenerateItemList pulls it back before the old rows are destroyed.
    /// </summary>
    [SerializeField]
    private Sprite selfHighlight;

    //------------------- Statuses ------------------
    [SerializeField]
    private GameObject listBar;
    [SerializeField]
    private GameObject rewardBar;
    [SerializeField]
    private GameObject noRewardBar;

    [SerializeField]
    private NativeTextSprite rewardsTitleText;

    [SerializeField]
    private AwardView rewardView;
    [SerializeField]
    private CommonButton getRewardButton;

    [SerializeField]
    private NativeTextSprite rankingText;
    [SerializeField]
    private NativeTextSprite rewardSeasonText;
    [SerializeField]
    private Sprite rankIcon;
    /// <summary>
    /// PlayerRank indexes this as rankIconRegions[rank - 1] for ranks 1 to 3, so it needs at least
    /// three entries.
    /// </summary>
    [SerializeField]
    private TextureRegion[] rankIconRegions;
    [SerializeField]
    private NativeTextSprite rankSuffixText;
    [SerializeField]
    private NativeTextSprite rankNumberText;
    [SerializeField]
    private NativeTextSprite noRewardSeasonText;

    [SerializeField]
    private NativeTextSprite failedText;
    [SerializeField]
    private CommonButton okButton;

    [SerializeField]
    private GameObject rewardAnchor;

    [SerializeField]
    private Sprite rewardTitleIcon;

    [SerializeField]
    private NativeTextSprite rewardTitleText;

    /// <summary>
    /// Backing value for TimeCount. The property's setter also renders the countdown text, so
    /// assign through the property rather than this field.
    /// </summary>
    private TimeSpan timeCount;

    public enum Status
    {
        ListBar = 0,

        RewardBar = 1,

        NoRewardBar = 2,
    }

    /// <summary>
    /// The awake.
    /// </summary>
    private void Awake()
    {
        // Init data.
        WeeklyBonus = 0;
        // The display properties are write-only setters that render text at once, so these zeros
        // give placeholder text until the first update arrives; a zero rank shows "----".
        CurrentRank = 0;
        SetTopThreeBonus(AwardType.Dollor, 0, 0, 0);
        // Stays hidden until AddItem finds the local player's row.
        selfHighlight.gameObject.SetActive(false);

        // The event is reached through the type name, so the handler must be removed in OnDestroy,
        // or the controller keeps calling into this destroyed view.
        RankingController.delegateOnPlayerRankWeekUpdate += OnRankUpdate;

        // Init UI
        CurrentStatus = PlayerRankWeekView.Status.ListBar;
        rewardsTitleText.SetTextWithLimitWidth(StringConfig.GetString("WeeklyIndividualRewards"), 500f);

        SetReward(AwardType.Dollor, 0);
        PlayerRank = 0;
        FailedCount = 0;
        Season = 0;
        // Both buttons go through RankingController and call UpdateStatus in its completion
        // callback, so the panel re-reads the controller's state only after the exit or the
        // collect has finished.
        SetOKEvent(() =>
        {
            RankingController.ExitPlayerWeeklyAward(() => UpdateStatus());
        });
        SetRewardEvent(() =>
        {
            RankingController.CollectPlayerWeeklyAward(() => UpdateStatus());
        });
    }

    /// <summary>
    ///  The on destroy.
    /// </summary>
    private void OnDestroy()
    {
        RankingController.delegateOnPlayerRankWeekUpdate -= OnRankUpdate;
    }

    /// <summary>
    ///  Update the status of this view.
    /// </summary>
    private void UpdateStatus()
    {
        // When ࡌ is set, a result bar is filled from the controller's ࢲ record. Otherwise the list
        // bar is refreshed from the controller's values and the countdown restarts.
        if (RankingController.ࡌ)
        {
            var award = RankingController.ࢲ;
            Season = award.kuu;
            PlayerRank = award.ࢄ;
            FailedCount = RankingController.ࢱ;
            // A null kuv and a kbp of zero or less both count as no reward. For example, kbp 0
            // shows NoRewardBar and skips SetReward, so the reward view keeps its last values.
            if (award.kuv == null || award.kuv.kbp <= 0)
            {
                // no reward.
                CurrentStatus = PlayerRankWeekView.Status.NoRewardBar;
            }
            else
            {
                // reward.
                CurrentStatus = PlayerRankWeekView.Status.RewardBar;
                SetReward(award.kuv.ࣂ, award.kuv.kbp);
            }
        }
        else
        {
            CurrentStatus = PlayerRankWeekView.Status.ListBar;
            WeeklyBonus = RankingController.ࢱ;
            CurrentRank = RankingController.lrc;
            // The remaining time is lrb minus the local DateTime.Now. A past lrb gives a negative
            // span, which StartTimeCount clamps to zero and displays as "0S".
            var ending = RankingController.lrb - DateTime.Now;
            // StartTimeCount calls StopAllCoroutines, so this also cancels any row build that
            // GenerateItemList still has in progress.
            StartTimeCount(ending, () => { });
            SetTopThreeBonus(RankingController.ࢠ,
                             RankingController.GetPlayerAward(1),
                             RankingController.GetPlayerAward(2),
                             RankingController.GetPlayerAward(3));
        }

    }

    /// <summary>
    /// Sets the status.
    /// </summary>
    /// <value>The status.</value>
    public Status CurrentStatus
    {
        // All three bars are hidden first, so exactly one is visible afterwards. A value outside
        // the enum leaves all three hidden.
        set
        {
            listBar.SetActive(false);
            rewardBar.SetActive(false);
            noRewardBar.SetActive(false);

            switch (value)
            {
                case Status.ListBar:
                    listBar.SetActive(true);
                    break;
                case Status.RewardBar:
                    rewardBar.SetActive(true);
                    break;
                case Status.NoRewardBar:
                    noRewardBar.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Raises the rank update event.
    /// </summary>
    private void OnRankUpdate(List<UserRankBean> rankItems, List<UserRankBean> nullItems)
    {
        // StartCoroutine cannot run on an inactive object, so updates that arrive while the panel
        // is hidden are dropped. The list is rebuilt only by the next update event.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // The order matters here. UpdateStatus can restart the countdown, which calls
        // StopAllCoroutines, so the list coroutine is started after it; started earlier, it would
        // be cancelled at once.
        StopAllCoroutines();
        UpdateStatus();
        StartCoroutine(GenerateItemList(rankItems, nullItems));
    }

    /// <summary>
    /// Generates the item list.
    /// </summary>
    /// <returns>IEnumerator.</returns>
    private IEnumerator GenerateItemList(List<UserRankBean> items, List<UserRankBean> nullItems)
    {
        // reset.
        selfHighlight.transform.parent = this.transform;
        selfHighlight.gameObject.SetActive(false);
        // The highlight was moved off the old rows on the line above. Destroying a row's
        // GameObject also destroys its children, so the shared highlight would otherwise be
        // destroyed along with the row.
        portraitList.container.RemoveAndDestroyAll();

        // init.
        if (items != null)
        {
            // Adding one row per frame spreads out the instantiation cost. A new update stops this
            // coroutine and the next build starts again from an empty list.
            for (int i = 0; i < items.Count; ++i)
            {
                AddItem(items[i]);
                yield return 0;
            }
        }
        if (nullItems != null)
        {
            // The divider is added whenever nullItems is non-null, even when it is empty, so an
            // empty list still puts a lone divider after the ranked rows.
            AddNullItem();
            for (int i = 0; i < nullItems.Count; ++i)
            {
                AddItem(nullItems[i]);
                yield return 0;
            }
        }
    }

    /// <summary>
    /// Adds the item.
    /// </summary>
    public void AddItem(UserRankBean rankBean)
    {
        // Each row is parented under the portrait list at z 9 and then registered with its
        // container, where RemoveAll and GenerateItemList later remove it.
        RankingPlayerItem item = Instantiate(itemPrefab).GetComponent<RankingPlayerItem>();
        item.transform.parent = portraitList.transform;
        item.transform.localPosition = new Vector3(0f, 0f, 9f);

        FriendInfo friendInfo = rankBean.ࢲ;
        item.Avatar.SetAvatarID((int)friendInfo.ࢽ, friendInfo.ࠉ, friendInfo.ࡳ);
        item.Avatar.ࠊ = rankBean.ࢲ.kkc;
        item.PlayerName = friendInfo.ࡺ;
        item.Glory.ࢯ = friendInfo.kka;
        item.Rank = rankBean.ࡲ;
        item.DeltaRank = rankBean.kus;
        item.Number = rankBean.ࢴ;

        item.ClubEnabled = (friendInfo.kke != null);
        item.SetClubInfo(friendInfo.ࡤ, friendInfo.kke);
        item.Flag.ࢦ = friendInfo.kkg;

        // The raw ࢿ values are divided by 1000 before display. For example, kio 65432 becomes
        // 65.432 and shows as "65.432s", while raw values above 1,000,000 exceed the row's 1000
        // limit and show "-".
        item.CurrentScore = friendInfo.ࢿ.kio / 1000f;
        item.BestScore = friendInfo.ࢿ.ࡳ / 1000f;
        // The row whose ࠉ equals UserProfile.ࡎ gets the shared highlight and one fixed tint for
        // both scores. If several rows match, only the last keeps the highlight, because each
        // match moves it again.
        if (rankBean.ࢲ.ࠉ == UserProfile.ࡎ)
        {
            selfHighlight.gameObject.SetActive(true);
            selfHighlight.transform.parent = item.transform;
            selfHighlight.transform.localPosition = new Vector3(0f, 0f, 0f);

            item.CurrentScoreColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
            item.BestScoreColor = new Color(254f / 255f, 233f / 255f, 53f / 255f);
        }
        else
        {
            // Every other row is compared with UserProfile.lxf, separately for kio and for ࡳ:
            // green when the row's value is strictly lower, red when it is equal or higher.
            if (rankBean.ࢲ.ࢿ.kio < UserProfile.lxf.kio)
            {
                item.CurrentScoreColor = Color.green;
            }
            else
            {
                item.CurrentScoreColor = Color.red;
            }
            if (rankBean.ࢲ.ࢿ.ࡳ < UserProfile.lxf.ࡳ)
            {
                item.BestScoreColor = Color.green;
            }
            else
            {
                item.BestScoreColor = Color.red;
            }
        }
        // Every row built here is marked as rewarded, which shows the rewarded mark and hides the
        // row's glory view.
        item.Rewarded = true;
        portraitList.container.AddItem(item);
    }

    /// <summary>
    /// Adds the null item.
    /// </summary>
    private void AddNullItem()
    {
        PlayerRankDivideItem item = Instantiate(divideItemPrefab).GetComponent<PlayerRankDivideItem>();
        item.transform.parent = portraitList.transform;
        item.transform.localPosition = new Vector3(0f, 0f, 9f);
        // With DontRequireReceiver, children that have no ChangeShaderTo handler ignore the
        // message instead of raising an error.
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        portraitList.container.AddItem(item);
    }

    /// <summary>
    ///  Removes all.
    /// </summary>
    public void RemoveAll()
    {
        portraitList.container.RemoveAndDestroyAll();
    }

    /// <summary>
    ///  Sets the weekly award count.
    /// </summary>
    /// <value>The weekly award count.</value>
    public int WeeklyBonus
    {
        set
        {
            weeklyBonusText.SetTextWithLimitWidth(string.Format(StringConfig.GetString("WeeklyBonus"), value), 825);
        }
    }

    /// <summary>
    ///  Sets the info event.
    /// </summary>
    public void SetInfoEvent(Action onClick)
    {
        Action callback = onClick;
        // The callback is copied to a local and checked for null at click time, so passing null
        // installs a click handler that does nothing.
        infoButton.touchableObject.SetClickEvent(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    ///  Starts the time count.
    /// </summary>
    public void StartTimeCount(TimeSpan time, Action onFinish)
    {
        // A span of zero or less skips the coroutine. The display is set to zero and onFinish runs
        // immediately, before this method returns.
        if (time <= TimeSpan.Zero)
        {
            TimeCount = TimeSpan.Zero;
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        // This stops every coroutine on the view, not only an earlier countdown, so a running
        // GenerateItemList is cancelled too. When the view is inactive, no new countdown starts
        // and the last text stays.
        StopAllCoroutines();
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(RoutineTimeCount(time, onFinish));
        }
    }

    /// <summary>
    /// Routines the time count.
    /// </summary>
    /// <returns>IEnumerator.</returns>
    private IEnumerator RoutineTimeCount(TimeSpan time, Action onFinish)
    {
        // The remaining time is worked out again from real elapsed time instead of being
        // decremented per tick, so late waits do not build up error. For example, 90s with 1.02s
        // elapsed gives 88.98s, shown as "1M 28S".
        float begin = Time.realtimeSinceStartup;
        TimeCount = time;
        while (true)
        {
            yield return new WaitForSeconds(1f);

            TimeCount = time.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - begin));
            // On reaching zero the display is clamped, onFinish runs once and the coroutine ends.
            if (TimeCount <= TimeSpan.Zero)
            {
                TimeCount = TimeSpan.Zero;
                if (onFinish != null)
                {
                    onFinish();
                }
                yield break;
            }
        }
    }

    /// <summary>
    /// Gets or sets the time count.
    /// </summary>
    /// <value>The time count.</value>
    public TimeSpan TimeCount
    {
        get
        {
            return timeCount;
        }
        set
        {
            // Set text.
            string s = StringConfig.GetString("Endsin");
            // Shows the two largest units, and lower units are cut off rather than rounded. For
            // example, 1 day 5 hours 12 minutes shows the prefix and "1D 5H", and 45 minutes 10
            // seconds shows "45M 10S".
            if (value.Days > 0)
            {
                timeCountText.text = s + " " + value.Days + "D " + value.Hours + "H";
            }
            else if (value.Hours > 0)
            {
                timeCountText.text = s + " " + value.Hours + "H " + value.Minutes + "M";
            }
            else if (value.Minutes > 0)
            {
                timeCountText.text = s + " " + value.Minutes + "M " + value.Seconds + "S";
            }
            else
            {
                timeCountText.text = s + " " + value.Seconds + "S";
            }

            timeCount = value;
        }
    }

    /// <summary>
    /// Sets the rank.
    /// </summary>
    /// <value>The rank.</value>
    public int CurrentRank
    {
        set
        {
            // A rank of zero or below shows "----" after the localized label instead of a number.
            if (value > 0)
            {
                currentRankText.text = StringConfig.GetString("WeeklyCurrentRanking") + " " + value;
            }
            else
            {
                currentRankText.text = StringConfig.GetString("WeeklyCurrentRanking") + " " + "----";
            }
        }
    }

    /// <summary>
    /// Sets the top three bonus.
    /// </summary>
    public void SetTopThreeBonus(AwardType awardType, int first, int second, int third)
    {
        // Award slots 0, 1 and 2 take the first-, second- and third-place values in that order.
        topThreeAwardView.ࢭ = awardType;
        topThreeAwardView.SetAwardValue(0, first);
        topThreeAwardView.SetAwardValue(1, second);
        topThreeAwardView.SetAwardValue(2, third);
    }

    /// <summary>
    /// Sets the reward.
    /// </summary>
    public void SetReward(AwardType awardType, int count)
    {
        rewardView.lkb = awardType;
        rewardView.ࢼ = count;

        // Shifts the title icon left by half the scaled width of the title text. For example, a
        // width of 300 at scale 0.5 puts the icon at x = -75, with a fixed y of 92.
        float offsetX = rewardTitleText.textMesh.LocalSize.x * rewardTitleText.transform.localScale.x / -2f;
        rewardTitleIcon.transform.localPosition = new Vector3(offsetX, 92f, -2f);
        rewardAnchor.transform.localPosition = new Vector3(2.8f, 0f, 0f);

        // Both gradient colours are assigned before ApplyGradient, so the text is redrawn with the
        // new pair.
        rewardTitleText.textMesh.isColorGradual = true;
        rewardTitleText.textMesh.__n8a348c91244fdeb346c6719d = new Color(1f, 1f, 1f);
        rewardTitleText.textMesh.ࢻ = new Color(231f / 255f, 1f, 204f / 255f);
        rewardTitleText.textMesh.ApplyGradient();
    }

    /// <summary>
    /// Sets the reward event.
    /// </summary>
    public void SetRewardEvent(Action onClick)
    {
        Action callback = onClick;
        // Uses the same null-tolerant wrapper as SetInfoEvent, and replaces whatever click handler
        // the reward button had before.
        getRewardButton.touchableObject.SetClickEvent(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Sets the O K event.
    /// </summary>
    public void SetOKEvent(Action onClick)
    {
        Action callback = onClick;
        // Uses the same null-tolerant wrapper for the OK button.
        okButton.touchableObject.SetClickEvent(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Sets the rank of player.
    /// </summary>
    /// <value>The rank of player.</value>
    public int PlayerRank
    {
        set
        {
            rankingText.SetTextWithLimitWidth(string.Format(StringConfig.GetString("WeeklyIndividualRanking"), value), 400f);

            // A rank of 3 or less, including zero and negatives, shows the icon. Ranks above 3
            // show the number with an ordinal suffix instead.
            rankIcon.gameObject.SetActive(value <= 3);
            rankNumberText.gameObject.SetActive(value > 3);
            rankSuffixText.gameObject.SetActive(value > 3);

            if (value <= 3)
            {
                // A non-positive rank clears the icon image, and ranks 1 to 3 pick their region.
                if (value <= 0)
                {
                    rankIcon.SetImageRegionToNull();
                }
                else
                {
                    rankIcon.SetImageRegion(rankIconRegions[value - 1]);
                }
            }
            else
            {
                int lastDigit = value % 10;
                int tens = value / 10;

                rankNumberText.text = value.ToString();
                // The suffix comes from the last digit, with the last two digits checked for the
                // 11, 12 and 13 exceptions. For example, 21 gives "st", 22 gives "nd", 111 and 112
                // give "th", and 23 gives "rd".
                if (lastDigit == 1)
                {
                    if (value % 100 == 11)
                    {
                        rankSuffixText.text = "th";
                    }
                    else
                    {
                        rankSuffixText.text = "st";
                    }
                }
                else if (lastDigit == 2)
                {
                    if (value % 100 == 12)
                    {
                        rankSuffixText.text = "th";
                    }
                    else
                    {
                        rankSuffixText.text = "nd";
                    }
                }
                else if (lastDigit == 3)
                {
                    if (value % 100 == 13)
                    {
                        rankSuffixText.text = "th";
                    }
                    else
                    {
                        rankSuffixText.text = "rd";
                    }
                }
                else
                {
                    rankSuffixText.text = "th";
                }

                // The number shrinks as it gains digits, with tens = value / 10. Ranks 4 to 9
                // scale to 0.6, 45 to 0.5, 450 to 0.4, 4500 to 0.3, and 45000 and above to 0.2.
                if (tens < 1)
                {
                    rankNumberText.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                }
                else if (tens < 10)
                {
                    rankNumberText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                }
                else if (tens < 100)
                {
                    rankNumberText.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
                }
                else if (tens < 1000)
                {
                    rankNumberText.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
                }
                else
                {
                    rankNumberText.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                }
            }
        }
    }

    /// <summary>
    /// Sets the failed count.
    /// </summary>
    /// <value>The failed count.</value>
    public int FailedCount
    {
        set
        {
            failedText.SetTextWithLimitWidth(string.Format(StringConfig.GetString("WeeklyIndividualFailed"), value), 500f);
        }
    }

    /// <summary>
    /// Sets the season.
    /// </summary>
    /// <value>The season.</value>
    public int Season
    {
        set
        {
            // Both season texts are updated, so whichever result bar is shown carries the value.
            rewardSeasonText.text = StringConfig.GetString("DialogSeason") + " " + value;
            noRewardSeasonText.text = StringConfig.GetString("DialogSeason") + " " + value;
        }
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        // The list's touch clip bounds are refreshed every time the panel is shown.
        UpdateChildrensTouchClipBounds();
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        // Stops the countdown and any row building that is still running before the panel is
        // deactivated.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    /// <summary>
    ///  Updates the childrens touch clip bounds.
    /// </summary>
    public void UpdateChildrensTouchClipBounds()
    {
        portraitList.container.UpdateChildrensTouchClipBounds();
    }
}
