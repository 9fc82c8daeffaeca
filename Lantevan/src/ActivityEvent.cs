/*
 * Relays task updates: NotifyActTaskUpdate forwards the old and new task to every subscriber of
 * onActTaskUpdate, and does nothing when there are none.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceApproach;

public class ActivityEvent
{
	public static Action<ActTaskDetail, ActTaskDetail> onActTaskUpdate;

    public static void NotifyActTaskUpdate(ActTaskDetail oldActTask, ActTaskDetail newActTask)
    {
        if (onActTaskUpdate != null)
        {
            onActTaskUpdate(oldActTask, newActTask);
        }
    }

}
