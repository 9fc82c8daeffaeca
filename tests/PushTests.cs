using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceRank;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The server's pushes in a booted game: the server stand-in pushes to a servlet id, and the handler's result shows.
public class PushTests : BootedGame
{
	private void Push(uint servlet, TBase msg)
	{
		server.Push(servlet, game.getIndex(msg), game.serialize(msg));
	}

	// The top banner of type T once the scene's notification checker shows it (the menu level holds one, which shows
	// every kind), and a claim banner's icon, by the blank art's name of the icon it picked.
	private T Banner<T>(int icon = -1) where T : BaseNotificationView
	{
		Assert.True(RunFramesUntil(() => Find<T>() != null && Find<T>().isVisible));
		T banner = Find<T>();
		if (icon >= 0) Assert.Equal("_icons" + icon, banner.transform.Find("_icon").GetComponent<Sprite>().ImageRegionKey);
		return banner;
	}

	[Fact]
	public void TaskDonePushesQueueTheTaskBanners()
	{
		Push(1006, new PublishFinishActTask());

		// A tap on each opens its page.
		Tap(Banner<NotiClaimView>(3).transform.Find("_claimButton"));
		Assert.Equal(MenuDirector.PageType.Activity, MenuDirector.currentPage);
		// Nothing in the game pops the daily task's banner: the test does, once the first has slid out.
		Push(1146, new PublishFinishTask());
		Assert.True(RunFramesUntil(TopNotificationController.CheckAndPopTask));
		Tap(Banner<NotiClaimView>(3).transform.Find("_claimButton"));
		Assert.Equal(MenuDirector.PageType.DailyTask, MenuDirector.currentPage);
	}

	[Fact]
	public void AFriendRequestPushShowsItsBannerWhoseAcceptSendsTheApproval()
	{
		RequestApproveFriend approval = null;
		Answer<RequestApproveFriend>(req => { approval = req; return new ResponseApproveFriend { FriendInfo = new FriendInfo { UserId = 42, Name = "Mia" } }; });
		Push(243, new RequestFriend { Operation = FriendOperation.AddFriend, FriendInfo = new FriendInfo { UserId = 42, Name = "Mia" } });

		Tap(Banner<NotiFriendRequestView>().transform.Find("_accept"));

		Assert.True(RunFramesUntil(() => SocialController.FindFriendByUserID(42) != null));
		Assert.True(approval.Approve);
		Assert.Equal(42, approval.UserId);
	}

	[Fact]
	public void AMainTaskProgressPushUpdatesTheMainTask()
	{
		TaskData.UpdateTask(new TaskDetail { TaskCategoryId = (int)TaskCategory.Main, TargetList = new List<TaskVar> { new TaskVar { Actual = 0, Target = 5 } } });

		Push(1149, new PublishMainTaskProgress { TargetList = new List<TaskVar> { new TaskVar { Actual = 5, Target = 5 } } });

		Assert.True(RunFramesUntil(() => TaskData.mainTask.progress == 1));
	}

	[Fact]
	public void ARankDownPushQueuesTheRankingBanner()
	{
		Push(1900, new PublishRankDown { RacingUuid = "race-down", LatterPos = 9 });

		Banner<NotiClaimView>(1);
	}

	[Fact]
	public void TheTwoPushesOn330ReachTheirOwnHandlers()
	{
		int unread = ClubFavorController.unreadMsg;
		UpgradeController.AddDeliver(new UpgradeController.Deliver("car-1", CarAssembly.Engine, DateTime.Now.AddHours(1), 5, 0.1, false, true, 0));

		Push(330, new PublishWantGuildHelp { SimpleBean = new StoreGuildHelpSimpleBean { UserId = 7, UserName = "Mate" } });
		Push(330, new PublishAssemblySpeedUp { MateBean = new StoreGuildHelpSimpleBean { CarUuid = "car-1", Assembly = CarAssembly.Engine }, NewDuration = 60000, HelperName = "Mate" });

		Assert.True(RunFramesUntil(() => UpgradeController.FindDeliver("car-1", CarAssembly.Engine).restTime < TimeSpan.FromMinutes(2)));
		Assert.Equal(unread + 1, ClubFavorController.unreadMsg);
	}
}
