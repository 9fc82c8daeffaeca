using UnityEngine;

/// <summary>
/// The main-task button on the world map: it shows the task's progress, briefly slides out its
/// description bar when shown, and opens the main task dialog when clicked.
/// </summary>
public class MainTaskEntryView : MonoBehaviour
{
	[SerializeField]
	private TouchableObject _touch;
	[SerializeField]
	private NativeTextSprite _progress;
	[SerializeField]
	private MainTaskEntryDesBar _desBar;

	void Awake()
	{
		_touch.SetClickEvent(() => {
			TaskController.GetMainTaskDetail();
		});
		TaskController.onMainTaskProgressUpdate += OnProgressUpdate;
		TaskController.onMainTaskDisappeared += Hide;
	}

	void OnDestroy()
	{
		TaskController.onMainTaskProgressUpdate -= OnProgressUpdate;
		TaskController.onMainTaskDisappeared -= Hide;
	}

	/// <summary>
	/// Appears at height y on the left edge of the screen, with the current progress. Without a main
	/// task the entry stays hidden.
	/// </summary>
	public void Show(float y)
	{
		if (!TaskData.hasMainTask) {
			Hide();
			return;
		}
		gameObject.SetActive(true);
		Vector3 position = Camera2D.instance.FitPosition(new Vector3(-427f, y, transform.localPosition.z));
		transform.localPosition = new Vector3(position.x + 60f, y, position.z);
		OnProgressUpdate(TaskData.mainTask.progress);
		_desBar.Show();
	}

	public void Hide()
	{
		_desBar.Hide();
		gameObject.SetActive(false);
	}

	void OnProgressUpdate(float progress)
	{
		_progress.text = (int)(progress * 100) + "%";
	}
}
