/*
 * Shows and hides the personal rank panel as menu pages change. Awake subscribes to
 * MenuDirector.onPageChanged and OnDestroy removes the handler. Leaving Empty or PersonalRank
 * hides the panel, and entering PersonalRank builds it on first use, picks the starting tab and
 * shows it.
 */
using UnityEngine;

public class PersonalRankTotalControl : MonoBehaviour {
	private PersonalRankTotalPanelView _totalPanel;

	private void Awake () {
		MenuDirector.onPageChanged += OnMenuPageChanged;
	}

	/// <summary>
	/// Unsubscribing matters because the event is static and would otherwise keep calling this
	/// destroyed component.
	/// </summary>
	private void OnDestroy () {
		MenuDirector.onPageChanged -= OnMenuPageChanged;
	}

	public static PersonalRankTotalControl Load (SceneController.Type type) {
		GameObject gameObject = new GameObject("PersonalRankTotalControl");
		gameObject.transform.localPosition = Vector3.zero;
		
		PersonalRankTotalControl control = gameObject.AddComponent<PersonalRankTotalControl>();
		
		return control;
	}

	private void OnMenuPageChanged (MenuDirector.PageType from, MenuDirector.PageType to, object attached) {
		switch (from) {
		case MenuDirector.PageType.Empty:
		case MenuDirector.PageType.PersonalRank:
			if (totalPanel != null) {
				totalPanel.Hide();
			}
			break;
		}

		switch (to) {
		case MenuDirector.PageType.PersonalRank:
			LoadView();
			// The daily award is checked first, so with both awards tab 1 wins; with neither, the
			// last stored tab is kept.
			if (CityRankData.hasDailyAward(UserProfile.currentTier)) {
				CityRankData.tabIndexWhenShow = 1;
			}
			else if (CityRankData.hasWeeklyAward(UserProfile.currentTier)) {
				CityRankData.tabIndexWhenShow = 0;
			}
			totalPanel.Show();
			AudioController.PlayWithDeplay("pageChange", 0.2f);
			break;
		}
	}

	private PersonalRankTotalPanelView totalPanel {
		get {
			return _totalPanel;
		}
	}

	private void LoadView () {
		// The panel is built only once, so the weekly and daily controls are attached on that
		// first load alone and later visits add no duplicates.
		if (_totalPanel == null) {
			_totalPanel = PersonalRankTotalPanelView.Load();
			_totalPanel.transform.parent = transform;
			_totalPanel.weeklyPanel.gameObject.AddComponent<PersonalRankWeeklyControl>();
			_totalPanel.dailyPanel.gameObject.AddComponent<PersonalRankDailyControl>();
		}
	}
}
