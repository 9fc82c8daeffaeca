/*
 * Load subscribes the new component to exactly one page-change event, chosen by the scene type,
 * and OnDestroy removes it from that same event. Each handler turns its director's page pair into
 * two flags and passes them to OnPageChanged, which hides the panel on leaving Chat and shows it
 * on entering.
 */
using UnityEngine;

/// <summary>
/// Shows the chat panel while the scene's director is on its Chat page. One is loaded per scene
/// and goes with it.
/// </summary>
public class ChatControl : MonoBehaviour
{
	/// <summary>
	/// OnDestroy switches on this value, so it must match the event Load subscribed to.
	/// </summary>
	private SceneController.Type _scene;
	private ChatControlPanelView _view;

	public static ChatControl Load(SceneController.Type scene)
	{
		ChatControl control = new GameObject("ChatControl").AddComponent<ChatControl>();
		control._scene = scene;
		switch (scene)
		{
			case SceneController.Type.Menu:
				MenuDirector.onPageChanged += control.OnMenuPageChanged;
				break;
			case SceneController.Type.Booth:
				BoothDirector.onPageChanged += control.OnBoothPageChanged;
				break;
			// Every scene other than Menu and Booth listens to the garage page controller.
			default:
				GaragePageController.delegateOnPageChange += control.OnGaragePageChanged;
				break;
		}
		return control;
	}

	private void OnDestroy()
	{
		switch (_scene)
		{
			case SceneController.Type.Menu:
				MenuDirector.onPageChanged -= OnMenuPageChanged;
				break;
			case SceneController.Type.Booth:
				BoothDirector.onPageChanged -= OnBoothPageChanged;
				break;
			default:
				GaragePageController.delegateOnPageChange -= OnGaragePageChanged;
				break;
		}
	}

	private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
	{
		OnPageChanged(from == MenuDirector.PageType.Chat, to == MenuDirector.PageType.Chat);
	}

	private void OnBoothPageChanged(BoothDirector.PageType from, BoothDirector.PageType to)
	{
		OnPageChanged(from == BoothDirector.PageType.Chat, to == BoothDirector.PageType.Chat);
	}

	private void OnGaragePageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
	{
		OnPageChanged(from == GaragePageController.PageType.Chat, to == GaragePageController.PageType.Chat);
	}

	private void OnPageChanged(bool fromChat, bool toChat)
	{
		// Hiding comes before showing, so a change from Chat to Chat hides the panel and then
		// shows it again.
		if (fromChat && _view != null)
		{
			_view.Hide();
		}
		if (toChat)
		{
			// The panel is built on the first entry to Chat and reused afterwards.
			if (_view == null)
			{
				_view = ChatAssemblyController.Load();
			}
			_view.Show();
		}
	}
}
