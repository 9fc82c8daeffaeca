using UnityEngine;

/// <summary>
/// Script of the menu scene: puts the menu's screen in, and once the scene has loaded closes the
/// loading screen and opens the menu's current page.
/// </summary>
public class MenuSceneEntry : MonoBehaviour
{
	private void Awake()
	{
		Instantiate(UIPrefabManager.Load("Menu/MenuUI", false, true));
		gameObject.AddComponent<TaskInfoReceiver>();
		gameObject.AddComponent<EventDetector>();
		// The tutorial's menu steps (the career entry, the career page).
		if (TutorialData.isMenuInTutorial)
		{
			gameObject.AddComponent<TutorialMenuControl>();
		}
		SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
	}

	private void Start()
	{
		// The same priority 10 is popped in OnDestroy.
		BackController.PushBackEvent(() => MenuDirector.Back(), 10);
	}

	private void OnDestroy()
	{
		SceneController.delegateOnCompleteSceneChange -= OnCompleteSceneChanged;
		BackController.Pop(10);
	}

	private void OnCompleteSceneChanged(SceneController.Type from, SceneController.Type to, object attached)
	{
		if (to != SceneController.Type.Menu)
			return;
		SceneController.UnloadLoadingDialog();
		MenuDirector.ToCurrentPage();
	}
}
