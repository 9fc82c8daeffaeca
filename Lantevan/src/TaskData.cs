/*
 * Holds the client's copy of task state: one main task wrapper and a list of daily task wrappers,
 * filled from server task replies and patched by UpdateTask. Setup resets both from the init
 * response and starts the main task request. The server's unlock level is split into a tier and an
 * NPC index that decide when daily tasks open. TaskItemWrapper wraps a TaskDetail and derives
 * progress and completion from it.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using System;

public class TaskData
{
    static TaskItemWrapper _mainTask = null;

    static List<TaskItemWrapper> _taskList = new List<TaskItemWrapper>();
    /// <summary>
    /// Combined unlock position with five NPC slots per tier; see unlockTier and unlockNpcIndex.
    /// </summary>
    static int _unlockGlobalIndex = 0;

    /// <summary>
    /// Completion flag from the init response; it counts as a pending completion until the next
    /// daily task fetch clears it.
    /// </summary>
    static bool _forceCompleted = false;


    public static void Setup(ResponseInit init)
    {
        _taskList.Clear();
        _mainTask = null;
        _forceCompleted = init.HasTaskCompleted;
        // The request starts before the unlock level is read, and its reply fills _mainTask later.
        ReqMainTask(() =>
        {
        });
        _unlockGlobalIndex = init.ServerGameData.TaskUnlockLv;

        // New users get 5, which splits into tier 1 and NPC index 0.
        if (TutorialData.isNewUser)
        {
            _unlockGlobalIndex = 5;
        }

        ActivityData.Setup(init);
    }

    /// <summary>
    /// For example, a value of 7 gives tier 1 here and NPC index 2 below.
    /// </summary>
    static int unlockTier
    {
        get
        {
            return _unlockGlobalIndex / 5;
        }
    }

    static int unlockNpcIndex
    {
        get
        {
            return _unlockGlobalIndex % 5;
        }
    }

    /// <summary>
    /// New users need the tier 0 career's unlockNpcIndex to be at least 2; for everyone else this
    /// is always true.
    /// </summary>
    public static bool isMainTaskOpen
    {
        get
        {
            if (TutorialData.isNewUser)
            {
                var unlockCareerIndex = CareerData.GetCareerInTier(0).unlockNpcIndex;
                if (unlockCareerIndex < 2) {
                    return false;
                } else {
                    return true;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Open when the unlock tier's career is unlocked and either passed or past the unlock NPC
    /// index. For example, with 7 the tier 1 career needs unlockNpcIndex 3 or more.
    /// </summary>
    public static bool isDailyTaskOpen
    {
        get
        {
            var c = CareerData.GetCareerInTier(unlockTier);

            if (!c.isUnlocked) {
                return false;
            }
            
            if (c.isPassed) {
                return true;
            }
            
            return c.unlockNpcIndex > unlockNpcIndex;
        }
    }

    /// <summary>
    /// Replaces the whole daily list with every task from all inner maps of the reply, then clears
    /// the forced completion flag.
    /// </summary>
    public static void ReqDailyTask(Action onDone)
    {
        DialogManager.ShowNetworking();

		DRNetwork.RequestTask(false, (rsp) =>
        {
            DialogManager.HideNetworking();
            _taskList.Clear();
            _forceCompleted = false;
            foreach (var outerMap in rsp.CurrentTaskDetailMap.Values)
            {
				foreach (TaskDetail info in outerMap.Values)
                {
                    TaskItemWrapper item = new TaskItemWrapper(info);
                    _taskList.Add(item);
                }
            }

            onDone();
        });
    }

    /// <summary>
    /// Keeps the last main-category task found in the reply; if none is found, _mainTask keeps its
    /// earlier value.
    /// </summary>
    public static void ReqMainTask(Action onDone)
    {
        DialogManager.ShowNetworking();
		DRNetwork.RequestTask(true, (rsp) =>
        {
            DialogManager.HideNetworking();

            foreach (var outerMap in rsp.CurrentTaskDetailMap.Values)
            {
				foreach (TaskDetail info in outerMap.Values)
                {
                    if (info.TaskCategoryId == (int)TaskCategory.Main)
                    {
                        _mainTask = new TaskItemWrapper(info);
                    }
                }
            }

            onDone();
        });
    }

    public static bool hasMainTask
    {
        get
        {
            return !(_mainTask == null);
        }
    }

    public static int taskCount
    {
        get
        {
            return _taskList.Count;
        }
    }


    public static TaskItemWrapper GetItem(int index)
    {
        return _taskList[index];
    }


    public static TaskItemWrapper mainTask
    {
        get
        {
            return _mainTask;
        }
        set
        {
            _mainTask = value;
        }
    }

    /// <summary>
    /// A null task is ignored. A main task is created or overwritten. For other categories, every
    /// list item with the same category id takes the new detail, and a detail whose category has no
    /// list item is dropped.
    /// </summary>
    public static void UpdateTask(TaskDetail task)
    {
        if (task == null)
        {
            return;
        }

        if (task.TaskCategoryId == (int)TaskCategory.Main)
        {
            if (_mainTask == null)
            {
                _mainTask = new TaskItemWrapper(task);
            }
            else
            {
                _mainTask.Setup(task);
            }
        }
        else
        {
            for (var i = 0; i < _taskList.Count; i++)
            {
                if (_taskList[i].raw.TaskCategoryId == task.TaskCategoryId)
                {
                    _taskList[i].Setup(task);
                }
            }
        }
    }

    /// <summary>
    /// True while the init flag is set, or when any daily item is completed but not collected; the
    /// main task is not checked.
    /// </summary>
    public static bool hasCompleted
    {
        get
        {
            if (_forceCompleted)
            {
                return true;
            }

            for (var i = 0; i < taskCount; i++)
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
}

public class TaskItemWrapper
{
    TaskDetail _raw;

    public TaskItemWrapper(TaskDetail detail)
    {
        _raw = detail;
    }

    public void Setup(TaskDetail detail)
    {
        _raw = detail;
    }

    public TaskDetail raw
    {
        get
        {
            return _raw;
        }
    }

    /// <summary>
    /// Actual over Target of the first target only.
    /// </summary>
    public float progress
    {
        get
        {
            return (float)(raw.TargetList[0].Actual / raw.TargetList[0].Target);
        }
    }

    /// <summary>
    /// Completed by the server but its award not yet collected.
    /// </summary>
    public bool isCompleted
    {
        get
        {
            return raw.Completed && isAwardCollected == false;
        }
        set
        {
            raw.Completed = true;
        }
    }

    public bool isAwardCollected
    {
        get
        {
            return raw.AwardEnd;
        }
        set
        {
            raw.AwardEnd = value;
        }
    }
}
