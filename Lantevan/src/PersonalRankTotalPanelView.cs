/*
 * Drives a two-tab rank panel, weekly at index 0 and daily at index 1, shared through one static
 * instance. Awake wires each tab to SelectTab and gives it a tip badge, and the panels are created
 * lazily from prefabs under the tab assembly. Show slides the panel down from above, dims the
 * backdrop and reselects the stored tab. OnShowEnd then refreshes touch clipping, and Hide fades
 * out and deactivates.
 */
using UnityEngine;

public class PersonalRankTotalPanelView : MonoBehaviour {
	[SerializeField]
	private Sprite	_tabSelected;
	
	[SerializeField]
	private Sprite[]	_tabUnSelected;
	
	[SerializeField]
	private TextureRegion[]	_tabSelectedBG;
	
	[SerializeField]
	private GameObject	_panelTabAssembly;

	[SerializeField]
	private GameObject PrefabWeeklyPanel;
	
	private PersonalRankWeeklyPanelView _weeklyPanel;
	
	[SerializeField]
	private GameObject PrefabDailyPanel;
	
	private PersonalRankDailyPanelView _dailyPanel;
	
	private static PersonalRankTotalPanelView _instance;

	// Tip Points
	private TipPointView[] _tipPoints = new TipPointView[2];
	
	private void Awake () {
		for (int i = 0; i < 2; i++) {
			// This copy of the loop counter gives each click lambda its own tab index instead of
			// the shared i, which would read 2 after the loop.
			int index = i;
			_tabUnSelected[i].touchableObject.SetClickEvent(() => {
				SelectTab(index);
				AudioController.PlayTabClick();
			});

			_tipPoints[i] = TipPointView.Load();
			_tipPoints[i].transform.parent = _tabUnSelected[i].transform;
			_tipPoints[i].transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		}
		
		_tabSelected.touchableObject.SetDownEvent(() => {
			return true;
		});

		weeklyTip.transform.localPosition = new Vector3(8.1f, 17.8f, -0.5f);
		dailyTip.transform.localPosition = new Vector3(8.1f, 7f, -0.5f);

		// Reading these properties here also creates both panels for the first time.
		weeklyPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
		dailyPanel.transform.localPosition = new Vector3(0f, 0f, 0f);

		transform.localPosition = new Vector3(0f, -35f, -10f);
	}
	
	public void SelectTab (int index) {
		// Stored so the next Show reopens the same tab.
		CityRankData.tabIndexWhenShow = index;
		for (int i = 0; i < _tabUnSelected.Length; i++) {
			Vector3 unSelectedLocalPosition = _tabUnSelected[i].transform.localPosition;
			if (i == index) {
				_tabSelected.SetImageRegion(_tabSelectedBG[index]);
				// The selected sprite goes to z -1 and its tab to 0, while the other tabs get 1 +
				// i; with index 0, tab 1 sits at z 2, behind the selected pair.
				_tabSelected.transform.localPosition = new Vector3(unSelectedLocalPosition.x, unSelectedLocalPosition.y, -1f);
				_tabUnSelected[i].transform.localPosition = new Vector3(unSelectedLocalPosition.x, unSelectedLocalPosition.y, 0f);
				_tabUnSelected[i].transform.Find("Icon").GetComponent<RectMesh>().Color = new Color(1f, 1f, 1f);
			}
			else {
		 		_tabUnSelected[i].transform.localPosition = new Vector3(unSelectedLocalPosition.x, unSelectedLocalPosition.y, 1 + i);
				_tabUnSelected[i].transform.Find("Icon").GetComponent<RectMesh>().Color = new Color(0.78431374f, 0.78431374f, 0.78431374f);
			}
		}

		// Any index other than 0 or 1 hides both panels; both tips are cleared either way.
		if (index == 0) {
			weeklyTip.number = 0;
			weeklyPanel.Show();
		}
		else {
			weeklyTip.number = 0;
			weeklyPanel.Hide();
		}

		if (index == 1) {
			dailyTip.number = 0;
			dailyPanel.Show();
		}
		else {
			dailyTip.number = 0;
			dailyPanel.Hide();
		}
	}

	public void Show () {
		gameObject.SetActive(true);

		// Stopping earlier tweens keeps a repeated Show from stacking moves.
		iTween.Stop(gameObject);
		iTween.Stop(_panelTabAssembly);
		_panelTabAssembly.transform.localPosition = new Vector3(-249f, 0f, 0f);

		// The panel starts at y 854 and moves to its resting y of -35 over 0.5 s; iTween then
		// calls OnShowEnd on this object.
		transform.localPosition = new Vector3(0f, 854f, -10f);
		iTween.MoveTo(gameObject,
			iTween.Hash("islocal", true, "position", new Vector3(0f, -35f, -10f), "time", 0.5f, "easetype", iTween.EaseType.linear, 
				"oncomplete", "OnShowEnd"));

		BlackFade.instance.transform.localPosition = new Vector3(0f, 0f, -1f);
		BlackFade.FadeTo(0.5f, 0.8f);

		SelectTab(CityRankData.tabIndexWhenShow);
	}

	private void OnShowEnd () {
		weeklyPanel.UpdateChildrensTouchClipBounds();
		dailyPanel.UpdateChildrensTouchClipBounds();
	}

	public void Hide () {
		BlackFade.FadeTo(0.5f, 0f);

		// Stopping the tween also keeps OnShowEnd from running after the panel is hidden.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}

	public TipPointView weeklyTip {
		get {
			return _tipPoints[0];
		}
	}

	public TipPointView dailyTip {
		get {
			return _tipPoints[1];
		}
	}

	public PersonalRankWeeklyPanelView weeklyPanel {
		get {
			if (_weeklyPanel == null) {
				_weeklyPanel = ((GameObject)Instantiate(PrefabWeeklyPanel)).GetComponent<PersonalRankWeeklyPanelView>();
				_weeklyPanel.transform.parent = _panelTabAssembly.transform;
			}
			return _weeklyPanel;
		}
	}
	
	public PersonalRankDailyPanelView dailyPanel {
		get {
			if (_dailyPanel == null) {
				_dailyPanel = ((GameObject)Instantiate(PrefabDailyPanel)).GetComponent<PersonalRankDailyPanelView>();
				_dailyPanel.transform.parent = _panelTabAssembly.transform;
			}
			return _dailyPanel;
		}
	}
	
	public static PersonalRankTotalPanelView Load() {
		// Unity's null check also treats a destroyed instance as null, so the panel is then
		// rebuilt from the prefab.
		if (_instance == null) {
			_instance = ((GameObject)Instantiate(UIPrefabManager.Load("PersonalRank/PersonalRankTotalPanel", false, false))).
				GetComponent<PersonalRankTotalPanelView>();
		}
		
		return _instance;
	}
}
