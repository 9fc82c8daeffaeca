/*
 * Controls the club ranking panel: a search bar that opens a club by numeric ID, and a row of
 * filter tabs that switch between the weekly and total ranking views. Awake wires the search
 * button and tab clicks and attaches two text filters to the search input, which OnDestroy
 * detaches again. SelectTab drives the tab visuals and which view is visible, and the two tip
 * counters are written from outside through write-only properties.
 */
using UnityEngine;

public class ClubRankControlView : MonoBehaviour {
	public UITextInput searchBar;
	public Sprite searchBtn;

	[SerializeField] private TextureRegion selectedTexture;
	[SerializeField] private TextureRegion unSelectedTexture;
	[SerializeField] private Sprite[] rankFilterTabs;
	[SerializeField] private NativeTextSprite[] rankFilterTabNames;
	[SerializeField] private ClubRankWeekView weekRankingView;
	[SerializeField] private ClubRankTotalView totalRankingView;
	[SerializeField] private TipPointView weeklyTip;
	[SerializeField] private TipPointView totalTip;

	void Awake() {
		// Pressing enlarges the button to 1.1 scale; releasing restores it.
		searchBtn.touchableObject.SetDownEvent ( () => {
			searchBtn.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		});
		searchBtn.touchableObject.SetUpEvent ( () => {
			searchBtn.transform.localScale = Vector3.one;
		});
		searchBtn.touchableObject.SetClickEvent( () => { 
			AudioController.PlayButtonClick();
			int clubID = 0;
			// Only whole-number text counts as a club ID, e.g. "1024" opens club 1024, while "abc"
			// or an empty box shows the invalid-ID warning.
			if( int.TryParse( searchBar.text, out clubID ) ) {
				ClubController.ShowClubInfo( clubID );
			} else {
				WarningDialog dlg = DialogManager.LoadDialog<WarningDialog>();
				WarningDialogSetting _warningDlgSeting = new WarningDialogSetting();
				
				_warningDlgSeting.warning = StringConfig.GetString( "DialogClubIDInvalid" );
				_warningDlgSeting.isOnlyOk = false;
				dlg.Setup(_warningDlgSeting);
				dlg.Show();
			}
		});

		searchBar.delegateOnTextFilte += OnTextFilter;
		searchBar.delegateOnDisplayTextFilte += OnDisplayTextFilter;
		searchBar.defaultText = StringConfig.GetString("Search");
		
		for( int i = 0; i < rankFilterTabs.Length; i++ ) {
			// Copies the loop variable so each tab's handler keeps its own index instead of the
			// value the loop ends on.
			int idx = i;
			rankFilterTabs[i].touchableObject.SetClickEvent( () => { 
				SelectTab(idx);
				AudioController.PlayTabClick();
			} );
		}

	}

	void OnDestroy() {
		searchBar.delegateOnTextFilte -= OnTextFilter;
		searchBar.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	public int weeklyTipCount {
		set {
			weeklyTip.number = value;
		}
	}

	public int totalTipCount {
		set {
			totalTip.number = value;
		}
	}

	public void SelectTab(int filterIndex) {
		for (int i = 0; i < rankFilterTabs.Length; i++) {
			Sprite tab = rankFilterTabs [i];
			// The tab at filterIndex gets the selected texture and a white label, the rest get the
			// unselected texture and gray; only the selected tab stops taking touches, so clicking
			// it again does nothing.
			TextureRegion textureRegion = (i == filterIndex) ? selectedTexture : unSelectedTexture;
			tab.SetImageRegion (textureRegion);
			TextMeshWrapper textMesh = rankFilterTabNames [i].textMesh;
			textMesh.Color = (i == filterIndex) ? Color.white : Color.gray;
			rankFilterTabs [i].touchableObject.isTouchAble = (i != filterIndex || false);
		}
		// Index 0 shows the weekly view and 1 the total view; opening a view hides its tip badge,
		// and any other index hides both views.
		if (filterIndex == 0) {
			weekRankingView.Show();
			weeklyTip.gameObject.SetActive(false);
		} else {
			weekRankingView.Hide();
		}
		if (filterIndex == 1) {
			totalRankingView.Show();
			totalTip.gameObject.SetActive(false);
		} else {
			totalRankingView.Hide();
		}
	}
	
	public void Show() {
		gameObject.SetActive(true);
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds() {
		weekRankingView.UpdateChildrensTouchClipBounds();
		totalRankingView.UpdateChildrensTouchClipBounds();
	}
	
	private string OnTextFilter(string str) {
		string filterStr = StringFilterUtil.FilterString(str);
		
		// Keeps the filtered text to at most clubNameMaxLength characters.
		if (filterStr.Length > GameConstant.clubNameMaxLength) {
			filterStr = filterStr.Substring(0, GameConstant.clubNameMaxLength);
		}
		return filterStr;
	}
	
	private string OnDisplayTextFilter(string str) {
		
		if (str.Length > GameConstant.clubNameMaxLength) {
			str = str.Substring(0, GameConstant.clubNameMaxLength);
		}

		float textEditRectWidth = 125f;

		float scaleX = searchBar.textSprite.transform.localScale.x;
		searchBar.textSprite.text = str;
		
		int idx = 0;
		// Drops leading characters one at a time until the rest, scaled by the text sprite's x
		// scale, fits the 125-unit edit box, so long input shows its end rather than its
		// beginning.
		while( searchBar.textSprite.CalculateWidth( idx, str.Length - idx, 0 ) * scaleX > textEditRectWidth ) {
			idx ++;
		}

		string subStr = str.Substring(idx, str.Length - idx);
		
		return subStr;
	}

}
