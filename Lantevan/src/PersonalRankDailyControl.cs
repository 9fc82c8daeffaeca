/*
 * Drives a daily rank screen for the player's current tier. Awake subscribes to the rank-updated
 * and award-collected events and the panel's show callback, and wires the award panel's get and OK
 * buttons. Showing the panel runs Refresh, which resets the panel to a loading state, shows a
 * spinner and requests daily rank data. When onRankUpdateDaily fires, OnRankUpdate clears both
 * panels and rebuilds the header, the award tiers and the top-rank list from
 * CityRankData.GetRankDaily, filling the list one row per frame in a coroutine. Disabling the
 * object clears both panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using AwardType=Lantevan.JallaBex.Protocol.Common.AwardType;

public class PersonalRankDailyControl : MonoBehaviour
{
	/// <summary>
	/// Looks up the view on the same GameObject on first access and caches it.
	/// </summary>
	public PersonalRankDailyPanelView dailyPanel
	{
		get
		{
			if(_dailyPanel == null)
			{
				_dailyPanel = GetComponent<PersonalRankDailyPanelView>();
			}
			return _dailyPanel;
		}
	}

	private PersonalRankDailyPanelView _dailyPanel;
	/// <summary>
	/// The award tier that contains the player's rank, chosen in SetAwardPanel; the collect
	/// callback plays the reward animation on it. Clear does not reset it.
	/// </summary>
	private PersonerRankRewardView _selectItem;

	private void Awake()
	{
		CityRankEvent.onRankUpdateDaily += OnRankUpdate;
		CityRankEvent.onCollectAwardDoneDaily += Refresh;

		dailyPanel.onShow += OnShow;

		// The get button is disabled before the request, so it cannot be pressed again while the
		// collect is pending. Once onCollectAwardDoneDaily fires, Refresh puts the panel back into
		// its loading state.
		dailyPanel.awardPanel.SetGetEvent(() =>{
			
			dailyPanel.awardPanel.getBtnEnable = false;
			AudioController.Play ("taskAward");
			// Collect 
			CityRankData.CollectDailyAward(UserProfile.currentTier, () =>{
				if(_selectItem != null)
				{
					_selectItem.ShowGetRewardAnimation();
				}
			});

		});

		// SetAwardPanel turns on the OK button, like the get button, only when the ranking is
		// over.
		dailyPanel.awardPanel.SetOKEvent(() =>
		{
			dailyPanel.awardPanel.okBtnEnable = false;
			CityRankData.ExitDailyAward(UserProfile.currentTier, ()=>
			{
			});
		});
	}

	/// <summary>
	/// The events are reached through the CityRankEvent type name, so each handler must be removed
	/// here or it keeps being called after this object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		CityRankEvent.onRankUpdateDaily -= OnRankUpdate;
		CityRankEvent.onCollectAwardDoneDaily -= Refresh;
		// The getter returns null if no PersonalRankDailyPanelView is on this object.
		if(dailyPanel != null)
		{
			dailyPanel.onShow -= OnShow;
		}
	}

	private void OnDisable()
	{
		Clear();
	}

	private void OnShow()
	{
		Refresh();
	}

	/// <summary>
	/// Puts the panel into a not-settled, loading state with both buttons off and the self row
	/// hidden. The rebuild happens in OnRankUpdate, which also hides the spinner.
	/// </summary>
	private void Refresh()
	{
		int tier = UserProfile.currentTier;


		dailyPanel.networkCircle.Show();

		// The tier is zero-based and the string keys are one-based: tier 0 reads "CityName1".
		dailyPanel.rankPanel.cityName = StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant();
		dailyPanel.rankPanel.titleName = string.Format(StringConfig.GetString("DailyRankName"), StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant());
		
		dailyPanel.rankPanel.selfItem.playerAvatar.SetAvatarID(UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL);
		dailyPanel.rankPanel.canShowSelfItem = false;
		dailyPanel.rankPanel.isJieSuan = false;
		dailyPanel.awardPanel.isJieSuan = false;
		dailyPanel.awardPanel.isJieSuanHasAward = true;
		dailyPanel.awardPanel.getBtnEnable = false;
		dailyPanel.awardPanel.okBtnEnable = false;
		dailyPanel.rankPanel.selfItem.playerAvatar.clip = false;
		dailyPanel.rankPanel.selfItem.flagView.clip = false;

		CityRankData.ReqCityRankDaily(tier, cityRankData =>{
		});

		dailyPanel.rankPanel.SetSelfItemInList(null, false);
	}

	/// <summary>
	/// Clear runs first so the rows added by AddItem start from empty lists. The rank list is
	/// started last because it fills over several frames.
	/// </summary>
	private void OnRankUpdate()
	{
		Clear();
		SetRankPanel();
		SetAwardPanel();
		UpdateRankPanel();
		dailyPanel.networkCircle.Hide();
	}

	private void SetRankPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankDaily(tier);

		if(cityRankData == null) return;

		bool IsJieSuan = cityRankData.isOver;
		CityRankData.SetDailyAward(tier, IsJieSuan);
		dailyPanel.rankPanel.isJieSuan = IsJieSuan;
		// The list switches layout when the player is outside the top list, either with a rank
		// past topRankCount or with a rank of 0 or less.
		if(cityRankData.myRank > cityRankData.topRankCount || cityRankData.myRank <= 0 )
		{
			dailyPanel.rankPanel.SetListWhenMyRankBiggerThan(IsJieSuan);
		}
		if(IsJieSuan)
		{
			dailyPanel.rankPanel.cityName = StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant();
		}
		else
		{
			dailyPanel.rankPanel.titleName = string.Format(StringConfig.GetString("DailyRankName"), StringConfig.GetString("CityName" + (tier + 1)).ToUpperInvariant());

			// Only an end time still in the future gets Refresh as its countdown callback. An end
			// time already reached gets an empty callback, so data is requested again only when a
			// live countdown ends.
			TimeSpan deltaTime = cityRankData.targetEndTime - DateTime.Now;
			if(deltaTime <= TimeSpan.Zero)
			{
				dailyPanel.rankPanel.StartTimeCount(deltaTime, ()=>{});
			}
			else
			{
				dailyPanel.rankPanel.StartTimeCount(deltaTime, ()=>{Refresh();});
			}
		}
	}
	
	private void SetAwardPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankDaily(tier);
		
		if(cityRankData == null) return;

		bool IsJieSuan = cityRankData.isOver;


		var awardPanel  = dailyPanel.awardPanel;
		awardPanel.isJieSuan = IsJieSuan;
		// Both buttons follow isOver. The branch below only decides isJieSuanHasAward from whether
		// mineAward has entries.
		awardPanel.getBtnEnable = IsJieSuan;
		awardPanel.okBtnEnable = IsJieSuan;
		if (IsJieSuan) {
			UserSortAward award = cityRankData.mineAward;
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

		var focusOffset = 0;
		var awardRange = cityRankData.awardRange;
		// Each entry of awardRange is a tier's start rank. A tier ends one before the next start,
		// and the last tier ends at awardCapacity. For example, {1,4,11} with a capacity of 50
		// gives 1–3, 4–10 and 11–50.
		for (int i = 0; i < awardRange.Count; i++)
		{
			PersonerRankRewardView item = awardPanel.AddItem();
			int min = awardRange[i];
			int max = i != awardRange.Count - 1 ? awardRange[i + 1] - 1 : cityRankData.awardCapacity;
			item.SetRankRange(min, max);

			// If ranges overlap, the last tier that matches becomes _selectItem.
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

			// Rewards are looked up by the tier's start rank. The first reward sets the tier's
			// main reward name.
			var rewardList = cityRankData.GetAwardListByKey(min);
			int rewardCount = rewardList.Count;
			item.rewardCount = rewardCount;
			for (int j = 0; j < rewardCount; j++)
			{
				var rewardItem = item.GetRewardItem(j);
				var reward = rewardList[j];
				// A reward type not listed here leaves its reward item uninitialised.
				switch (reward.Type)
				{
					case AwardType.Dollor:
						rewardItem.Initail(AwardType.Dollor, reward.Amount);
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

		// A trailing tier with no rewards covers every rank past awardCapacity, for example 51 and
		// up with a capacity of 50, and -1 is passed as its upper bound. It is selected when the
		// player is unranked (rank 0 or less) or at or past minRange, and it overrides any earlier
		// selection.
		PersonerRankRewardView rewardView = awardPanel.AddItem();
		int minRange = cityRankData.awardCapacity + 1;
		int maxRange = -1;
		rewardView.SetRankRange(minRange, maxRange);
		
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

		// When the trailing tier holds focus, the list scrolls to its end. Otherwise the panel
		// focuses the selected tier's index.
		if(focusOffset == awardRange.Count)
		{
			awardPanel.SetScrollProgress(1f);
		}
		else
		{
			awardPanel.FocusTo(focusOffset);
		}
	}

	/// <summary>
	/// A coroutine cannot start on an inactive object. StopAllCoroutines ends any earlier fill, so
	/// two fills never add rows to the same list.
	/// </summary>
	private void UpdateRankPanel()
	{
		if(!gameObject.activeInHierarchy)
		{
			return;
		}
		StopAllCoroutines();
		StartCoroutine(RoutineUpdateRankPanel());
	}
	private IEnumerator RoutineUpdateRankPanel()
	{
		int tier = UserProfile.currentTier;
		CityRankWrapper cityRankData = CityRankData.GetRankDaily(tier);
        if (cityRankData == null)
		{
            yield break;
		}

		List<UserRankBean> topRankList = cityRankData.topRank;
		UserRankBean mineRank = cityRankData.mineRank;

		// The self row stays detached from the list until the player's own entry appears among the
		// top rows.
		dailyPanel.rankPanel.SetSelfItemInList(null, false);

		PersonalRankItemView selfItem = dailyPanel.rankPanel.selfItem;
		if(mineRank != null)
		{
			SetRankPanelItem(selfItem, mineRank);
		}
		else
		{
			Debug.LogError("mineRank is null!!!!!!");
		}
		// The self row is shown even when mineRank was null and only an error was logged.
		dailyPanel.rankPanel.canShowSelfItem = true;

		if(topRankList != null)
		{
			IEnumerator<UserRankBean> rankInfos = topRankList.GetEnumerator();
			if(rankInfos != null)
			{
				int idx = 0;
				while(rankInfos.MoveNext())
				{
					UserRankBean info = rankInfos.Current;
					PersonalRankItemView item = dailyPanel.rankPanel.AddItem();
					SetRankPanelItem(item, info);
					// The row whose user id equals the player's own becomes the self item in the
					// list.
					if(info.FriendInfo.UserId == UserProfile.userId)
					{
						dailyPanel.rankPanel.SetSelfItemInList(item, true);
					}
					// add one item then wait for next frame
					if (++idx % 1 == 0)
					{
						idx = 0;
						yield return 0;
					}
				}
				// Touch clip bounds are updated once, after the last row is added.
				dailyPanel.rankPanel.UpdateChildrensTouchClipBounds();
			}
		}
	}

	private void Clear()
	{
		dailyPanel.rankPanel.Clear();
		dailyPanel.awardPanel.Clear();

		dailyPanel.rankPanel.SetSelfItemInList(null, false);
		dailyPanel.rankPanel.canShowSelfItem = false;
	}

	private void SetRankPanelItem(PersonalRankItemView item, UserRankBean info)
	{
		FriendInfo friendInfo = info.FriendInfo;
		item.rankNumber = info.Rank;
		// A row without a guild name shows "----" and no icon. Otherwise the logo asset key is
		// "clubLogo_" plus the logo id.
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
		// The closure captures this row's friendInfo, so tapping it opens that user's profile.
		item.SetClickEvent(() =>{
			ProfileViewController.LoadPlayerProfileDialog(friendInfo.UserId);
		});
		
		item.playerAvatar.SetAvatarID((int)friendInfo.AvatarId, friendInfo.UserId, friendInfo.AvatarUrl);
		item.playerAvatar.vipLevel = friendInfo.VipLevel;
		
		item.flagView.country = friendInfo.Country;
		
		item.playerName = friendInfo.Name;
	}
}
