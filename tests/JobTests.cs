using System;
using System.Collections.Generic;
using System.Linq;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The player's jobs in a booted game, each through the controller the game's screens call, against the server
// stand-in with a filled answer.
public class JobTests : BootedGame
{
	[Fact]
	public void ABagResponseFillsTheBagAndItsCounts()
	{
		Answer<ReqBagCheck>(req => new RspBagCheck
		{
			Items = new List<BagItem>
			{
				new BagItem { ItemType = BagItemType.Chest, CompositeId = 101, Count = 2 },
				new BagItem { ItemType = BagItemType.Chest, CompositeId = 201, Count = 1 },
				new BagItem { ItemType = BagItemType.Chest, CompositeId = 101, Count = 1 },
				new BagItem { ItemType = BagItemType.PartPack, CompositeId = 302, Count = 4 }
			}
		});

		BagController.RequestBag();

		Assert.True(RunFramesUntil(() => BagController.totalCount == 8));
		List<BagController.BagChestItem> chests = BagController.FilterChests(-1);
		Assert.Equal(new long[] { 201, 101 }, chests.Select(c => c.id));
		Assert.Equal(new[] { 1, 3 }, chests.Select(c => c.count));
		Assert.Equal(4, BagController.FilterPartPacks(3).Single().count);
		Assert.False(BagController.CheckCapacity(false, null));
	}

	[Fact]
	public void AnUpgradeResponseStartsTheDeliveryAndItsEndUpgradesTheCar()
	{
		CarProfile car = GarageProfile.FindCarByUUID("car-1", true);
		int dollars = UserProfile.dollor;
		RequestUpgradeCar sent = null;
		Answer<TBase>(req =>
		{
			if (req is RequestUpgradeCar)
			{
				sent = (RequestUpgradeCar)req;
				return new ResponseUpgradeCar { CurrentGold = UserProfile.gold, CurrnetDollar = dollars - 1000, DeliverInfo = new AssemblyDeliverInfo { Assembly = CarAssembly.Engine, LeftDuration = 500, InstantDeliverCost = 5 } };
			}
			return req is RequestPickupAssembly ? new ResponsePickupAssembly { CurrentGold = UserProfile.gold } : null;
		});
		// What the garage's page controller does on a garage load (the stand-in's levels hold no scene objects).
		GarageController.leagueCar = car;
		GarageController.SelectAssembly(CarAssembly.Engine);

		Assert.True(GarageController.ConfirmUpgrade());

		Assert.True(RunFramesUntil(() => UpgradeController.FindDeliver("car-1", CarAssembly.Engine) != null));
		Assert.Equal(1000, sent.Cost);
		Assert.Equal(dollars - 1000, UserProfile.dollor);
		Assert.Equal(0, car.GetLevel(CarAssembly.Engine));
		Assert.True(RunFramesUntil(() => car.GetLevel(CarAssembly.Engine) == 1));
		Assert.Null(UpgradeController.FindDeliver("car-1", CarAssembly.Engine));
		Assert.True(sent.ValueAdd > 0);
		Assert.Equal(sent.ValueAdd, car.GetBasicValueAdd(CarAssembly.Engine), 3);
	}

	[Fact]
	public void AClubJoinResponseFillsTheClub()
	{
		Answer<RequestJoinGuild>(req => new ResponseJoinGuild
		{
			Joined = true,
			GuildInfo = new ResponseGuildInfo
			{
				GuildInfo = new GuildInfo { GuildID = req.GuildID, GuildName = "Night Runners", GuildOwnerID = 7, Capacity = 20 },
				GuildMembers = new List<FriendInfo> { new FriendInfo { UserId = UserProfile.userId }, new FriendInfo { UserId = 7 } },
				PendingRequests = new List<FriendInfo>()
			}
		});
		ResponseGuildInfo joined = null;
		Action<ResponseGuildInfo> onJoined = info => joined = info;
		ClubController.delegateOnJoinClubSuccessed += onJoined;
		try
		{
			ClubController.JoinClub(77);
			Assert.True(RunFramesUntil(() => joined != null));
		}
		finally { ClubController.delegateOnJoinClubSuccessed -= onJoined; }

		Assert.True(ClubController.IsHasClub);
		Assert.Equal(77, ClubController.CurrentClub.ID);
		Assert.Equal("Night Runners", ClubController.CurrentClub.clubName);
		Assert.Equal(2, ClubController.CurrentClub.memberCount);
		Assert.Equal(7, ClubController.CurrentClub.leader.UserId);
		Assert.False(ClubController.isMeClubOwner);
	}

	[Fact]
	public void AClubThatNeedsApprovalOnlyTakesTheApplication()
	{
		Answer<RequestJoinGuild>(req => new ResponseJoinGuild
		{
			Joined = false,
			GuildInfo = new ResponseGuildInfo
			{
				GuildInfo = new GuildInfo { GuildID = req.GuildID, GuildName = "Closed Club", GuildOwnerID = 8, NeedPermit = true },
				GuildMembers = new List<FriendInfo> { new FriendInfo { UserId = 8 } },
				PendingRequests = new List<FriendInfo>()
			}
		});

		ClubController.JoinClub(78);

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		Assert.False(ClubController.IsHasClub);
	}

	private static TaskDetail Task(int category, int id, bool completed)
	{
		return new TaskDetail
		{
			TaskCategoryId = category, TaskId = id, Completed = completed,
			TaskInfo = new TaskInfo { TypeId = 1, Title = "Task " + id },
			TargetList = new List<TaskVar> { new TaskVar { Actual = completed ? 3 : 0, Target = 3 } }
		};
	}

	[Fact]
	public void TheDailyTaskListAndACompletedTasksAward()
	{
		Answer<ReqQueryTask>(req => new RspQueryTask
		{
			CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, TaskDetail>>
			{
				{ 2, new Dictionary<int, TaskDetail> { { 21, Task(2, 21, true) } } },
				{ 3, new Dictionary<int, TaskDetail> { { 31, Task(3, 31, false) } } }
			}
		});
		bool listed = false;
		TaskData.ReqDailyTask(() => listed = true);
		Assert.True(RunFramesUntil(() => listed));
		Assert.Equal(2, TaskData.taskCount);
		Assert.True(TaskData.hasCompleted);

		TaskDetail done = TaskData.GetItem(0).raw.TaskId == 21 ? TaskData.GetItem(0).raw : TaskData.GetItem(1).raw;
		int gold = UserProfile.gold, dollars = UserProfile.dollor, exp = UserProfile.exp;
		Answer<ReqCollectTaskAward>(req => new RspCollectTaskAward { Gold = 5, Dollar = 300, Exp = 10, NextTaskDetail = Task(req.TaskCategoryId, 22, false) });
		bool collected = false;
		TaskController.CompleteTask(done, () => collected = true);

		Assert.True(RunFramesUntil(() => collected));
		Assert.Equal(gold + 5, UserProfile.gold);
		Assert.Equal(dollars + 300, UserProfile.dollor);
		Assert.Equal(exp + 10, UserProfile.exp);
		Assert.True(done.AwardEnd);
		Assert.Contains(Enumerable.Range(0, TaskData.taskCount), i => TaskData.GetItem(i).raw.TaskId == 22);
		Assert.False(TaskData.hasCompleted);
	}

	[Fact]
	public void ACareerInfoResponseThatUnlocksPastTheLastNpcPassesTheTier()
	{
		UserProfile.currentTier = 0;
		CareerTierWrapper tier = CareerData.GetCareerInTier(0);
		Assert.False(tier.isPassed);
		Answer<ReqCareerInfo>(req => new RspCareerInfo
		{
			NpcList = Enumerable.Range(0, 5).Select(i => new CareerLevel { Race = new CareerRaceDetail { RaceLevel = 3 } }).ToList(),
			UnLockIndex = 5, CareerOil = 2
		});
		bool done = false;

		CareerData.ReqInfos(() => done = true);

		Assert.True(RunFramesUntil(() => done));
		tier = CareerData.GetCareerInTier(0);
		Assert.True(tier.isPassed);
		Assert.Equal(5, tier.unlockNpcIndex);
		Assert.Equal(4, tier.selectIndex);
		Assert.Equal(1f, tier.progress);
		Assert.Equal(2, CareerData.careerOilCost);
	}
}
