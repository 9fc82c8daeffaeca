/*
 * Static events let the 3v3 screens react to rank updates, collected awards, opponent selection,
 * car sorting, hiding the tool dialog and incoming attacks. Each Notify method raises its event
 * only when a handler is subscribed. The attack notice first writes the attack into the loaded
 * base info, then raises its event, then shows a toast.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.RaceBasic;

public static class Race3v3Event
{
    public static event Action onRankUpdate; 
    public static event Action onCollectAwardDone;
    public static event Action<PublishAttacked> onPublishAttacked;
    public static event Action onSelectOppDone;
    public static event Action onSortCar;
    public static event Action onHideToolDialog;
    public static void NotifyRankUpdate()
    {
        // The null check avoids a NullReferenceException when nobody has subscribed.
        if (onRankUpdate != null)
        {
            onRankUpdate();
        }
    }
    public static void NotifySortCar()
    {
        if (onSortCar != null)
        {
            onSortCar();
        }
    }
    public static void NotifyCloseBuyToolDialog()
    {
        // This raises onHideToolDialog.
        if (onHideToolDialog != null)
        {
            onHideToolDialog();
        }
    }

    public static void NotifyOnCollectAwardDone()
    {
        if (onCollectAwardDone != null)
        {
            onCollectAwardDone();
        }
    }

    /// <summary>
    /// Score, history and shield are updated before listeners run, so handlers read the new state.
    /// The toast shows even when no base info is loaded.
    /// </summary>
    public static void NotifyOnPublishAttacked(PublishAttacked pub)
    {
        var baseInfo = Race3v3Data.baseInfo;
        if (baseInfo != null)
        {
            baseInfo.myInfo.playerInfo.score = pub.CurrentScore;
            baseInfo.AddHistory(pub.HistoryBean);
            //护盾的情况
            if (pub.ShieldTool != null)
            {
                // AddTool replaces any earlier shield entry and restarts its expiry from the
                // shield's RemainSeconds.
                baseInfo.myInfo.AddTool(pub.ShieldTool.ToolType, pub.ShieldTool);
            }

            // Handlers run only when base info exists. Without it, only the toast appears.
            if (onPublishAttacked != null)
            {
                onPublishAttacked(pub);
            }
        }

        var msg = StringConfig.GetString("3V3BeAttack");
        TopNotificationController.PushToast(msg, () => { }, null);
    }

    public static void NotifyOnSelectOppDone()
    {
        if (onSelectOppDone != null)
        {
            onSelectOppDone();
        }
    }
}
