/*
 * Runs a slide-in panel whose tab buttons switch between an "all" and a "friend" challenge history
 * list. Show activates the panel and tweens it from the off-screen y of 427 down to y -60 over one
 * second. It then selects a tab and fades the background. Hide tweens the panel back up and
 * deactivates it once that tween completes. Each tab button calls SelectTab with its own index.
 */
using UnityEngine;

public class ChallengeHistoryPanelView : MonoBehaviour
{
	private void Awake()
	{
		for (int i = 0; i < this.buttonArray.Length; i++)
		{
			// The loop index is copied so that each closure keeps its own tab number instead of
			// the final loop value.
			int tabIndex = i;
			this.buttonArray[tabIndex].SetClickEvent(delegate
			{
				this.SelectTab(tabIndex);
			});
		}
		base.transform.localPosition = new Vector3(0f, 427f, -20f);
	}

	public void SelectTab(int index)
	{
		for (int i = 0; i < this.buttonArray.Length; i++)
		{
			// The button of the selected tab is hidden and every other button is shown.
			this.buttonArray[i].gameObject.SetActive(i != index);
		}
		this.buttonArray[index].gameObject.SetActive(false);
		// The highlight sits at x = -295 + 200 × index: tab 0 at -295, tab 1 at -95, tab 2 at 105.
		this.imageTabSelected.transform.localPosition = new Vector3((float)(-295 + 200 * index), 205f, 1f);
		// index must be valid for both name arrays as well as for buttonArray, or these lookups
		// throw.
		this.imageTabZh.SetImageRegion(this.texRegTabNameZh[index]);
		this.imageTabEn.SetImageRegion(this.texRegTabNameEn[index]);
		// Only tabs 0 and 1 have a list; any other index hides both lists.
		if (index == 0)
		{
			this.historyListAll.Show();
		}
		else
		{
			this.historyListAll.Hide();
		}
		if (index == 1)
		{
			this.historyListFriend.Show();
		}
		else
		{
			this.historyListFriend.Hide();
		}
	}

	public void Show(int tabIndex = 0)
	{
		base.gameObject.SetActive(true);
		// iTween calls the oncomplete method by name on this object, so OnShowEnd and
		// OnHideComplete must keep these names.
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			new Vector3(0f, -60f, -20f),
			"time",
			1,
			"oncomplete",
			"OnShowEnd"
		}));
		this.SelectTab(tabIndex);
		BlackFade.FadeTo(0.5f, 0.8f);
	}

	private void OnShowEnd()
	{
		// Clip bounds are refreshed after the slide ends, because both lists have moved with the
		// panel.
		this.historyListAll.list.container.UpdateChildrensTouchClipBounds();
		this.historyListFriend.list.container.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"islocal",
			true,
			"position",
			new Vector3(0f, 427f, -20f),
			"time",
			1,
			"oncomplete",
			"OnHideComplete"
		}));
		BlackFade.FadeTo(0.2f, 0f);
	}

	private void OnHideComplete()
	{
		// The panel is deactivated only after the slide-out finishes, so the tween stays visible.
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private ChallengeHistoryListView historyListFriend;

	[SerializeField]
	private ChallengeHistoryListView historyListAll;

	[SerializeField]
	private TextureRegion[] texRegTabNameZh;

	[SerializeField]
	private TextureRegion[] texRegTabNameEn;

	[SerializeField]
	private Sprite imageTabSelected;

	[SerializeField]
	private Sprite imageTabZh;

	[SerializeField]
	private Sprite imageTabEn;

	[SerializeField]
	private TouchableObject[] buttonArray;
}
