/*
 * Sliding window with six tier tabs for the player's cars. Awake builds the tabs, hooks up the
 * close and help buttons, and parks the window off screen at y 854. Open slides it in and asks
 * MyCarsController to switch page; the controller reports the focused page back through
 * delegateOnPageFocused, and OnTabFocused restyles that tab and restores the one focused before.
 * Hide snaps the window back off screen and clears the black fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyCarsWindow : BaseMonoBehaviour {
//-----------------------------------------------------------
//	Fields
//-----------------------------------------------------------
#region Fields
	public TextureRegion normalTabRegion;
	public TextureRegion focusTabRegion;

	[SerializeField] GameObject itemTab;
	public TouchableObject closeBtn;
	[SerializeField] TouchableObject helpBtn;

	[SerializeField] GameObject tabsRoot;

	private List<TouchableObject> tabs = new List<TouchableObject>();

	/// <summary>
	/// Index of the tab currently styled as focused; -1 until the first focus callback.
	/// </summary>
	private int focusIndex = -1;
#endregion
//-----------------------------------------------------------
//	Unity Callbacks
//-----------------------------------------------------------
#region Unity callbacks
	protected void Awake () {
		MyCarsController.delegateOnPageFocused += OnTabFocused;
		
		// First, Create Tabbar
		for (int i=0; i<6; ++i) {
			TouchableObject tabItem = CreateTab(i);
			tabs.Add(tabItem);
		}

		closeBtn.SetDownEvent(()=>{
			return true;
		});
		closeBtn.SetClickEvent(()=>{
		});

		transform.localPosition = new Vector3(0, 854f, -10f);

		// Help Btn
		helpBtn.isCustomTouchBounds = true;
		// Touch area is a 60-by-60 square centred on the button.
		helpBtn.customBounds = new Rect(-30,-30,60,60);
		helpBtn.SetDownEvent(()=>{ // override animation, disable button sound
			// Press stops any running tween and shrinks the button to half size; release springs
			// it back to full size over one second with an elastic ease.
			iTween.Stop(helpBtn.gameObject);
			helpBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		});
		helpBtn.SetUpEvent(()=>{
			iTween.ScaleTo(helpBtn.gameObject, iTween.Hash(
				"scale", new Vector3(1, 1, 1), 
				"time", 1.0f, 
				"easetype", iTween.EaseType.easeOutElastic
			));
		});
		helpBtn.SetClickEvent(()=>{
			HelpCenter.LoadVehicles();
		});
	}
	
	private TouchableObject CreateTab(int index) {
		int i = index; // For Closure
		TouchableObject tab = (Instantiate(itemTab) as GameObject).GetComponent<TouchableObject>();

		NativeTextSprite label = tab.transform.Find("TLabel").GetComponent<NativeTextSprite>();

		label.text = "T" + (i+1).ToString();

		tab.SetDownEvent(()=>{
			return true;
		});
		tab.SetClickEvent((TouchWrapper p)=>{
			tab.audio.Play();
			MyCarsController.SwitchTo(i);
		});

		// Layout Per Index
		tab.transform.parent = tabsRoot.transform;
		// Tabs are spaced 110 units apart from x -275, so T1 sits at -275 and T6 at 275; z rises
		// by 0.1 per index, placing later tabs slightly further back.
		tab.transform.localPosition = new Vector3(-275 + 110 * i, -40f, 2+0.1f*i);

		return tab;
	}

	protected void OnDestroy() {
		MyCarsController.delegateOnPageFocused -= OnTabFocused;
	}

	protected void Start () {
	}
#endregion
//-----------------------------------------------------------
//	Public Method
//-----------------------------------------------------------
#region Public Methods
	public void Open(int index = 0) {
		Show();
		// A lastPage of -1 means no page has been shown yet, so the window opens on the player's
		// current tier; otherwise it returns to the last page.
		if (MyCarsController.lastPage == -1) {
			MyCarsController.SwitchTo(UserProfile.currentTier);
		} else {
			MyCarsController.SwitchTo(MyCarsController.lastPage);
		}
	}

	private void OnTabFocused(int index) {
		Sprite spr = tabs[index].sprite;
		spr.SetImageRegion( focusTabRegion );
		Vector3 originalPos = tabs[index].transform.localPosition;
		// The focused tab keeps its x but is raised 3.4 units and brought forward to z 1, and its
		// label is set to full scale with a flat color.
		spr.transform.localPosition = new Vector3(originalPos.x, -40f+3.4f, 1f);
		NativeTextSprite label = spr.transform.Find("TLabel").GetComponent<NativeTextSprite>();
		label.transform.localPosition = new Vector3(0, 15f, -1f);
		label.transform.localScale = new Vector3(1, 1, 1);
		label.textMesh.isColorGradual = false;
		label.textMesh.Color = new Color(129f/255f, 204f/255f, 228f/255f);

		// Only the previously focused tab is restored; refocusing the same tab leaves its focused
		// look in place.
		if (focusIndex >= 0 && focusIndex != index) {
			OnTabLost(focusIndex);
		}
		focusIndex = index;
	}
	
	private void OnTabLost(int index) {
		if (index < 0) {
			return;
		}
		Sprite spr = tabs[index].sprite;
		spr.SetImageRegion(normalTabRegion);
		Vector3 originalPos = tabs[index].transform.localPosition;
		// Restores the layout CreateTab used, including z of 2 + 0.1 × index, and the smaller
		// gradient label.
		spr.transform.localPosition = new Vector3(originalPos.x, -40, 2+0.1f*index);
		NativeTextSprite label = spr.transform.Find("TLabel").GetComponent<NativeTextSprite>();
		label.transform.localPosition = new Vector3(0, 9f, -1);
		label.transform.localScale = new Vector3(0.6f, 0.72f, 1f);
		label.textMesh.isColorGradual = true;
		label.textMesh.gradientColorStart = new Color(18f/255f, 131f/255f, 209f/255f, 1);
		label.textMesh.gradientColorEnd = new Color(18f/255f, 99f/255f, 156f/255f, 1);
		label.textMesh.ApplyGradient();
	}

#endregion
	
//-----------------------------------------------------------
//	Local Public Methods
//-----------------------------------------------------------
	public void SetHelpEvent(System.Action ac) {
		// Replaces the help button's click handler, which Awake set to open the vehicles help.
		helpBtn.SetClickEvent(ac);
	}

#region Animations
	private void Show() {
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash(
			"islocal",true,
			"position",new Vector3(0,-50f,-10f), 
			"time",0.5f, 
			"easetype", iTween.EaseType.linear
		));
		
		BlackFade.FadeTo(0.5f,0.8f);
	}
	
	public void Hide() {
		iTween.Stop(gameObject);
		transform.localPosition = new Vector3(0, 854f, -10f);
		gameObject.SetActive(false);
		BlackFade.FadeTo(0.5f, 0);
	}
	
	private void OnHideDone() { // Used by iTween
		gameObject.SetActive(false);
	}
#endregion
}
