using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The tutorial of a new player (the server stand-in's player with no cars), from the boot's story as the player
// runs it.
public class TutorialTests : BootedGame
{
	private readonly List<TBase> sent = new List<TBase>();

	protected override bool NewPlayer => true;

	public TutorialTests()
	{
		server.Answer = data =>
		{
			lock (sent) sent.Add(game.create(data.DataType, data.Data));
			return server.GameAnswer(data, UserProfile.userId);
		};
	}

	// The tutorial's step saves sent since the given count of requests.
	private int StepSaves(int since)
	{
		lock (sent) return sent.Skip(since).OfType<ReqCustomProperty>().Count(r => r.Action == CustomAction.PUT && r.Key == "TutorialStep");
	}

	[Fact]
	public void TheFirstRaceIsDrivenByItsScriptAndEndsOnTheStoryEndViewWhichLoadsTheBooth()
	{
		RacingResult shown = null;
		Action<RacingResult> onShow = result => shown = result;
		EndPageController.delegateOnShow += onShow;
		try
		{
			Assert.True(RunFramesUntil(() => Find<BootStoryView>() != null));
			Tap(Find<BootStoryView>());
			Assert.True(RunFramesUntil(() => shown != null, 60, 0.05f));
		}
		finally
		{
			EndPageController.delegateOnShow -= onShow;
		}
		int sentAtTheEnd;
		lock (sent) sentAtTheEnd = sent.Count;
		Assert.True(RacingLoader.myCar.isArrived);
		Assert.True(RacingLoader.myCar.speedHelper.GetCurrentGear() >= 3);
		Assert.Equal(0, RacingLoader.myCar.speedHelper.nitroCount);
		Assert.Equal(RacingLoader.myCar.performance.costTime, shown.myPerformance.costTime);
		Assert.True(Find<StoryRaceEndView>().gameObject.activeSelf);
		Assert.Null(Find<PVPEndPageView>());

		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.Booth && Find<BoothSceneEntry>() != null));
		Assert.Equal(TutorialForceStep.SelectCar, TutorialData.forceStep);
		Assert.Equal(1, StepSaves(sentAtTheEnd));
	}

	[Fact]
	public void InTheBoothANewPlayerTakesTheDisplayedCarFreeAndIsGuidedThroughTheCareerPageToTheFirstNpcsRace()
	{
		// The story and the first race are done: the tutorial's boot loads the booth.
		TutorialData.NextStep();
		TutorialData.NextStep();
		TutorialController.LoadToTutorialBooth();
		Assert.True(RunFramesUntil(() => Find<BoothBuyButton>() != null && !DialogManager.IsDialogVisible<SceneLoadingDialog>()));
		int gold = UserProfile.gold, dollar = UserProfile.dollor;
		// The first car of the booth's car list.
		Tap(((UILandscapeListDefalutController)typeof(BoothListTab).GetField("_list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Find<BoothBottomList>().GetTab(0))).container[0]);

		Tap(Find<BoothBuyButton>().buyButtonDollar);

		Assert.True(RunFramesUntil(() => Find<MenuSceneEntry>() != null && Find<TutorialCareerEntryView>() != null && Find<TutorialCareerEntryView>().gameObject.activeSelf && MenuDirector.currentPage == MenuDirector.PageType.Main));
		ReqBuyFirstCar buy;
		lock (sent) buy = sent.OfType<ReqBuyFirstCar>().Single();
		Assert.Equal(BoothController.displayCarID, buy.CarId);
		Assert.Equal(buy.CarId, UserProfile.equipedCar.typeID);
		Assert.Equal(gold, UserProfile.gold);
		Assert.Equal(dollar, UserProfile.dollor);
		Assert.Equal(TutorialForceStep.CareerEntry, TutorialData.forceStep);

		Tap(Card<MenuCareerEntryControl>().view);
		Assert.True(RunFramesUntil(() => Find<TutorialCareerView>() != null && Find<CareerControl>() != null));
		Assert.Equal(TutorialForceStep.Career, TutorialData.forceStep);

		// The career page's guide: its chat, then a tap on the first NPC as its hint says gives the same one guide,
		// now over the race button; race ends the forced tutorial.
		TutorialChatView chat = Find<TutorialChatView>();
		Assert.True(RunFramesUntil(() => { if (chat.gameObject.activeSelf) Tap(chat); return !chat.gameObject.activeSelf; }));
		Tap(Find<CareerNPCAssemblyView>());
		RunFramesUntil(() => false, 1);
		Assert.False(chat.gameObject.activeSelf);
		Tap(Find<CareerInfoPanelView>().raceButton);
		Assert.Equal(TutorialForceStep.Over, TutorialData.forceStep);
		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.RaceNight && !DialogManager.IsDialogVisible<SceneLoadingDialog>(), 20));
	}
}
