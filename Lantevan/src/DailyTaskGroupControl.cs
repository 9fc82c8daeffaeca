/*
 * Shows the daily task panel whenever the menu moves to the DailyTask page. It listens to the
 * static page-change event, fetches the daily tasks, fills the panel from TaskData, and goes back
 * one menu page when the panel closes.
 */
using UnityEngine;

public class DailyTaskGroupControl : MonoBehaviour {

	private TaskPanelView _view;

	private TaskPanelView view{
		get{
			return _view;
		}
	}
	
	private void Awake(){

		// The event is static, so OnDestroy must unsubscribe or the handler would outlive this
		// component.
		MenuDirector.onPageChanged += OnMenuPageChanged;
	}

	private void OnDestroy(){
		MenuDirector.onPageChanged -= OnMenuPageChanged;
	}

	private void OnMenuPageChanged(MenuDirector.PageType from,MenuDirector.PageType to,object attached){
		switch(from){
		case MenuDirector.PageType.DailyTask:
		case MenuDirector.PageType.Empty:
			// view stays null until the first Setup has loaded the panel, so leaving the page
			// before then skips hiding.
			if(view != null){
				view.Hide();
			}
			break;
		default:
			break;
		}
		switch(to){
		case MenuDirector.PageType.DailyTask:
			Setup();
			break;
		default:
			break;
		}
	}

	private void Setup(){

		DialogManager.ShowNetworking();
		TaskData.ReqDailyTask(() =>{
			DialogManager.HideNetworking();
			
			// LoadView builds the panel once and caches it in _view; later visits reuse it, which
			// is why Clear runs before refilling.
			LoadView();
			view.Clear();
			for(int i = 0;i < TaskData.taskCount;i ++){
				view.AddTaskItem(TaskData.GetItem(i).raw);
			}
			view.Show();
			// Assigned rather than added, so repeated setups replace the close handler instead of
			// stacking it.
			view.eventAfterClose = () =>{
				MenuDirector.Back();
			};

			AudioController.Play("slideIn");
		});
	}

	private TaskPanelView LoadView(){
		if(_view == null){
			_view = TaskController.LoadTaskPanel();
		}
		return _view;
	}



	public static DailyTaskGroupControl Load(){
		GameObject gameObject = new GameObject("DailyTask");
		return gameObject.AddComponent<DailyTaskGroupControl>();
	}
}
