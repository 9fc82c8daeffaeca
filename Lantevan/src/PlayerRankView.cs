/*
 * Shows a ranking list in two sections: a main list, then an optional second list placed after a
 * divider row. GenerateItemList clears the list and adds one row per frame. It keeps a network
 * circle visible until every row has been added. AddItem fills each row the same way as in the top
 * view: profile data, today's counts scaled by 1000, and colours relative to the local user. The
 * local user's row also receives the shared highlight panel.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;

public class PlayerRankView : MonoBehaviour {
	
	public GameObject PrefabItem;
	public GameObject PrefabDivideItem;
	public GameObject PrefabNetworkCircle;
	[SerializeField] private  UIPortraitList listShow;
	
	[SerializeField] private  Sprite yellowPlayerBackPanel;
	NetworkCircle networkCircle;
	
	void Awake () {		
		
		// The circle is created once per view and kept as a child of it, so Show and Hide only
		// toggle it and never recreate it.
		networkCircle = (Instantiate(PrefabNetworkCircle) as GameObject).GetComponent<NetworkCircle>();
		networkCircle.transform.parent = transform;
        networkCircle.transform.localPosition = new Vector3(0, 0, -10);
        HideNetworkCircle();
		
		yellowPlayerBackPanel.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
	}

	public void ShowNetworkCircle()
	{
		networkCircle.Show();
	}
	
	public void HideNetworkCircle()
	{
		networkCircle.Hide();
	}

	void OnRankUpdate(List<UserRankBean> profileList, List<UserRankBean> divideProfileList)
	{
		StartCoroutine(GenerateItemList(profileList, divideProfileList));
	}
	
	IEnumerator GenerateItemList(List<UserRankBean> list, List<UserRankBean> divideList)
	{
		// The circle stays visible while rows are still being added, and it is hidden only after
		// the last one.
		ShowNetworkCircle();
		
		// The highlight panel is reparented before rows are destroyed, so it is not destroyed
		// together with the row it was attached to.
		yellowPlayerBackPanel.transform.parent = transform;
		yellowPlayerBackPanel.gameObject.SetActive(false);
		
		listShow.container.RemoveAndDestroyAll();
		
		
		
		if(list != null)
		{
			for(int t = 0 ; t < list.Count; t ++)
			{
				AddItem(list[t]);
				yield return 0;
			}
		}
		
		// The divider is added whenever divideList is non-null, even if that list is empty, in
		// which case it ends the list with no rows after it.
		if(divideList != null)
		{
			AddNullItem();
			
			for(int i = 0; i < divideList.Count; i ++)
			{
				AddItem(divideList[i]);
				yield return 0;
			}
		}
		
		HideNetworkCircle();
		yield break;
	}
	
	public void AddItem(UserRankBean data)
	{
		RankingPlayerItem rankingProfileItem = (Instantiate(PrefabItem) as GameObject).GetComponent<RankingPlayerItem>();			
		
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
		rankingProfileItem.hasClubInfo =  !(data.profile.clubInfo == null);
		rankingProfileItem.SetClubInfo(data.profile.clubName , data.profile.clubInfo);
		rankingProfileItem.infoPanel.score = friendInfo.cur_race_grade;		
	
		// For example, 40 total races become 0.04 on the row.
		rankingProfileItem.UserWinRate = ((float)friendInfo.today_race_data.win_times) / 1000.0f;
		rankingProfileItem.UserTotalRate = ((float)friendInfo.today_race_data.total_times) / 1000.0f;
		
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
			// A strict less-than means a tie with the local user's count shows red.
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
	
	void AddNullItem()
	{
		PlayerRankDivideItem rankingProfileDivideItem = (Instantiate(PrefabDivideItem) as GameObject).GetComponent<PlayerRankDivideItem>();
		rankingProfileDivideItem.transform.parent = listShow.transform;
		rankingProfileDivideItem.transform.localPosition = new Vector3(0,0,9);
		// The shader name is sent to every component in the divider's hierarchy, and
		// DontRequireReceiver keeps the call from logging an error when no component handles
		// ChangeShaderTo.
		rankingProfileDivideItem.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		
		listShow.container.AddItem(rankingProfileDivideItem);	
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
		// Unlike the top view, Hide only deactivates the object and does not stop coroutines
		// itself.
		gameObject.SetActive(false);
	}
	
	public void UpdateChildrensTouchClipBounds()
	{
		listShow.container.UpdateChildrensTouchClipBounds();
	}

}
