using UnityEngine;
using System.Collections;

/// <summary>
/// The main menu's screen: the left and right entry bars, the dark mask behind the right bar and the
/// bottom bar. Like the garage's screen, it puts the screens of the menu's pages into the scene
/// and opens the pages that have no screen of their own.
/// </summary>
public class MenuUI : MonoBehaviour
{
	[SerializeField]
	private MenuLeftEntryBarView _leftEntryBar;
	[SerializeField]
	private MenuRightEntryBarView _rightEntryBar;
	[SerializeField]
	private GameObject _mask;
	[SerializeField]
	private MenuBottomPanelView _bottomBar;

	public MenuLeftEntryBarView leftEntryBar {
		get {
			return _leftEntryBar;
		}
	}

	public MenuRightEntryBarView rightEntryBar {
		get {
			return _rightEntryBar;
		}
	}

	public bool isMaskShow {
		set {
			_mask.SetActive(value);
		}
	}

	void Awake()
	{
		gameObject.AddComponent<MenuControl>();
		_bottomBar.gameObject.AddComponent<MenuBottomControl>();
		MenuDirector.onPageChanged += OnPageChanged;

		ShopControl.Load(SceneController.Type.Menu);
		ChatControl.Load(SceneController.Type.Menu);
		ClubControl.Load();
		CareerControl.Load();
		PVPControl.Load(SceneController.Type.Menu);
		EliminationRaceControl.Load(SceneController.Type.Menu);
		Race3v3Control.Load(SceneController.Type.Menu);
		ActivityPanelControl.Load();
		DailyTaskGroupControl.Load();
		PersonalRankTotalControl.Load(SceneController.Type.Menu);
	}

	void OnDestroy()
	{
		MenuDirector.onPageChanged -= OnPageChanged;
	}

	private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
	{
		switch (from) {
		case MenuDirector.PageType.Bag:
			BagController.UnloadBagPanel();
			break;
		}
		switch (to) {
		case MenuDirector.PageType.Push:
			// The push page shows the sale pushes once a session, then gives way to the main page.
			if (!TutorialData.hasShowPushPage) {
				TutorialData.hasShowPushPage = true;
				PushClaimController.ShowSaleDialog();
			}
			StartCoroutine(ToMainPage());
			break;
		case MenuDirector.PageType.Bag:
			BagController.LoadBagPanel();
			break;
		}
	}

	// After the other screens have had the push page's change.
	private IEnumerator ToMainPage()
	{
		yield return null;
		MenuDirector.ToPage(MenuDirector.PageType.Main);
		MenuDirector.ResetStack(MenuDirector.PageType.Main);
	}
}
