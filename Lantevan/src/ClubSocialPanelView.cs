/*
 * Runs the club page for a player in a club: an info tab, a member tab and an applications tab,
 * plus a chat panel and an editor panel. Awake reads ClubController.CurrentClub and fills the info
 * panel, so the club must be loaded before this object wakes. It also subscribes to the gift,
 * member and claim events that OnDestroy removes. Start selects tab 0 and fills the member and
 * application lists, and later events keep them current. The whole page and the side panels slide
 * in and out with iTween.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;

using UnityEngine;

public class ClubSocialPanelView : MonoBehaviour
{
	public ClubBaseInfoPanelView clubBaseInfoPanel;
	public ClubChatPanelView clubChatPanel;
	public ClubApplicationPanelView clubApplicationPanel;
	public ClubMemberPanelView clubMemberPanel;
	public ClubEditorPanelView clubEditorPanel;

	[SerializeField]
	private Sprite selectedTabBg;
	[SerializeField]
	private Sprite[] tabs;
	[SerializeField]
	private TextureRegion[] icons;
	[SerializeField]
	private TextureRegion[] tabBgs;

	[SerializeField]
	private GameObject mMainControlPanel;

	// Use this for initialization
	private void Awake()
	{
		// Like the three member events, this static event is removed in OnDestroy.
		ClubController.onGiftCountUpdate += OnGiftCountUpdate;
		// tabs event set
		for (int i = 0; i < 3; i++)
		{
			// C# shares one for-loop variable across iterations, so without this copy every click
			// would see 3 and index past the three tabs.
			int k = i;
			tabs[i].touchableObject.SetClickEvent(delegate
			                                      {
				SelectTab(k);
				AudioController.PlayTabClick();
			});
		}

		selectedTabBg.touchableObject.SetDownEvent(() => true);

		transform.localPosition = new Vector3(0f, -35f, -10f);

		// club info panel set
		clubBaseInfoPanel.SetClubLeaderEditEvent(delegate
		{
			GaragePageController.ToPage(GaragePageController.PageType.ClubEditor);
		});

		GuildInfo info = ClubController.CurrentClub.rawGuildInfo;
		// Only the owner gets leader editing and the third (applications) tab; see the Interactive
		// setter.
		Interactive = ClubController.isMeClubOwner;

		clubBaseInfoPanel.clubName = info.GuildName;
		clubBaseInfoPanel.setClubMember(info.Size, ClubController.MaxClubMember);
		clubBaseInfoPanel.clubLeaderName = ClubController.CurrentRequest.GuildOwnerName;
		clubBaseInfoPanel.LeaderId = info.GuildOwnerID;
		clubBaseInfoPanel.clubID = info.GuildID.ToString();
		clubBaseInfoPanel.clubBulletinContent = info.Proclaim;
		clubBaseInfoPanel.LeftNumber = ClubController.giftCnt;
		clubBaseInfoPanel.GiftBarInteractive = true;
		clubBaseInfoPanel.SetClubGiftBarEvent(delegate { ClubGiftController.LoadGiftBox(); });

		// The gift count starts at 0 with the timer hidden until OnGiftCountUpdate arrives.
		clubBaseInfoPanel.clubGiftCount = 0;
		clubBaseInfoPanel.GiftTimerVisable = false;

		// application panel set
		clubApplicationPanel.OpenApplication = ClubController.IsValidation;

		ClubController.delegateOnMemberAdd += OnMemberAdd;
		ClubController.delegateOnClaimUpdate += OnClaimUpdate;
		ClubController.delegateOnMemberRemove += OnMemberRemove;
	}

	private void OnDestroy()
	{
		ClubController.delegateOnMemberAdd -= OnMemberAdd;
		ClubController.delegateOnClaimUpdate -= OnClaimUpdate;
		ClubController.delegateOnMemberRemove -= OnMemberRemove;
		ClubController.onGiftCountUpdate -= OnGiftCountUpdate;
	}

	private void Start()
	{
		SelectTab(0);
		clubBaseInfoPanel.UIBackgroundFit();


		clubMemberPanel.UIBackgroundFitForList();
		var members = ClubController.CurrentClub;
		// Both loops read ClubController.CurrentClub again, by index, for members and for pending
		// requests.
		for (int i = 0; i < members.memberCount; i++)
		{
			clubMemberPanel.AddClubMemberItem(members.GetMember(i));
		}

		//applicationList
		clubApplicationPanel.UIBackgroundFitForList();
		var lst = ClubController.CurrentClub;
		for (int i = 0; i < lst.pendingCount; i++)
		{
			clubApplicationPanel.AddClubRequest(lst.GetPending(i));
		}
	}

	private void OnGiftCountUpdate(int count, System.DateTime dt)
	{
		// For example, -1 is shown as 0 with the timer hidden, yet the countdown to dt is still
		// started.
		if (count < 0)
		{
			count = 0;
		}

		clubBaseInfoPanel.clubGiftCount = count;
		clubBaseInfoPanel.GiftTimerVisable = (count > 0);
		clubBaseInfoPanel.StartTimeCount(dt - System.DateTime.Now, () => { });
	}

	private void OnMemberAdd(FriendInfo info)
	{
		clubMemberPanel.AddClubMemberItem(info);
	}
	

	private void OnMemberRemove(FriendInfo info)
	{
		clubMemberPanel.RemoveMemberItem(info);
	}

	private void OnClaimUpdate(string str)
	{
		clubBaseInfoPanel.LeftTime = str;
		clubBaseInfoPanel.LeftNumber = ClubController.giftCnt;
	}

	/// <summary>
	/// Selects the tab.
	/// </summary>
	/// <param name="tabIndex">Tab index.</param>
	private void SelectTab(int tabIndex)
	{
		// tabIndex indexes tabBgs, icons and tabs, so each array needs an entry for 0 to 2.
		selectedTabBg.SetImageRegion(tabBgs[tabIndex]);
		selectedTabBg.transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(icons[tabIndex]);
		selectedTabBg.transform.localPosition = new Vector3(-3f, tabs[tabIndex].transform.localPosition.y + 1f, -1f);

		// Exactly one of the three panels is shown, and the other two are hidden.
		if (tabIndex == 0)
		{
			clubBaseInfoPanel.Show();
		}
		else
		{
			clubBaseInfoPanel.Hide();
		}

		if (tabIndex == 1)
		{
			clubMemberPanel.Show();
		}
		else
		{
			clubMemberPanel.Hide();
		}

		if (tabIndex == 2)
		{
			clubApplicationPanel.Show();
		}
		else
		{
			clubApplicationPanel.Hide();
		}
	}

	public bool Interactive
	{
		set
		{
			clubBaseInfoPanel.LeaderInteractive = value;
			// Hiding tab 2 leaves non-owners only the info and member tabs.
			tabs[2].gameObject.SetActive(value);
		}
	}

	public void ShowSocialPanels()
	{
		mMainControlPanel.SetActive(true);
		// The side panel slides to local x -249 over 0.5 s while the chat panel slides in.
		iTween.MoveTo(mMainControlPanel, iTween.Hash("islocal", true, "position", new Vector3(-249, 0, 0), "time", 0.5f, "EaseType", iTween.EaseType.easeOutExpo));
		clubChatPanel.Show();

		clubBaseInfoPanel.LeftNumber = ClubController.giftCnt;
	}

	public void HideSocialPanels()
	{
		// The tween moves mMainControlPanel, so oncompletetarget sends OnHideComplete to this
		// GameObject; the panel is deactivated only after its 0.25 s slide to x -600.
		iTween.MoveTo(mMainControlPanel, iTween.Hash("islocal", true, "position", new Vector3(-600, 0, 0), "time", 0.25f, "EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "OnHideComplete", "oncompletetarget", gameObject));
		clubChatPanel.Hide();
	}

	public void ShowEditorPanel()
	{
		clubEditorPanel.Show();
	}

	public void HideEditorPanel()
	{
		clubEditorPanel.Hide();
	}

	void OnHideComplete()
	{
		mMainControlPanel.gameObject.SetActive(false);
	}

	#region Public methods
	/// <summary>
	/// Show openedPage, hide closedPage
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		
		transform.localPosition = new Vector3(0f, 854f, -10f);
		// The page drops from y 854 to y -35 over 0.5 s at linear speed, and OnShowEnd runs on
		// arrival.
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -35, -10f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));

		// Hide calls FadeTo again with 0 as its second argument.
		BlackFade.FadeTo(0.5f, 0.8f);
		clubChatPanel.ToProgressEnd();
	}
	
	private void OnShowEnd()
	{
		// Clip bounds for the three lists are recomputed once the page has stopped moving.
		clubChatPanel.UpdateChildrensTouchClipBounds();
		clubApplicationPanel.UpdateChildrensTouchClipBounds();
		clubMemberPanel.UpdateChildrensTouchClipBounds();
	}
	
	public void Hide()
	{
		BlackFade.FadeTo(0.5f, 0);
		// Stopping the tween keeps OnShowEnd from firing after the page is hidden.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
	#endregion
}
