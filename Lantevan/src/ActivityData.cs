/*
 * Holds static activity task state for the session. Setup seeds the completion and open flags from
 * the init response, UpdateActTaskInfo rebuilds the task list from a query response, and
 * UpdateTask patches or removes one task. hasCompleted returns true when the forced flag is set or
 * any wrapped task is completed. The approach detail and NPC selection fields are public statics
 * shared with other code.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class ActivityData
{
    private static List<ActivityTaskItemWrapper> _taskList = new List<ActivityTaskItemWrapper>();

    public static ApproachDetail approachDetail = null;

    public static ApproachNpcBean selectNpc = null;

    public static int selectedIndex = 0;

    public static void Setup(ResponseInit init)
    {
        _taskList.Clear();
        // Setup empties the list but leaves approachDetail unchanged, so until tasks are queried,
        // hasCompleted is decided by the forced flag alone.
        _forceCompleted = init.HasActTaskCompleted;
        isActivityOpen = init.ActTaskAvailable;
    }

    public static void UpdateActTaskInfo(RspQueryActTask rsp)
    {
        _taskList.Clear();
        // After a full query, completion comes from the tasks themselves unless the flag is set
        // again.
        _forceCompleted = false;

        // Flattens the two-level map into one list, in the order the dictionaries enumerate.
        foreach (var map in rsp.CurrentTaskDetailMap.Values)
        {
            foreach (var taskDetail in map.Values)
            {
                ActivityTaskItemWrapper item = new ActivityTaskItemWrapper(taskDetail);
                _taskList.Add(item);
            }
        }

        approachDetail = rsp.ApproachDetail;
    }

    public static int taskCount
    {
        get
        {
            return _taskList.Count;
        }
    }

    public static ActivityTaskItemWrapper GetItem(int index)
    {
        // There is no range check, so an index outside 0 to taskCount-1 throws.
        return _taskList[index];
    }

    public static void UpdateTask(ActTaskDetail oldTask, ActTaskDetail newTask)
    {
        // A null new task means removal, matched on the old task's category; only the first match
        // is removed.
        if (newTask == null)
        {
            for (int i = 0; i < taskCount; i++)
            {
                if (_taskList[i].raw.TaskCategoryId == oldTask.TaskCategoryId)
                {
                    _taskList.RemoveAt(i);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < taskCount; i++)
            {
                if (_taskList[i].raw.TaskCategoryId == newTask.TaskCategoryId)
                {
                    // The task is updated in place, and a new task whose category is not in the
                    // list is not added.
                    _taskList[i].Setup(newTask);
                    break;
                }
            }
        }
    }

    private static bool _forceCompleted = false;
    public static bool hasCompleted
    {
        get
        {
            if (_forceCompleted)
            {
                return true;
            }

            for (int i = 0; i < taskCount; i++)
            {
                if (GetItem(i).isCompleted)
                {
                    return true;
                }
            }

            return false;
        }
        set
        {
            _forceCompleted = value;
        }
    }

    private static bool _isActivityOpen = false;
    public static bool isActivityOpen
    {
        get
        {
            return _isActivityOpen;
        }
        set
        {
            _isActivityOpen = value;
        }
    }
}
