/*
 * Shows the task list panel and keeps one row per task in a dictionary keyed by category id and
 * task id joined with a colon. CreateTaskItem builds each row, fills it through InitialTask and
 * wires its receive, go and refresh clicks. When TaskController reports an update, the old task's
 * row slides 400 units down while the new row, parented to it 400 units higher, moves into its
 * place. Once that tween ends, OnOldItemMoveOutComplete puts the new row into the grid at the old
 * row's index. Scroll progress is saved and restored around grid changes.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class TaskPanelView : MonoBehaviour {
	
	[SerializeField] private GameObject		_mask;
	[SerializeField] private GameObject 	_touchMask;
	[SerializeField] private CommonButton	_closeButton;
	[SerializeField] private GameObject 	PrefabTaskItem;
	[SerializeField] private XLayouts.XGridLayout 		_taskList;
	[SerializeField] private XLayouts.XLandscapeScroll 	_listScroll;
	[SerializeField] private GameObject		_topWrapper;
	
	public System.Action					eventAfterClose;
	
	private Dictionary<string, TaskItemView> 	_taskItems = new Dictionary<string, TaskItemView>();
	
	private void Awake()
	{	
		TaskController.delegateOnTaskUpdate += OnTaskUpdate;
		
		_taskList.delegateOnChildRemoved += OnContainerItemRemoved;
		
		// When a drag on the list starts, every row gets NotifyTouchUp so any pressed button in it
		// is released.
		_listScroll.GetComponent<UILandscapeListTouch>().delegateOnMoveStart += delegate(TouchWrapper w) {
			
			_taskList.Foreach(delegate(XLayouts.XItem item) {
				item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver); 
			});
		};
		
		_closeButton.touchableObject.SetClickEvent(() => {
			Hide();
			
			if(eventAfterClose != null)
			{
				eventAfterClose();
			}
		});
	}
	
	private void OnDestroy()
	{
		TaskController.delegateOnTaskUpdate -= OnTaskUpdate;
	}
	
	private void OnContainerItemRemoved(XLayouts.XItem item)
	{
		// Any row the grid reports as removed is destroyed along with its GameObject.
		GameObject.Destroy(item.gameObject);
	}
	
	private void OnTaskUpdate(TaskDetail oldTask, TaskDetail newTask)
	{
		// A null new task is ignored; a null old task, or one with no listed row, leads to a plain
		// append further down.
		if(newTask == null)
		{
			return;
		}
		
		TaskItemView oldItem = null;
		TaskItemView newItem = null;
		
		if(oldTask != null)
		{
			string oldId = oldTask.TaskCategoryId + ":" + oldTask.TaskId;
			
			if(_taskItems.ContainsKey(oldId))
			{
				oldItem = _taskItems[oldId];
				_taskItems.Remove(oldId);
			}
		}
		
		// The new row is registered before it is placed; Dictionary.Add throws if its key is
		// already present.
		newItem = CreateTaskItem(newTask);
		_taskItems.Add(newTask.TaskCategoryId + ":" + newTask.TaskId, newItem);
		
		// oldItem stays null when the old task was not listed; the new row is then simply added.
		if(oldItem == null)
		{
			LayoutItemForAdd(newItem);
			return;
		}
		
		ReplaceTaskItem(newItem, oldItem);
	}
	
	private TaskItemView CreateTaskItem(TaskDetail detail)
	{
		TaskItemView taskItem = (Instantiate(PrefabTaskItem) as GameObject).GetComponent<TaskItemView>();
		
		InitialTask(taskItem, detail);
		
		taskItem.SetReceiveEvent(delegate
		{
			taskItem.ShowGetAnimation();
			
			// Receiving plays the reward animation, reports completion and sets the row to
			// Received right away.
			TaskController.CompleteTask(detail, null, false);
			taskItem.taskState = TaskItemView.TaskState.Received;
			
			AudioController.Play("taskAward");	
		});
		
		taskItem.SetGoEvent(delegate
		{
			TaskController.JumpTo(detail.TaskInfo.Url);
		});
		
		taskItem.SetRefreshEvent(delegate
		{
			DialogManager.LoadRefreshTaskByGold(detail);
		});
		
		return taskItem;
	}
	
	private void InitialTask(TaskItemView taskItem, TaskDetail detail)
	{			
		taskItem.taskType = (TaskCategory)detail.TaskCategoryId;
		
		string description = detail.TaskInfo.Txt;
		
		// A null or empty Txt falls back to EngTxt.
		if(string.IsNullOrEmpty(description))
		{
			description = detail.TaskInfo.EngTxt;
		}
		
		taskItem.title = detail.TaskInfo.Title;
		taskItem.isNewTask = false;
		taskItem.taskDescription = description;
		// Only the first target drives the progress text and bar.
		taskItem.SetTaskProgress((int)detail.TargetList[0].Actual, (int)detail.TargetList[0].Target);
		taskItem.isGoVisible = !string.IsNullOrEmpty(detail.TaskInfo.Url);
		
		// AwardEnd is checked first, so whenever it is set it decides the state, whatever
		// Completed holds.
		if(detail.AwardEnd)
		{
			taskItem.taskState = TaskItemView.TaskState.Received;
		}
		else if(detail.Completed)
		{
			taskItem.taskState = TaskItemView.TaskState.Completed;
		}
		else
		{
			taskItem.taskState = TaskItemView.TaskState.UnFinish;
		}
		
		// A positive gold amount makes the reward gold; otherwise the dollar amount is shown, even
		// when it is zero.
		if(detail.TaskInfo.Gold > 0)
		{
			taskItem.SetTaskReward(AwardType.Gold, detail.TaskInfo.Gold);
		}
		else
		{
			taskItem.SetTaskReward(AwardType.Dollor, detail.TaskInfo.Dollar);
		}
		
		taskItem.exp = detail.TaskInfo.Exp;
	}
	
	public	void AddTaskItem(TaskDetail detail)
	{
		TaskItemView taskItem = CreateTaskItem(detail);

		_taskItems.Add(detail.TaskCategoryId + ":" + detail.TaskId, taskItem);
		
		 LayoutItemForAdd(taskItem);
	}	
	
	public void ReplaceTaskItem(TaskItemView newItem, TaskItemView oldItem)
	{
		_touchMask.SetActive(true);
		
		Vector3 targetPosition = oldItem.transform.localPosition;
		// Sliding 400 units down matches the 400-unit offset given to the new row, so the new row
		// ends where the old one started.
		targetPosition.y -= 400;
		
		iTween.MoveTo(oldItem.gameObject, iTween.Hash(
			"position", targetPosition, 
			"islocal", true,
			"time", 0.5f,
			"oncomplete", "OnOldItemMoveOutComplete",
			"oncompletetarget", gameObject,
			"oncompleteparams", new List<TaskItemView>() { oldItem, newItem }));
		
		if(newItem != null)
		{
			newItem.transform.parent = oldItem.transform;
			newItem.transform.localPosition = new Vector3(0, 400, 0);
		}
	}
	
	private void OnOldItemMoveOutComplete(List<TaskItemView> itemList)
	{
		// Records the old row's grid index and width before removal so its slot can be refilled or
		// closed.
		var oldItem = itemList[0].GetComponent<XLayouts.XItem>();
		var index = _taskList.IndexOf(oldItem);
		var itemWidth = oldItem.size.x;
		
		float oldPercent = _listScroll.progress;
		
		_taskList.RemoveItem(oldItem, false);
		
		_touchMask.SetActive(false);
		
		if(itemList[1] != null)
		{
			var newItem = itemList[1].GetComponent<XLayouts.XItem>();
			
			newItem.transform.parent = _taskList.transform;
			_taskList.AddItem(newItem);
			_taskList.MoveItemTo(_taskList.IndexOf(newItem), index);
		}
		else
		{
			// With no new row, later rows slide left by one item width plus the grid spacing to
			// close the gap.
			for (int i = index; i < _taskList.count; i++)
			{
				var go = _taskList.GetItem(i).gameObject;
				iTween.MoveBy(go, iTween.Hash(
					"x", -itemWidth - _taskList.interval.x,
					"islocal", true,
					"time", 0.5f));
			}
		}
		
		_listScroll.progress = oldPercent;
	}
	
	private void OnMoveItemDone()
	{
		_touchMask.SetActive(false);
	}
	
	private void LayoutItemForAdd(TaskItemView item)
	{
		item.transform.parent = _taskList.transform;
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _listScroll.rect, SendMessageOptions.DontRequireReceiver);
		
		// Restore scroll progress after add item
		float oldPercent = _listScroll.progress;
		
		_taskList.AddItem(item.GetComponent<XLayouts.XItem>());
		
		_listScroll.progress = oldPercent;
		
		// The row's z is set to 9 only after the grid has positioned it.
		Vector3 vec = item.transform.localPosition;
		item.transform.localPosition = new Vector3(vec.x, vec.y, 9);
	}
	
	public void UpdateTask(TaskDetail detail)
	{
		// The task must already be listed; the indexer throws KeyNotFoundException otherwise.
		TaskItemView taskItem = _taskItems[detail.TaskCategoryId + ":" + detail.TaskId];

		InitialTask(taskItem, detail);
	}
	
	public void UpdateChildrensTouchClipBounds()
	{
		_taskList.BroadcastMessage("EnableClipBoundsAndSetTo", _listScroll.rect, SendMessageOptions.DontRequireReceiver);
	}
	
	public void Clear()
	{
		_taskItems.Clear();
		_taskList.Clear();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		StartCoroutine(AnimationUtils.RectMeshFadeIn(_mask.transform, 0.5f, 0f, 0.7f));
		
		transform.localPosition = new Vector3(8, 0, -10);
		
		UpdateChildrensTouchClipBounds();
		
		for (int i = 0; i < _taskList.count; ++i)
		{
			// Each row animates in from a point 600 units right of and 70 below the panel.
			iTween.MoveFrom(_taskList.GetItem(i).gameObject, transform.position + new Vector3(600, -70, 0), 0.5f);
		}
		
		_topWrapper.transform.localPosition = new Vector3(0, 100, 0);
		// The top bar starts 100 units up and moves to the panel's position.
		iTween.MoveTo(_topWrapper, transform.position + new Vector3(0, 0, 0), 0.5f);
		
	}
	
	public void Hide()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
}
