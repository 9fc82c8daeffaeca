/*
 * Shows a top player ranking list that rebuilds itself whenever RankingController raises its
 * top-ranking update event. Each rebuild clears the list and then adds one row per entry, one row
 * per frame, from a coroutine. AddItem fills each row from the entry's profile and today's race
 * counts. It colours those counts against the local user's own counts, and it moves the shared
 * highlight panel onto the local user's row. Updates that arrive while the view is inactive are
 * dropped, and Hide stops any rebuild that is still running.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;

public class PlayerRankTopView : MonoBehaviour {
	
	[SerializeField] private  GameObject prefabItem;
	[SerializeField] private  UIPortraitList listShow;
	
	[SerializeField] private  Sprite yellowPlayerBackPanel;
	
	
	void Awake () {
		// This subscription is paired with the removal in OnDestroy, so a destroyed view is never
		// called by the event.
		RankingController.delegateOnPlayerRankTopUpdate += OnRankUpdate;

		yellowPlayerBackPanel.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		RankingController.delegateOnPlayerRankTopUpdate -= OnRankUpdate;	
	}

	void OnRankUpdate(List<UserRankBean> profileList)
	{
		// An update that arrives while the view is inactive is ignored, so after Show the list
		// stays as it was until the next event.
		if(!gameObject.activeInHierarchy)
			return;
		
		// Stopping a rebuild that is still running keeps two coroutines from adding rows into the
		// same list at once.
		StopAllCoroutines();
		StartCoroutine(GenerateItemList(profileList));
	}

	IEnumerator GenerateItemList(List<UserRankBean> list)
	{
		// AddItem may have parented the highlight panel to an existing row, so it is pulled back
		// under this view first; otherwise RemoveAndDestroyAll would destroy it along with that
		// row.
		yellowPlayerBackPanel.transform.parent = transform;
		yellowPlayerBackPanel.gameObject.SetActive(false);
		
		listShow.container.RemoveAndDestroyAll();
		
		if(list != null)
		{
			for(int t = 0 ; t < list.Count; t ++)
			{
				AddItem(list[t]);
				// Yielding after each row spreads the work over frames, so a list of 30 entries
				// takes 30 frames to fill.
				yield return 0;
			}
		}
	}
	
	public void AddItem(UserRankBean data)
	{
		RankingPlayerItem rankingProfileItem = (Instantiate(prefabItem) as GameObject).GetComponent<RankingPlayerItem>();			
		
		rankingProfileItem.transform.parent = listShow.transform;
		rankingProfileItem.transform.localPosition = new Vector3(0,0,9);

		FriendInfo friendInfo = data.profile;
		rankingProfileItem.AvatarPanel.SetAvatarID(friendInfo.id, friendInfo.uid, friendInfo.premium_time);
		rankingProfileItem.AvatarPanel.level = data.profile.level;
		
		rankingProfileItem.Username = friendInfo.name;
		rankingProfileItem.NameLabel.text = friendInfo.nickname;
		rankingProfileItem.RankValue = data.rank;
		rankingProfileItem.AvatarPanelCount = data.count;
		rankingProfileItem.PositionChangeValue = data.changeRank;
		rankingProfileItem.hasClubInfo = !(data.profile.clubInfo == null);
		rankingProfileItem.SetClubInfo(data.profile.clubName , data.profile.clubInfo );

		rankingProfileItem.infoPanel.score = friendInfo.cur_race_grade;		
		
		// The raw counts are divided by 1000 for display, so 250 wins becomes 0.25.
		rankingProfileItem.UserWinRate = ((float)friendInfo.today_race_data.win_times) / 1000.0f;
		rankingProfileItem.UserTotalRate = ((float)friendInfo.today_race_data.total_times) / 1000.0f;
		
		// Only the local user's row gets the highlight panel, and because there is one shared
		// panel, a later matching row would take it over.
		if(friendInfo.uid == UserProfile.UID)
		{
			yellowPlayerBackPanel.gameObject.SetActive(true);
			yellowPlayerBackPanel.transform.parent = rankingProfileItem.transform;
			yellowPlayerBackPanel.transform.localPosition = new Vector3(0f,0f,0f);
			
			rankingProfileItem.UserWinRateColor = new Color(0.99607843137254901960784313725490f, 0.91372549019607843137254901960784f, 0.20784313725490196078431372549020f);
			rankingProfileItem.UserTotalRateColor = new Color(0.99607843137254901960784313725490f, 0.91372549019607843137254901960784f, 0.20784313725490196078431372549020f);
		}	
		else
		{
			// Another player's counts show green when they are below the local user's and red
			// otherwise, so 3 against 5 is green and 5 against 5 is red.
			if(friendInfo.today_race_data.win_times < UserProfile.todayRaceData.win_times)
				rankingProfileItem.UserWinRateColor = Color.green;
			else
				rankingProfileItem.UserWinRateColor = Color.red;
				
			if(friendInfo.today_race_data.total_times < UserProfile.todayRaceData.total_times)
				rankingProfileItem.UserTotalRateColor = Color.green;
			else
				rankingProfileItem.UserTotalRateColor = Color.red;
		}
		
		listShow.container.AddItem(rankingProfileItem);	
		
	}
	
	public void RemoveAll()
	{
		listShow.container.RemoveAndDestroyAll();
	}	

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		listShow.container.UpdateChildrensTouchClipBounds();
	}
}
