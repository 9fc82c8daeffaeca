/*
 * Static events for city rank changes, raised by CityRankData after a board is fetched or an award
 * request finishes, with daily and weekly kept apart. Each Notify first checks for subscribers, so
 * raising an event with none does nothing.
 */
using System;

public class CityRankEvent
{
    /// <summary>
    /// Static events hold their handlers until they unsubscribe.
    /// </summary>
    public static event Action onRankUpdateWeekly;

    public static event Action onCollectAwardDoneWeekly;

    public static event Action onRankUpdateDaily;

    public static event Action onCollectAwardDoneDaily;

    public static void NotifyRankUpdateWeekly()
    {
        if (onRankUpdateWeekly != null)
            onRankUpdateWeekly();
    }

    public static void NotifyOnCollectAwardDoneWeekly()
    {
        if (onCollectAwardDoneWeekly != null)
            onCollectAwardDoneWeekly();
    }

    public static void NotifyRankUpdateDaily()
    {
        if (onRankUpdateDaily != null)
            onRankUpdateDaily();
    }

    public static void NotifyOnCollectAwardDoneDaily()
    {
        if (onCollectAwardDoneDaily != null)
            onCollectAwardDoneDaily();
    }

}
