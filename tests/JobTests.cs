/*
 * Checks the bag, an engine upgrade's delivery, club joining, daily tasks and career progress.
 * Each test installs answers and starts from the UI tap or the controller method that tap calls.
 * It waits with RunFramesUntil, then checks controller state and the screen texts that Texts
 * gathers. The career test instead stores a serialized RspCareerInfo under server.Player, and the
 * career page's request gets that entry. The club join test adds a handler to ClubController's
 * static delegate and removes it in a finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The player's jobs in a booted game, each from the button the player taps where its screen opens on blank art, else
// through the controller that button calls, against the server stand-in with a filled answer.
public class JobTests : BootedGame
{
	[Fact]
	public void ABagResponseFillsTheBagAndItsCounts()
	{
		// Four entries, two of them for chest 101 (2 and 1). The total is 2 + 1 + 1 + 4 = 8.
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

		// What the boot asks for the bag; the top bar's bag item opens it.
		BagController.RequestBag();
		Assert.True(RunFramesUntil(() => BagController.totalCount == 8));

		Tap(TopBarController.topBarNew.topBar.bagItem);

		Assert.True(RunFramesUntil(() => Find<BagPanelView>() != null && Find<BagPanelView>().GetComponentsInChildren<BagPackageItemView>().Length == 1));
		string[] texts = Texts(Find<BagPanelView>());
		// The bag shows its 8 items against a capacity of 30, with all entries grouped under a
		// single package view.
		Assert.Contains("8/30", texts);
		// The chests (201 before 101, whose two entries add up), then the parts pack.
		Assert.Equal(new[] { "x1", "x3", "x4" }, texts.Where(t => t.StartsWith("x")));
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
				// LeftDuration 500 starts a delivery instead of an instant upgrade, so the level
				// stays 0 until the delivery ends.
				return new ResponseUpgradeCar { CurrentGold = UserProfile.gold, CurrnetDollar = dollars - 1000, DeliverInfo = new AssemblyDeliverInfo { Assembly = CarAssembly.Engine, LeftDuration = 500, InstantDeliverCost = 5 } };
			}
			return req is RequestPickupAssembly ? new ResponsePickupAssembly { CurrentGold = UserProfile.gold } : null;
		});
		Tap(Find<MenuUI>().leftEntryBar.garageEntry);
		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Entry));
		// What the refit menu's upgrade item opens (the menu is the garage prefab's, not on blank art).
		GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
		Tap(Find<GarageUI>().bottomBar.buttonMap[CarAssembly.Engine]);
		Tap(Find<GarageUpgradeButton>());
		Tap(DialogManager.GetDialog<PriceDialog>().transform.Find("_okButton"));

		// The delivery record for car-1's engine appears once the answer lands.
		Assert.True(RunFramesUntil(() => UpgradeController.FindDeliver("car-1", CarAssembly.Engine) != null));
		Assert.Equal(1000, sent.Cost);
		Assert.Equal(dollars - 1000, UserProfile.dollor);
		Assert.Equal(0, car.GetLevel(CarAssembly.Engine));
		// When the delivery ends, the engine reaches level 1 and its delivery record is removed.
		Assert.True(RunFramesUntil(() => car.GetLevel(CarAssembly.Engine) == 1));
		Assert.Null(UpgradeController.FindDeliver("car-1", CarAssembly.Engine));
		Assert.True(sent.ValueAdd > 0);
		// The ValueAdd the client sent matches what the car now holds for its engine, to 3 decimal
		// places.
		Assert.Equal(sent.ValueAdd, car.GetBasicValueAdd(CarAssembly.Engine), 3);
	}

	[Fact]
	public void AClubJoinResponseFillsTheClub()
	{
		// The answer echoes the request's GuildID, so the club id the test passes reaches
		// CurrentClub.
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
		// The club page's ranking panel holds the join button; its control comes with the panel's art, so the join
		// starts from the controller its button calls.
		ResponseGuildInfo joined = null;
		Action<ResponseGuildInfo> onJoined = info => joined = info;
		// The delegate is static, so the finally removes the handler even when the wait fails, and
		// later tests don't call it.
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
		// Two members from GuildMembers. The leader is the owner, 7, not the player, so the player
		// is not the club owner.
		Assert.Equal(2, ClubController.CurrentClub.memberCount);
		Assert.Equal(7, ClubController.CurrentClub.leader.UserId);
		Assert.False(ClubController.isMeClubOwner);
	}

	[Fact]
	public void AClubThatNeedsApprovalOnlyTakesTheApplication()
	{
		// Joined false with NeedPermit true: the application is taken but the player does not
		// join.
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

		// Only a warning dialog follows, and the player stays without a club.
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		Assert.False(ClubController.IsHasClub);
	}

	/// <summary>
	/// Builds a task of the given category whose target is 3, at 3/3 if completed and 0/3
	/// otherwise.
	/// </summary>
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
		int gold = UserProfile.gold, dollars = UserProfile.dollor, exp = UserProfile.exp;
		// Category 2 holds completed task 21 and category 3 holds open task 31. Collecting pays 5
		// gold, 300 dollars and 10 exp, and answers with task 22, open, in the request's category.
		Answer<TBase>(req => req is ReqQueryTask ? new RspQueryTask
		{
			CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, TaskDetail>>
			{
				{ 2, new Dictionary<int, TaskDetail> { { 21, Task(2, 21, true) } } },
				{ 3, new Dictionary<int, TaskDetail> { { 31, Task(3, 31, false) } } }
			}
		} : req is ReqCollectTaskAward ? new RspCollectTaskAward { Gold = 5, Dollar = 300, Exp = 10, NextTaskDetail = Task(((ReqCollectTaskAward)req).TaskCategoryId, 22, false) } : null);

		Tap(Find<MenuBottomPanelView>().icons[MenuBottomPanelItemView.IconType.DailyTaskIcon]);
		Assert.True(RunFramesUntil(() => Find<TaskPanelView>() != null && Find<TaskPanelView>().GetComponentsInChildren<TaskItemView>().Length == 2));
		Assert.True(TaskData.hasCompleted);
		// The completed row is found by its title rather than by position.
		TaskItemView done = Find<TaskPanelView>().GetComponentsInChildren<TaskItemView>().Single(t => Texts(t).Contains("Task 21"));
		Tap(done.transform.Find("_receiveBtn"));

		// The claimed row slides out for the task that follows it.
		Assert.True(RunFramesUntil(() => Texts(Find<TaskPanelView>()).Contains("Task 22") && !Texts(Find<TaskPanelView>()).Contains("Task 21")));
		Assert.Equal(gold + 5, UserProfile.gold);
		Assert.Equal(dollars + 300, UserProfile.dollor);
		Assert.Equal(exp + 10, UserProfile.exp);
		// With task 22 and task 31 both open, no completed task is left.
		Assert.False(TaskData.hasCompleted);
	}

	/// <summary>
	/// Collects the text of every NativeTextSprite under a component, in hierarchy order.
	/// </summary>
	private static string[] Texts(Component screen)
	{
		return screen.GetComponentsInChildren<NativeTextSprite>().Select(t => t.text).ToArray();
	}

	[Fact]
	public void ACareerInfoResponseThatUnlocksPastTheLastNpcPassesTheTier()
	{
		// Tier 0 starts unpassed, so passing it can only come from the answer below.
		Assert.False(CareerData.GetCareerInTier(0).isPassed);
		// The stand-in answers the career page's other requests (random and taste races) itself.
		server.Player["RspCareerInfo"] = JsonSerializer.SerializeToElement(new RspCareerInfo
		{
			NpcList = Enumerable.Range(0, 5).Select(i => new CareerLevel { Npc = new CareerNPC { NPCName = "Npc" }, Race = new CareerRaceDetail { RaceLevel = 3 } }).ToList(),
			UnLockIndex = 5, CareerOil = 2
		});

		Tap(Card<MenuCareerEntryControl>());

		// Waits for both the career page and the networking dialog's close, so the answer has
		// landed.
		Assert.True(RunFramesUntil(() => MenuDirector.currentPage == MenuDirector.PageType.Career && !DialogManager.IsDialogVisible<NetworkingDialog>()));
		CareerTierWrapper tier = CareerData.GetCareerInTier(0);
		Assert.True(tier.isPassed);
		Assert.Equal(5, tier.unlockNpcIndex);
		// UnLockIndex 5 is one past the last of the five NPCs (0 to 4). The tier counts as passed,
		// the selection rests on the last NPC, 4, and progress is full.
		Assert.Equal(4, tier.selectIndex);
		Assert.Equal(1f, tier.progress);
		// The career oil cost is the answer's CareerOil of 2.
		Assert.Equal(2, CareerData.careerOilCost);
	}
}
