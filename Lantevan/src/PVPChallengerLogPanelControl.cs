/*
 * Shows the PVP challenge log panel on the main menu page and hides it on leaving that page by
 * following MenuDirector page changes. Load creates a host object whose Awake loads the view and
 * subscribes; OnDestroy unsubscribes.
 */
using UnityEngine;

public class PVPChallengerLogPanelControl : MonoBehaviour
{

	PVPChallengerLogPanelView _view;
	
	void Awake ()
	{
		_view = PVPChallengerLogPanelView.Load ();

		MenuDirector.onPageChanged += OnMenuPageChanged;
	}
	
	void OnDestroy ()
	{
		MenuDirector.onPageChanged -= OnMenuPageChanged;
	}
	
	void OnMenuPageChanged (MenuDirector.PageType from, MenuDirector.PageType to, object attached)
	{
		// Hiding runs before showing, so a Main to Main change ends with the panel shown.
		switch (from) {
		case MenuDirector.PageType.Empty:
		case MenuDirector.PageType.Main:
			_view.Hide ();
			break;
		}

		switch (to) {
		case MenuDirector.PageType.Main:
			_view.Show ();
			break;
		}
	}

	public static PVPChallengerLogPanelControl Load ()
	{
		GameObject obj = new GameObject ("PVPChallengerLogPanelControl");
		return obj.AddComponent<PVPChallengerLogPanelControl> ();
	}
}
