/*
 * Builds a three-tab panel that slides in and out. Awake clones a tab template once per label.
 * SelectTab hides the clicked tab's clone and moves one shared "selected" anchor over its slot
 * with that tab's artwork. The last chosen index is kept in a static field, so Show reopens on the
 * same tab. Show and Hide tween the panel between an on-screen and an off-screen local position
 * and fade a background overlay, and the lists' touch clip bounds are refreshed once the show
 * tween completes.
 */
using System;
using UnityEngine;

public class ChallangePanelView : BaseMonoBehaviour
{
	[SerializeField]
	private GameObject tabSample;

	[SerializeField]
	private TextureRegion[] tabNormalBGs;

	[SerializeField]
	public TextureRegion[] tabSelectedBGs;

	public Sprite tabSelectedButtonAnchor;

	private string[] tabLabels = new string[]
	{
		"Defense",
		"Fight",
		"History"
	};

	private Sprite[] tabButtons;

	public DefensePanelView defensePanel;

	public FightPanelView fightPanelView;

	public HistoryPanelView historyPanelView;

	/// <summary>
	/// This field is static, so every instance shares it and it survives between Show calls. It
	/// starts at 0, the first tab.
	/// </summary>
	public static int LastTab;

	private void Awake()
	{
		this.tabButtons = new Sprite[3];
		for (int i = 0; i < 3; i++)
		{
			this.tabButtons[i] = (UnityEngine.Object.Instantiate(this.tabSample) as GameObject).GetComponent<Sprite>();
			this.tabButtons[i].transform.parent = base.transform;
			// Tabs sit 226 units apart starting at x = -280, so indices 0, 1 and 2 land at -280,
			// -54 and 172, and z grows with the index.
			this.tabButtons[i].transform.localPosition = new Vector3((float)(-280 + 226 * i), 195f, (float)(i + 1));
			// The loop counter is copied so that each click delegate captures its own index rather
			// than the shared counter.
			int _i = i;
			this.tabButtons[i].transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(this.tabNormalBGs[_i]);
			this.tabButtons[i].transform.Find("Label").GetComponent<NativeTextSprite>().text = this.tabLabels[_i];
			this.tabButtons[i].touchableObject.SetClickEvent(delegate
			{
				this.SelectTab(_i);
			});
		}
		// The panel starts at the same off-screen position that Hide tweens to, so it stays out of
		// view until Show moves it to y = -55.
		base.transform.localPosition = new Vector3(0f, 427f, -10f);
	}

	private void Start()
	{
	}

	public void Hide()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			new Vector3(0f, 427f, -10f),
			"time",
			1,
			"oncomplete",
			"OnHideComplete"
		}));
		BlackFade.FadeTo(0.2f, 0f);
	}

	private void OnHideComplete()
	{
		base.gameObject.SetActive(false);
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			new Vector3(0f, -55f, -10f),
			"time",
			1,
			"oncomplete",
			"OnShowEnd"
		}));
		// Re-applies the remembered tab. The value must be 0 to 2, or the array lookups in
		// SelectTab throw.
		this.SelectTab(ChallangePanelView.LastTab);
		BlackFade.FadeTo(0.5f, 0.8f);
	}

	private void OnShowEnd()
	{
		// This runs from the tween's oncomplete, so the clip bounds are computed with the lists in
		// their final position.
		this.defensePanel.defenseList.container.UpdateChildrensTouchClipBounds();
		this.fightPanelView.fightList.container.UpdateChildrensTouchClipBounds();
		this.historyPanelView.historyList.container.UpdateChildrensTouchClipBounds();
	}

	private void SelectTab(int _index)
	{
		ChallangePanelView.LastTab = _index;
		for (int i = 0; i < this.tabButtons.Length; i++)
		{
			this.tabButtons[i].gameObject.SetActive(i != _index);
		}
		Sprite icon = this.tabSelectedButtonAnchor.transform.Find("Icon").GetComponent<Sprite>();
		icon.SetImageRegion(this.tabSelectedBGs[_index]);
		NativeTextSprite label = this.tabSelectedButtonAnchor.transform.Find("Label").GetComponent<NativeTextSprite>();
		label.text = this.tabLabels[_index];
		// Uses the same x formula as the tab clones so the anchor covers the hidden tab, at a
		// slightly higher y and in front at z = -1.
		this.tabSelectedButtonAnchor.transform.localPosition = new Vector3((float)(-280 + 226 * _index), 197.6f, -1f);
	}
}
