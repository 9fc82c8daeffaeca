using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceRank;
using Thrift.Protocol;
using Xunit;

// The server's pushes in a booted game: the server stand-in pushes to a servlet id, and the handler's result shows.
public class PushTests : BootedGame
{
	private void Push(uint servlet, TBase msg)
	{
		server.Push(servlet, game.getIndex(msg), game.serialize(msg));
	}

	// A banner queue of the top notifications (the bar itself shows on art the stand-in leaves blank).
	private static List<TopNotificationController.Common> Queue(string name)
	{
		return (List<TopNotificationController.Common>)typeof(TopNotificationController).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	[Fact]
	public void TaskDonePushesQueueTheTaskBanners()
	{
		List<TopNotificationController.Common> tasks = Queue("_taskList"), actTasks = Queue("_actTaskList");
		int before = tasks.Count, actBefore = actTasks.Count;

		Push(1146, new PublishFinishTask());
		Push(1006, new PublishFinishActTask());

		Assert.True(RunFramesUntil(() => tasks.Count == before + 1 && actTasks.Count == actBefore + 1));
		Assert.Equal(3, tasks.Last().iconIndex);
		Assert.Equal(3, actTasks.Last().iconIndex);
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

		Assert.True(RunFramesUntil(() => Queue("_leagueNotificationsList").Any(c => c.uuid == "race-down" && c.iconIndex == 1)));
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
