/*
 * Drives a three-tab bar that switches between the stage, week and top player rank views. A tab
 * click passes its index to RankingController.SelectPlayerTab. SelectTab then highlights that tab,
 * disables touch on it, shows the matching view and hides the other two. Opening a tab also hides
 * that tab's alert tip.
 */
using UnityEngine;

public class PlayerRankControlView : MonoBehaviour
{
	[SerializeField]
	TextureRegion imgTabIdle;
	[SerializeField]
	TextureRegion imgTabSel;
	[SerializeField]
	Sprite[] imgTabs;
	[SerializeField]
	NativeTextSprite[] lblTabNames;

	[SerializeField]
	PlayerRankStageView viewStage;
	[SerializeField]
	PlayerRankWeekView viewWeek;
	[SerializeField]
	PlayerRankTopView viewTop;

	[SerializeField]
	TipPointView levelTip;
	[SerializeField]
	TipPointView weekTip;
	[SerializeField]
	TipPointView topTip;

	public PlayerRankControlView()
	{
	}

	private void Awake()
	{
		for(int i=0; i<imgTabs.Length; i++)
		{
			// Each click handler gets its own copy of the index, so every handler keeps the index
			// of its own tab.
			int tmp = i;
			imgTabs[i].touchableObject.SetClickEvent(()=>{
				RankingController.SelectPlayerTab(tmp);
				AudioController.PlayTabClick();
			});
		}
	}

	/// <summary>
	/// These setters pass the count to the tip badge shown on the stage, week and top tabs.
	/// </summary>
	public int levelAlert
	{
		set
		{
			levelTip.num = value;
		}
	}

	public int weekAlert
	{
		set
		{
			weekTip.num = value;
		}
	}

	public int topAlert
	{
		set
		{
			topTip.num = value;
		}
	}

	public void SelectTab(int index)
	{
		// lblTabNames must be at least as long as imgTabs. The selected tab turns untouchable, so
		// clicking it again does nothing.
		for(int i=0; i<imgTabs.Length; i++)
		{
			imgTabs[i].SetImageRegion(i == index ? imgTabSel : imgTabIdle);

			lblTabNames[i].textMesh.Color = i == index ? Color.white : Color.gray;

			((BaseMonoBehaviour)imgTabs[i]).touchableObject.isTouchAble = i != index ? true : false;
		}


		// Any index other than 0, 1 or 2 hides all three views.
		if(index == 0)
		{
			viewStage.Show();
			levelTip.gameObject.SetActive(false);
		}
		else
		{
			viewStage.Hide();
		}
		if(index == 1)
		{
			viewWeek.Show();
			weekTip.gameObject.SetActive(false);
		}
		else
		{
			viewWeek.Hide();
		}
		if(index == 2)
		{
			viewTop.Show();
			topTip.gameObject.SetActive(false);
		}
		else
		{
			viewTop.Hide();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		viewStage.UpdateChildrensTouchClipBounds();
		viewWeek.UpdateChildrensTouchClipBounds();
		viewTop.UpdateChildrensTouchClipBounds();
	}
}
