/*
 * Runs the weekly city rank screen for the player's current tier. Showing the panel calls Refresh,
 * which resets both panels to a loading state and asks for the weekly rank. The weekly rank-update
 * event then calls OnRankUpdate, which clears old rows and rebuilds the reward tiers and the
 * ranking list. The rank list is filled by a coroutine, so it is built only while the object is
 * active. The award buttons collect or dismiss the season-end reward, and the collect callback
 * animates the tier chosen by SetAwardPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using AwardType=Lantevan.JallaBex.Protocol.Common.AwardType;

/// <summary>
/// Drives the weekly city rank screen, as PersonalRankDailyControl does the daily one: it refreshes
/// on show, rebuilds both panels when the weekly rank arrives and clears them when disabled.
/// </summary>
public class PersonalRankWeeklyControl : MonoBehaviour
{
	/// <summary>
	/// Looked up once on the same object and cached; Awake and OnDestroy both reach the panel
	/// through this property.
	/// </summary>
	public PersonalRankWeeklyPanelView weeklyPanel
	{
		get
		{
			if(_weeklyPanel == null)
			{
				_weeklyPanel = GetComponent<PersonalRankWeeklyPanelView>();
			}
			return _weeklyPanel;
		}
	}

	private PersonalRankWeeklyPanelView _weeklyPanel;
	private PersonerRankRewardView _selectItem;

	private void Awake()
	{
		// These events are static, so they hold this component until OnDestroy removes the
		// handlers again.
		CityRankEvent.onRankUpdateWeekly += OnRankUpdate;
		CityRankEvent.onCollectAwardDoneWeekly += Refresh;

		weeklyPanel.onShow += OnShow;

		weeklyPanel.awardPanel.SetGetEvent(() =>{

			// The button is disabled at once so a second tap cannot send another collect while the
			// first is pending.
			weeklyPanel.awardPanel.getBtnEnable = false;
			AudioController.Play ("taskAward");
			CityRankData.CollectWeeklyAward(UserProfile.currentTier, () =>{
				// _selectItem is the reward tier that SetAwardPanel matched to the player's rank;
				// it is null before any rank has arrived.
				if(_selectItem != null)
				{
					_selectItem.ShowGetRewardAnimation();
				}
			});

		});

		weeklyPanel.awardPanel.SetOKEvent(() =>
		{
			weeklyPanel.awardPanel.okBtnEnable = false;
			CityRankData.ExitWeeklyAward(UserProfile.currentTier, ()=>
			{
			});
		});
	}

	private void OnDestroy()
	{
		CityRankEvent.onRankUpdateWeekly -= OnRankUpdate;
		CityRankEvent.onCollectAwardDoneWeekly -= Refresh;
		// Unity's null check is true once the panel component has itself been destroyed, and then
		// there is nothing left to unsubscribe.
		if(weeklyPanel != null)
		{
			weeklyPanel.onShow -= OnShow;
		}
	}

	private void OnDisable()
	{
		// Emptying both lists here means the next showing never stacks new rows onto stale ones.
		Clear();
	}

	private void OnShow()
	{
		Refresh();
	}

	private void Refresh()
	{
		int tier = UserProfile.currentTier;

		weeklyPanel.networkCircle.Show();

		// City names are keyed from 1, so tier 0 reads "CityName1".
		weeklyPanel.rankPanel.cityName = StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant();
		weeklyPanel.rankPanel.titleName = string.Format(StringConfig.GetString("WeeklyRankName"), StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant());

		weeklyPanel.rankPanel.selfItem.playerAvatar.SetAvatarID(UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL);
		// The pinned self row stays hidden until the list is rebuilt with fresh data.
		weeklyPanel.rankPanel.canShowSelfItem = false;
		weeklyPanel.rankPanel.isJieSuan = false;
		weeklyPanel.awardPanel.isJieSuan = false;
		weeklyPanel.awardPanel.isJieSuanHasAward = true;
		weeklyPanel.awardPanel.getBtnEnable = false;
		weeklyPanel.awardPanel.okBtnEnable = false;
		weeklyPanel.rankPanel.selfItem.playerAvatar.clip = false;
		weeklyPanel.rankPanel.selfItem.flagView.clip = false;

		CityRankData.ReqCityRankWeekly(tier, cityRankData =>{
		});

		weeklyPanel.rankPanel.SetSelfItemInList(null, false);
	}

	private void OnRankUpdate()
	{
		// Clearing first keeps a repeated update from adding a second copy of every row and tier.
		Clear();
		SetRankPanel();
		SetAwardPanel();
		UpdateRankPanel();
		weeklyPanel.networkCircle.Hide();
	}

	private void SetRankPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankWeekly(tier);

		if(cityRankData == null) return;

		bool IsJieSuan = cityRankData.isOver;
		CityRankData.SetWeeklyAward(tier, IsJieSuan);
		weeklyPanel.rankPanel.isJieSuan = IsJieSuan;
		// A rank of 0 or less, or one past the top list, means the player has no row in the list,
		// so room is kept for the pinned row at the bottom.
		if(cityRankData.myRank > cityRankData.topRankCount || cityRankData.myRank <= 0 )
		{
			weeklyPanel.rankPanel.SetListWhenMyRankBiggerThan(IsJieSuan);
		}
		if(IsJieSuan)
		{
			weeklyPanel.rankPanel.cityName = StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant();
		}
		else
		{
			weeklyPanel.rankPanel.titleName = string.Format(StringConfig.GetString("WeeklyRankName"), StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant());

			TimeSpan deltaTime = cityRankData.targetEndTime - DateTime.Now;
			// Only a countdown that is still running refreshes the screen when it ends; a deadline
			// already past gets an empty callback.
			if(deltaTime <= TimeSpan.Zero)
			{
				weeklyPanel.rankPanel.StartTimeCount(deltaTime, ()=>{});
			}
			else
			{
				weeklyPanel.rankPanel.StartTimeCount(deltaTime, ()=>{Refresh();});
			}
		}
	}

	private void SetAwardPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankWeekly(tier);

		if(cityRankData == null) return;

		bool IsJieSuan = cityRankData.isOver;

		var awardPanel  = weeklyPanel.awardPanel;
		awardPanel.isJieSuan = IsJieSuan;
		// Both buttons follow the season state; before the season ends, neither can be pressed.
		awardPanel.getBtnEnable = IsJieSuan;
		awardPanel.okBtnEnable = IsJieSuan;
		if (IsJieSuan) {
			UserSortAward award = cityRankData.mineAward;
			// isJieSuanHasAward is true only when the player's award holds at least one entry.
			if(award != null && award.SelfAward.Count > 0)
			{
				awardPanel.isJieSuanHasAward = true;
				awardPanel.getBtnEnable = true;
			}
			else
			{
				awardPanel.isJieSuanHasAward = false;
				awardPanel.okBtnEnable = true;
			}
		}

		// Stays 0 when the player's rank falls in no tier, so the first tier gets the focus.
		var focusOffset = 0;
		var awardRange = cityRankData.awardRange;
		for (int i = 0; i < awardRange.Count; i++)
		{
			PersonerRankRewardView item = awardPanel.AddItem();
			int min = awardRange[i];
			// Each tier ends one before the next begins, and the last ends at awardCapacity. For
			// example, awardRange [1, 4, 11] with capacity 50 gives 1-3, 4-10 and 11-50.
			int max = i != awardRange.Count - 1 ? awardRange[i + 1] - 1 : cityRankData.awardCapacity;
			item.SetRankRange(min, max);

			if(cityRankData.myRank >= min && cityRankData.myRank <= max)
			{
				item.isSelect = true;
				_selectItem = item;
				focusOffset = i;
			}
			else
			{
				item.isSelect = false;
			}

			// A tier's rewards are looked up by its first rank.
			var rewardList = cityRankData.GetAwardListByKey(min);
			int rewardCount = rewardList.Count;
			item.rewardCount = rewardCount;
			for (int j = 0; j < rewardCount; j++)
			{
				var rewardItem = item.GetRewardItem(j);
				var reward = rewardList[j];
				switch (reward.Type)
				{
					case AwardType.Dollor:
						rewardItem.Initail(AwardType.Dollor, reward.Amount);
						// The first reward of a tier also names the tier.
						if (j == 0)
						{
							item.mainRewardName = StringConfig.GetString("CurrencyCash"); 
						}
						break; 
					case AwardType.Gold:
						rewardItem.Initail(AwardType.Gold, reward.Amount);
						if (j == 0)
						{
							item.mainRewardName = StringConfig.GetString("CurrencyGold"); 
						}
						break; 
					case AwardType.IllegalCoin:
						rewardItem.Initail(AwardType.IllegalCoin, reward.Amount);
						if (j == 0)
						{
							item.mainRewardName = StringConfig.GetString("CurrencyShadowCoin"); 
						}
						break; 
					case AwardType.Chest:
						rewardItem.InitailChest(reward.Amount, BagUtil.GetChestType(reward.CompositeId), BagUtil.GetChestLevel(reward.CompositeId));
						if (j == 0)
						{
							item.mainRewardName = BagUtil.GetChestName(reward.CompositeId); 
						}
						break; 
					case AwardType.CarComponent:
						var material = MaterialsController.FindMaterialMeta(reward.CompositeId);
						rewardItem.InitailMaterial(reward.Amount, reward.CompositeId, material.level);
						if (j == 0)
						{
							item.mainRewardName = material.name; 
						}
						break;
				}
			}
		}

		// An extra open tier follows every ranked tier; with capacity 50 it shows "51+" and has no
		// rewards.
		PersonerRankRewardView rewardView = awardPanel.AddItem();
		int minRange = cityRankData.awardCapacity + 1;
		int maxRange = -1;
		rewardView.SetRankRange(minRange, maxRange);

		// Players with no rank, or with a rank past the capacity, are shown in the open tier.
		if(cityRankData.myRank <= 0 || cityRankData.myRank >= minRange)
		{
			rewardView.isSelect = true;
			focusOffset = awardRange.Count;
			_selectItem = rewardView;
		}
		else
		{
			rewardView.isSelect = false;
		}
		rewardView.rewardCount = 0;

		// The open tier is always last, so the list is scrolled fully to the end instead of
		// focusing an index.
		if(focusOffset == awardRange.Count)
		{
			awardPanel.SetScrollProgress(1f);
		}
		else
		{
			awardPanel.FocusTo(focusOffset);
		}
	}

	private void UpdateRankPanel()
	{
		// Unity starts no coroutine on an inactive object, so the rebuild is skipped; showing the
		// panel again refreshes it.
		if(!gameObject.activeInHierarchy)
		{
			return;
		}
		// This stops a rebuild still running from an earlier update, which would otherwise keep
		// adding rows to the freshly cleared list.
		StopAllCoroutines();
		StartCoroutine(RoutineUpdateRankPanel());
	}
	private IEnumerator RoutineUpdateRankPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankWeekly(tier);
        if (cityRankData == null)
		{
            yield break;
		}

		List<UserRankBean> topRankList = cityRankData.topRank;
		UserRankBean mineRank = cityRankData.mineRank;

		// The self mark is reset here and set again only when a row carries the player's own user
		// id.
		weeklyPanel.rankPanel.SetSelfItemInList(null, false);

		PersonalRankItemView selfItem = weeklyPanel.rankPanel.selfItem;
		if(mineRank != null)
		{
			SetRankPanelItem(selfItem, mineRank);
		}
		else
		{
			Debug.LogError("mineRank is null!!!!!!");
		}
		// This lets the panel's Update pin the self row at an edge while the real row is out of
		// view.
		weeklyPanel.rankPanel.canShowSelfItem = true;

		if(topRankList != null)
		{
			IEnumerator<UserRankBean> rankInfos = topRankList.GetEnumerator();
			if(rankInfos != null)
			{
				int idx = 0;
				while(rankInfos.MoveNext())
				{
					UserRankBean info = rankInfos.Current;
					PersonalRankItemView item = weeklyPanel.rankPanel.AddItem();
					SetRankPanelItem(item, info);
					if(info.FriendInfo.UserId == UserProfile.userId)
					{
						weeklyPanel.rankPanel.SetSelfItemInList(item, true);
					}
					// Since any number modulo 1 is 0, the coroutine yields after every row, adding
					// one row per frame.
					if (++idx % 1 == 0)
					{
						idx = 0;
						yield return 0;
					}
				}
				// Clip bounds are applied again once all rows are in place.
				weeklyPanel.rankPanel.UpdateChildrensTouchClipBounds();
			}
		}
	}

	private void Clear()
	{
		weeklyPanel.rankPanel.Clear();
		weeklyPanel.awardPanel.Clear();

		weeklyPanel.rankPanel.SetSelfItemInList(null, false);
		weeklyPanel.rankPanel.canShowSelfItem = false;
	}

	private void SetRankPanelItem(PersonalRankItemView item, UserRankBean info)
	{
		FriendInfo friendInfo = info.FriendInfo;
		item.rankNumber = info.Rank;
		// A player in no club shows "----" and no logo.
		bool isClued = !string.IsNullOrEmpty(friendInfo.GuildName);
		if(isClued)
		{
			item.clubName = friendInfo.GuildName;
			item.clubIcon = ClubAssetManager.LoadLogo("clubLogo_" + friendInfo.GuildLogoId);
		}
		else
		{
			item.clubName = "----";
			item.clubIcon = null;
		}
		item.playerID = friendInfo.UserId;
		item.playerPoint = info.Point;
		item.SetClickEvent(() =>{
			ProfileViewController.LoadPlayerProfileDialog(friendInfo.UserId);
		});

		item.playerAvatar.SetAvatarID((int)friendInfo.AvatarId, friendInfo.UserId, friendInfo.AvatarUrl);
		item.playerAvatar.vipLevel = friendInfo.VipLevel;

		item.flagView.country = friendInfo.Country;

		item.playerName = friendInfo.Name;
	}
}
