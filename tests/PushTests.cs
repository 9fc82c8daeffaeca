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

	// The top banner the game shows next, as the scene's notification checker asks for it each frame (the checker is
	// a scene object of the garage level, with its settings; the menu level holds none): its icon, by the blank art's
	// name of the icon it picked.
	private NotiClaimView Banner(Func<bool> pop, int icon)
	{
		Assert.True(RunFramesUntil(pop));
		NotiClaimView banner = Find<NotiClaimView>();
		Assert.Equal("_icons" + icon, banner.transform.Find("_icon").GetComponent<Sprite>().ImageRegionKey);
		return banner;
	}

	[Fact]
	public void TaskDonePushesQueueTheTaskBanners()
	{
		Push(1146, new PublishFinishTask());
		Push(1006, new PublishFinishActTask());

		// A tap on each opens its page.
		Tap(Banner(TopNotificationController.CheckAndPopTask, 3).transform.Find("_claimButton"));
		Assert.Equal(MenuDirector.PageType.DailyTask, MenuDirector.currentPage);
		Tap(Banner(TopNotificationController.CheckAndPopActTask, 3).transform.Find("_claimButton"));
		Assert.Equal(MenuDirector.PageType.Activity, MenuDirector.currentPage);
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

		Banner(TopNotificationController.CheckAndPopLeagueNotifications, 1);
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
