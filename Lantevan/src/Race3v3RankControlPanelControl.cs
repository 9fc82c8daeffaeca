/*
 * Loads the 3v3 season rank and fills the rank page from it. Showing the page or finishing an
 * award collection calls Refresh, which hides the collect button and asks the server for the rank.
 * The reply arrives through Race3v3Event.onRankUpdate, and OnRankUpdate then rebuilds the rank
 * list, the player's own row, the award list per rank range, the season timer and the collect
 * button from Race3v3Data.rankInfo.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

/// <summary>
/// Drives the 3v3 season rank page: the top players with the player's own row, the awards of each
/// rank range, the time left in the season and, once it is over, collecting the player's award.
/// </summary>
public class Race3v3RankControlPanelControl : MonoBehaviour
{
	private Race3v3RankControlPanelView _view;

	public Race3v3RankControlPanelView view
	{
		get
		{
			if (_view == null)
			{
				_view = GetComponent<Race3v3RankControlPanelView>();
			}
			return _view;
		}
	}

	private void Awake()
	{
		Race3v3Event.onRankUpdate += OnRankUpdate;
		// Refreshing after a collection reloads the rank, so the collect button is then shown
		// again only if an award is still left to collect.
		Race3v3Event.onCollectAwardDone += Refresh;
		view.onShow += Refresh;
		view.SetCollectEvent(() =>
		{
			// The button is hidden before the request goes out, so a second tap cannot send
			// another collection.
			view.isCollectVisible = false;
			AudioController.Play("taskAward");
			Race3v3Util.CollectRankAward(null);
		});
	}

	private void OnDestroy()
	{
		Race3v3Event.onRankUpdate -= OnRankUpdate;
		Race3v3Event.onCollectAwardDone -= Refresh;
		if (view != null)
		{
			view.onShow -= Refresh;
		}
	}

	/// <summary>
	/// The rank comes back through Race3v3Event.onRankUpdate.
	/// </summary>
	private void Refresh()
	{
		view.isCollectVisible = false;
		Race3v3Util.GetRank(null);
	}

	private void OnRankUpdate()
	{
		Race3v3DataRankInfoWrapper rank = Race3v3Data.rankInfo;
		// Clear also resets the view's range tracking, so the first award of the new build always
		// carries its range label.
		view.Clear();
		if (rank == null)
		{
			return;
		}
		foreach (UserRankBean bean in rank.topRank)
		{
			SetRankItem(view.AddItem(), bean);
		}
		// Without this row from the server, the self row keeps whatever it showed before.
		if (rank.mineRank != null)
		{
			SetRankItem(view.selfItem, rank.mineRank);
		}
		for (int i = 0; i < rank.awardRange.Count; i++)
		{
			int min = rank.awardRange[i];
			// A range ends one below the next one's start; the last ends at the award capacity.
			int max = i < rank.awardRange.Count - 1 ? rank.awardRange[i + 1] - 1 : rank.awardCapacity;
			foreach (LeagueAward award in rank.GetAwardListByKey(min))
			{
				SetAwardItem(view.AddAwardItem(min, max), award);
			}
		}
		// A season that has already ended gives a negative span, which the view shows as zero.
		view.StartTimeCount(rank.targetEndTime - DateTime.Now, () => { });
		// The button appears only after the season is over and only if the player has at least one
		// award of their own.
		view.isCollectVisible = rank.isOver && rank.mineAward.SelfAward != null && rank.mineAward.SelfAward.Count > 0;
	}

	private void SetRankItem(Race3v3RankItemView item, UserRankBean bean)
	{
		FriendInfo friend = bean.FriendInfo;
		item.rankNumber = bean.Rank;
		item.playerID = friend.UserId;
		item.playerName = friend.Name;
		item.playerScore = bean.Point;
		bool hasClub = !string.IsNullOrEmpty(friend.GuildName);
		item.clubName = hasClub ? friend.GuildName : "----";
		// A player without a club gets the "----" label and no logo.
		item.clubIcon = hasClub ? ClubAssetManager.LoadLogo("clubLogo_" + friend.GuildLogoId) : null;
		item.playerAvatar.SetAvatarID(friend.AvatarId, friend.UserId, friend.AvatarUrl);
		item.playerAvatar.vipLevel = friend.VipLevel;
		item.flagView.country = friend.Country;
		item.SetClickEvent(() => ProfileViewController.LoadPlayerProfileDialog(friend.UserId));
	}

	private static void SetAwardItem(Race3v3RankAwardBonusItemView item, LeagueAward award)
	{
		switch (award.Type)
		{
			case AwardType.Chest:
				// For chests, BagUtil derives both the chest kind and its level from the one
				// CompositeId.
				item.InitailChest(award.Amount, BagUtil.GetChestType(award.CompositeId), BagUtil.GetChestLevel(award.CompositeId));
				break;
			case AwardType.CarComponent:
				item.InitailMaterial(award.Amount, award.CompositeId, MaterialsController.FindMaterialMeta(award.CompositeId).level);
				break;
			default:
				item.Initail(award.Type, award.Amount);
				break;
		}
	}
}
