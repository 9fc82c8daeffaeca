/*
 * Drives a two-tab ranking panel for clubs and players. Tab clicks are reported to
 * RankingController. SelectTab swaps the tab images, locks the active tab, shows the matching rank
 * control and hides its tip point view. Show slides the panel down into place and, once the slide
 * ends, refreshes the touch clip bounds of both controls. Hide stops the slide and deactivates the
 * panel, and a network circle created in Awake can be shown at a given position or hidden.
 */
using UnityEngine;

public class RankingView : MonoBehaviour
{
	[SerializeField]
	TextureRegion activeTab0Normal;
	
	[SerializeField]
	TextureRegion normalTab0Normal;
	
	[SerializeField]
	TextureRegion activeTab1Normal;
	
	[SerializeField]
	TextureRegion normalTab1Normal;
	
	[SerializeField]
	Sprite[] tabButtons;

	[SerializeField]
	CommonButton backButton;

	[SerializeField]
	ClubRankControlView clubRankControl;

	[SerializeField]
	PlayerRankControlView playerRankControl;

	[SerializeField] TipPointView clubRankTipPointView;
	[SerializeField] TipPointView playerRankTipPointView;

	[SerializeField] GameObject prefabNetworkCircle;
	NetworkCircle currentCircle;

	void Awake()
	{
		for (int i = 0; i < tabButtons.Length; i++)
		{
			// Copies the loop counter so each click handler keeps its own tab index; capturing i
			// directly would give every handler the final value of the loop.
			int index = i;
			tabButtons[i].touchableObject.SetClickEvent(delegate () 
			{
				RankingController.SelectTab(index);
				AudioController.PlayTabClick();
			});
		}

		backButton.touchableObject.SetClickEvent(delegate()
		{
			AudioController.PlayBack();
			GaragePageController.Back();
		});

		GameObject circleObj = (GameObject)Instantiate(prefabNetworkCircle);
		currentCircle = circleObj.GetComponent<NetworkCircle>();
		currentCircle.transform.parent = base.transform;
		currentCircle.transform.localPosition = new Vector3(0f, 0f, -20f); 
		// The circle starts hidden; ShowNetworkCircle keeps its depth of -20 and only moves it in
		// x and y.
		HideNetworkCircle();
	}

	public int ClubRankTipCount
	{
		set
		{
			clubRankTipPointView.TipCount = value;
		}
	}

	public int PlayerRankTipCount
	{
		set
		{
			playerRankTipPointView.TipCount = value;
		}
	}

	public void ShowNetworkCircle(Vector2 pos)
	{
		currentCircle.transform.localPosition = new Vector3(pos.x, pos.y, -20f);
		currentCircle.Show();
	}
	
	public void HideNetworkCircle()
	{
		currentCircle.Hide();
	}

	public ClubRankControlView ClubRankControl
	{
		get { return clubRankControl; }
	}

	public PlayerRankControlView PlayerRankControl
	{
		get { return playerRankControl; }
	}

	public void SelectTab(int tabIndex)
	{
		for (int i = 0; i < tabButtons.Length; i++)
		{
            if (i == 0)
            {
                // Tab 0 uses its own pair of images and every other index uses the tab 1 pair; the
                // selected tab is made untouchable so it can't be selected again.
                tabButtons[i].SetImageRegion(i == tabIndex ? activeTab0Normal : normalTab0Normal);
                tabButtons[i].touchableObject.isTouchAble = i != tabIndex && true;
            }
            else
            {
                tabButtons[i].SetImageRegion(i == tabIndex ? activeTab1Normal : normalTab1Normal);
                tabButtons[i].touchableObject.isTouchAble = i != tabIndex && true;
            }
		}

        // An index that is neither 0 nor 1 hides both controls, and showing a control also hides
        // its tip point view.
        if (tabIndex == 0)
        {
            clubRankControl.Show();
            this.clubRankTipPointView.gameObject.SetActive(false);
        }
        else
        {
            clubRankControl.Hide();
        }
        if (tabIndex == 1)
        {
            playerRankControl.Show();
            this.playerRankTipPointView.gameObject.SetActive(false);
        }
        else
        {
            playerRankControl.Hide();
        }
	}

	public void Show()
	{
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0f, 854f, -9f);
		iTween.MoveTo(gameObject, iTween.Hash(
			"islocal", true,
			"position", new Vector3(0f, 0f, -9f),
			"time", 0.5f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "OnShowEnd"));
		BlackFade.FadeTo(0.5f, 0.8f);
	}

	/// <summary>
	/// iTween calls this by name when the slide in Show completes, so the bounds are refreshed only
	/// once the panel has reached its final position.
	/// </summary>
	void OnShowEnd()
	{
        clubRankControl.UpdateChildrensTouchClipBounds();
		playerRankControl.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		BlackFade.FadeTo(0.5f, 0f);
		// Stops a slide that may still be running before the panel is deactivated.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
}
