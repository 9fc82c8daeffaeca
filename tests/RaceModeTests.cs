/*
 * Plays each race mode end to end in a booted game. The test taps the menu path into a race,
 * drives the car through the race screen's touch handlers, then checks both the requests the game
 * sent and the state its answers produced. The server's answer hook decodes every request, records
 * it, and replies from a per-test table keyed by request type, falling back to GameAnswer for the
 * rest. Each test fills that table before its first tap, since answers are looked up when a
 * request arrives. Results are polled with RunFramesUntil because loading and replies land over
 * later frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.ft.protocol.transport;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// Each race mode from its start as the game joins it, raced on the race level's screen to the finish, its result
// sent to the server stand-in and the answer applied.
public class RaceModeTests : BootedGame
{
	// What the game sent, and the answers given by request type (other requests get the player file's answers).
	private readonly List<TBase> sent = new List<TBase>();
	/// <summary>
	/// Maps a request's runtime type to a function building the reply from the request. A reply of
	/// null falls back as though no entry existed.
	/// </summary>
	private readonly Dictionary<Type, Func<TBase, TBase>> answers = new Dictionary<Type, Func<TBase, TBase>>();

	public RaceModeTests()
	{
		// Runs for every request that reaches the server. The type code in data picks the class to
		// decode, and the request is recorded under a lock because the hook runs off the test
		// thread.
		server.Answer = data =>
		{
			TBase req = game.create(data.DataType, data.Data);
			lock (sent) sent.Add(req);
			TBase rsp = answers.TryGetValue(req.GetType(), out Func<TBase, TBase> answer) ? answer(req) : null;
			// A reply from the table is serialized with its own type code. Otherwise GameAnswer
			// answers for the current userId.
			return rsp != null ? new AppData { DataType = game.getIndex(rsp), Data = game.serialize(rsp) } : server.GameAnswer(data, UserProfile.userId);
		};
	}

	public override void Dispose()
	{
		// The career page opens on its NPCs, as at a new start.
		CareerData.selectType = CareerRaceType.CareerNPC;
		// CareerData.selectType is static, so a value left by one test would carry into the next;
		// it is reset before the base teardown.
		base.Dispose();
	}

	private T Sent<T>() where T : TBase
	{
		// LastOrDefault gives the latest request of that type, or null when none was sent. The
		// replay test relies on the null.
		lock (sent) return sent.OfType<T>().LastOrDefault();
	}

	private static T Field<T>(object screen, string name)
	{
		// Reads a field by name from the object's runtime type, public or not. A private field
		// declared on a base class is not found, and GetValue on the null result throws.
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(screen);
	}

	// A press or release on a touchable, as the touch system calls it.
	private static void Touch(TouchableObject touchable, string handler)
	{
		Assert.True(touchable.isTouchAble && touchable.gameObject.activeInHierarchy);
		// Invokes the non-public Down or Up handler with a fresh TouchWrapper. It first asserts
		// that the object accepts touches and is active, so an input the player could not make
		// fails the test instead of passing.
		typeof(TouchableObject).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(touchable, new object[] { new TouchWrapper() });
	}

	// Drives my car through the race screen's handlers until done: at the lights the launch pedal held to the car's
	// launch point, then each shift at the car's shift point and the nitro once in second gear; frames of 1/20 s.
	private void Race(Func<bool> done)
	{
		// Waits up to 20 s for the race to load to at least BeforeReady, then requires the loading
		// dialog to be gone before reading the screen.
		Assert.True(RunFramesUntil(() => RacingObserver.INSTANCE != null && RacingObserver.INSTANCE.status >= RacingProgress.BeforeReady, 20));
		Assert.False(DialogManager.IsDialogVisible<SceneLoadingDialog>());
		RacingUIView screen = Find<RacingUIView>();
		TouchableObject pedal = screen.bootStrapView.touchableObject, shift = screen.gearUpView.touchableObject;
		NitroView nitro = Field<NitroView>(screen, "_nitroView");
		SpeedHelper speed = RacingLoader.myCar.speedHelper;
		CarProfile car = RacingLoader.myCar.carProfile;
		Assert.True(RunFramesUntil(() =>
		{
			// Before the start, the pedal is pressed while the engine is below tMaxPoint and
			// released above it. Checked every frame, this keeps the revs near that point until
			// racing begins.
			if (RacingObserver.INSTANCE.status != RacingProgress.Racing)
			{
				if (pedal.isTouchAble) Touch(pedal, speed.engineSpeed < speed.tMaxPoint ? "Down" : "Up");
			}
			else if (speed.GetCurrentGear() < speed.maxGear && speed.clutchSpeed >= car.GetBestShiftPointByGear(speed.GetCurrentGear()))
			{
				// A shift is a press and a release in the same frame, made only below maxGear once
				// the clutch speed reaches the best shift point for the current gear. The else-if
				// chain allows at most one action per frame.
				Touch(shift, "Down");
				Touch(shift, "Up");
			}
			else if (speed.GetCurrentGear() == 1 && nitro.gameObject.activeInHierarchy && nitro.touchableObject.isTouchAble)
			{
				// The nitro is tapped while GetCurrentGear returns 1 and the nitro view is active
				// and touchable. Because shifting comes first in the chain, the tap waits for a
				// frame with no shift due.
				Tap(nitro);
			}
			// done is checked after the frame's action, so the car keeps being driven until the
			// awaited answer has been applied.
			return done();
		}, 60, 0.05f));
	}

	// The menu's career card, to the career page of the current tier.
	private void OpenCareer()
	{
		Tap(Card<MenuCareerEntryControl>().view);
		// The tier's career data must be loaded as well as the panel, since the tests read it
		// afterwards.
		Assert.True(RunFramesUntil(() => Find<CareerInfoPanelView>() != null && CareerData.GetCareerInTier(UserProfile.currentTier) != null));
	}

	[Fact]
	public void ACareerRaceTellsTheServerItsStartAndResultAndTheNpcsProgressFollowsTheAnswer()
	{
		// The answer to the result carries the balances and the NPC's new state. The race counts
		// as over once the game has applied the 5500 dollars.
		answers[typeof(ReqCareer)] = req => new RspCareer
		{
			Race = new CareerRaceDetail { RaceLevel = 2, NpcCar = new NPCCar { CarID = 1, Level = new List<byte> { 0, 0, 0, 0, 0, 0, 0 } } },
			UnLockIndex = 5, RemainCnt = 4, LvUpResult = new LvUpResult { CurrentDollar = 5500, CurrentGold = 90 }
		};
		OpenCareer();

		Tap(Field<Component>(Find<CareerInfoPanelView>(), "_raceButton"));

		Race(() => UserProfile.dollor == 5500);
		// Both the start request and the result name NPC index 4.
		Assert.Equal(4, Sent<ReqStartCareer>().NPCIndex);
		ReqCareer submit = Sent<ReqCareer>();
		Assert.Equal(4, submit.NPCIndex);
		// WholeTime is the car's cost time in milliseconds, truncated: 12.3456 s is sent as 12345.
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), submit.ReplayThumb.WholeTime);
		// The selected NPC's level and remaining count must come from the answer's RaceLevel 2 and
		// RemainCnt 4.
		CareerLevelWrapper npc = CareerData.GetCareerInTier(UserProfile.currentTier).selectedLevel;
		Assert.Equal(2, npc.raceLevel);
		Assert.Equal(4, npc.remainCount);
		Assert.Equal(90, UserProfile.gold);
		Assert.Equal(9, UserProfile.fuel);
	}

	[Fact]
	public void ARandomRaceTellsTheServerItsStartAndResultAndItsTriesAndAwardFollowTheAnswer()
	{
		// The cash of 5800 in the answer signals that the result has been applied.
		answers[typeof(ReqSubmitRandomRace)] = req => new RspSubmitRandomRace { RemainCnt = 2, Award = new LeagueAward { Type = AwardType.Dollor, Amount = 800 }, CurrentCash = 5800, CurrentGold = 100 };
		OpenCareer();
		Tap(Find<CareerSpecialRaceAssemblyView>().randomRaceView);
		Assert.True(RunFramesUntil(() => Find<RandomRaceInfoPanelView>() != null));

		Tap(Field<Component>(Find<RandomRaceInfoPanelView>(), "_raceButton"));

		Race(() => UserProfile.dollor == 5800);
		Assert.Equal(UserProfile.currentTier, Sent<ReqStartRandom>().Tier);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), Sent<ReqSubmitRandomRace>().ReplayThumb.WholeTime);
		// The tier's remaining tries follow the answer's RemainCnt of 2.
		Assert.Equal(2, RandomRaceData.GetRandomRaceTier(UserProfile.currentTier).remainCnt);
		Assert.Equal(9, UserProfile.fuel);
	}

	[Fact]
	public void ATasteRaceTellsTheServerItsStartAndResultAndItsWaitFollowsTheAnswer()
	{
		answers[typeof(ReqTasteRaceSubmit)] = req => new RspTasteRaceSubmit { SecondRemain = 3600, Award = new LeagueAward { Type = AwardType.Gold, Amount = 5 }, CurrentCash = 5000, CurrentGold = 105 };
		OpenCareer();
		Tap(Find<CareerSpecialRaceAssemblyView>().challengeRaceView);
		Assert.True(RunFramesUntil(() => Find<TasteRaceInfoPanelView>() != null));

		Tap(Field<Component>(Find<TasteRaceInfoPanelView>(), "_raceButton"));

		Race(() => UserProfile.gold == 105);
		Assert.Equal(UserProfile.currentTier, Sent<ReqTasteRaceStart>().Tier);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), Sent<ReqTasteRaceSubmit>().ReplayThumb.WholeTime);
		Assert.Equal(0, RacingLoader.myCar.speedHelper.nitroCount);
		// SecondRemain of 3600 s puts the next try an hour out. Requiring only more than 59
		// minutes leaves room for the time the race took.
		Assert.True(TasteRaceData.GetTasteRaceTier(UserProfile.currentTier).targetTime > DateTime.Now.AddMinutes(59));
	}

	// An opponent's recorded race in car 1 with its engine tuned (400 N·m more, so it spins its tyres in every gear):
	// launched at 5000 rpm, each shift at the rev limit.
	private static CarReplayData Recorded()
	{
		// The five shift operators are what the replay test expects to count as five graded
		// shifts.
		return new CarReplayData
		{
			Uuid = "replay-9", CarID = 1, Level = new List<byte> { 0, 1, 0, 0, 0, 0, 0 }, EngineTAdd = 400, StartR = 5000, WholeTime = 12000,
			Operators = new[] { 3300, 5000, 7100, 9300, 11500 }.Select(t => new CarOperator { Time = t, OpType = CarReplay.TYPE_SHIFT }).ToList()
		};
	}

	[Fact]
	public void ARankRaceAgainstARecordedOpponentSubmitsItsResultAndTheBalancesFollowTheAnswer()
	{
		// Three answers drive the rank flow in order. Joining gives the race uuid rank-1, starting
		// gives opponent 20 with the recorded race, and the result gives the new balances.
		answers[typeof(ReqJoinRank)] = req => new RspJoinRank { RaceSize = 10, StoreInfo = new StoreRacingInfo { RacingUuid = "rank-1", RaceStatus = RacingStatus.Racing, CarUUID = "car-1", SecondRemain = 3600 } };
		answers[typeof(ReqStartRank)] = req => new RspStartRank { CurrentGold = 100, CurrentDollar = 5000, OppUserId = 20, OppUserName = "Rival", OppRepuLevel = new ReputationLevel(), OppReplayData = Recorded() };
		answers[typeof(ReqSubmitRankResult)] = req => new RspSubmitRankResult { PvpAward = new PVPAward { WinDollar = 700, Exp = 30 }, LvUpResult = new LvUpResult { CurrentDollar = 5700, CurrentGold = 100 } };
		MenuRankRaceEntryView card = Card<MenuRankRaceEntryView>();
		Tap(Field<Component>(card, "_touch"));
		// The card's detail must be open before its race button can be reached.
		Assert.True(RunFramesUntil(() => card.isDetaiShow));
		Tap(Field<Component>(card.detailView, "_raceBtn"));
		Assert.True(RunFramesUntil(() => Find<DailyRankPropsPanelView>() != null && MenuDirector.currentPage == MenuDirector.PageType.RankRace));

		Tap(Field<Component>(Find<DailyRankPropsPanelView>(), "_goBtn"));

		Race(() => UserProfile.dollor == 5700);
		ReqSubmitRankResult submit = Sent<ReqSubmitRankResult>();
		// The result must name the joined race and the started opponent, and its replay time
		// follows the same milliseconds rule as in the other modes.
		Assert.Equal("rank-1", submit.RacingUUID);
		Assert.Equal(20, submit.OppUserId);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), submit.Replay.WholeTime);
		Assert.Equal(1230, UserProfile.exp);
	}

	// A knockout of two: me at position 0 against a rival, in the given round, the round's match undecided.
	private static EliminationRacingDetail Knockout(int round)
	{
		// Matcher4 holds the only match and the other bracket lists stay empty. Both sides being
		// UNKNOWN means neither has raced yet.
		EliminationRacingMatcher match = new EliminationRacingMatcher { User1Pos = 0, User2Pos = 1, User1Status = MathResult.UNKNOWN, User2Status = MathResult.UNKNOWN };
		return new EliminationRacingDetail
		{
			Uuid = "ko-1", Round = round, SecondRemain = 60, WaitSeconds = 0,
			Players = new Dictionary<byte, EliminationRacingUser> { { 0, new EliminationRacingUser { UserId = UserProfile.userId, Name = "Racer" } }, { 1, new EliminationRacingUser { UserId = 20, Name = "Rival" } } },
			Matcher8 = new List<EliminationRacingMatcher>(), Matcher4 = new List<EliminationRacingMatcher> { match },
			Matcher2 = new List<EliminationRacingMatcher>(), Matcher1 = new List<EliminationRacingMatcher>()
		};
	}

	[Fact]
	public void AKnockoutRoundRacedAsItStartsSubmitsItsResultAndTheMatchAndBalancesFollowTheAnswer()
	{
		// Joining answers with round 1; the race itself begins only when the round-2 push below
		// arrives.
		answers[typeof(RequestJoinRacing)] = req => new ResponseJoinElimination { StoreInfo = new StoreRacingInfo { RacingUuid = "ko-1", RaceStatus = RacingStatus.Racing, CarUUID = "car-1", RemainRaceCnt = 2, SecondRemain = 3600 }, RacingDetail = Knockout(1) };
		answers[typeof(RequestSubmitEliminationResult)] = req => new ResponseSubmitEliminationResult { Valid = true, DecalDollar = 50, CurrentGold = 100, CurrentDollar = 5300 };
		MenuEliminationRaceEntryView card = Card<MenuEliminationRaceEntryView>();
		Tap(Field<Component>(card, "_touch"));
		Tap(Field<Component>(card.detailView, "_raceBtn"));
		Assert.True(RunFramesUntil(() => MenuDirector.currentPage == MenuDirector.PageType.Elimination));

		PublishStartRound start = new PublishStartRound { RacingDetail = Knockout(2) };
		// The round start is pushed to servlet 269 with round 2, and the race that follows comes
		// from it.
		server.Push(269, game.getIndex(start), game.serialize(start));

		Race(() => UserProfile.dollor == 5300);
		RequestSubmitEliminationResult submit = Sent<RequestSubmitEliminationResult>();
		Assert.Equal("ko-1", submit.RacingUuid);
		Assert.Equal(0, submit.Pos);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), submit.Replay.WholeTime);
		Assert.Equal(MathResult.SUBMITTED, EliminationMatchController.myMatcher.User1Status);
		Assert.Equal(submit.Replay.WholeTime, EliminationMatchController.myMatcher.WholeTime1);

		// The end page; the back key on the race level runs no handler left from the menu, and next goes back to the
		// knockout's page.
		PVPEndPageView end = Find<PVPEndPageView>();
		Assert.True(end.gameObject.activeSelf);
		BackController.Excute();
		Tap(Field<Component>(end, "_nextBtn"));
		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.Menu && Find<EliminationRaceControl>() != null && !DialogManager.IsDialogVisible<SceneLoadingDialog>()));
		Assert.Equal(MenuDirector.PageType.Elimination, MenuDirector.currentPage);

		// There the top bar shows back. The back key closes the knockout's waiting dialog, then asks to leave the
		// knockout as the page's back does, and never quits the game; leaving it, Main shows settings again.
		TopBarSettingBackItemView item = TopBarController.topBarNew.topBar.settingBackItem;
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<EliminationVSDialog>()));
		// Only runs frames for about a second; its result is ignored.
		RunFramesUntil(() => false, 1);
		Assert.True(Field<Component>(item, "_backBtn").gameObject.activeSelf);
		// The first back closes the waiting dialog and the second brings up the warning to leave.
		// quitRequested stays false throughout.
		BackController.Excute();
		Assert.True(RunFramesUntil(() => !DialogManager.IsDialogVisible<EliminationVSDialog>()));
		BackController.Excute();
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		Assert.False(EngineHost.quitRequested);
		// Confirming the warning leaves the knockout and returns to Main.
		Tap(Field<CommonButton>(DialogManager.GetDialog<WarningDialog>(), "_okButton"));
		Assert.True(RunFramesUntil(() => MenuDirector.currentPage == MenuDirector.PageType.Main));
		Assert.True(Field<Component>(item, "_settingBtn").gameObject.activeSelf);
	}

	[Fact]
	public void APvpRaceAgainstAFoundOpponentSubmitsItsResultAndTheAwardFollowsTheAnswer()
	{
		GloryChallenger rival = new GloryChallenger { Basic = new GCUserBasic { UserId = 30, Name = "Rival", RepuLevel = new ReputationLevel() }, Record = new GCTierRecord() };
		// The search answer sets dollars to 4900 and the result adds the 600 win, which gives the
		// 5500 checked at the end. Gold 95 from the result ends the race wait.
		answers[typeof(ReqGCSearchOpp)] = req => new RspGCSearchOpp { CurrentDollar = 4900, AwardPair = new GCAwardPair { ChallengeBean = new GCAwardBean { WinCash = 600 } }, Challengee = rival, OppReplayData = Recorded() };
		answers[typeof(ReqGCSubmitResult)] = req => new RspGCSubmitResult { PvpAward = new PVPAward { WinDollar = 600, Exp = 20 }, CurrentGold = 95 };
		Tap(Card<MenuPVPEntryView>());
		Assert.True(RunFramesUntil(() => PVPController.hasOpponent));
		// The search's sweep shows the opponent on a trigger contact the stand-in engine has no physics for; at its end
		// the search screen opens the challenge page.
		PVPDirector.ToPage(PVPDirector.PageType.Challenge);
		Assert.True(RunFramesUntil(() => Find<PVPChallengePanel>() != null));
		Tap(Field<Component>(Find<PVPChallengePanel>(), "_raceBtn"));
		Assert.True(RunFramesUntil(() => PVPDirector.currentPage == PVPDirector.PageType.Props));

		Tap(Field<Component>(Find<PVPUI>().propsPanel, "_goBtn"));

		Race(() => UserProfile.gold == 95);
		ReqGCSubmitResult submit = Sent<ReqGCSubmitResult>();
		Assert.Equal(30, submit.OppUserId);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), submit.Replay.WholeTime);
		// The start request names the same opponent the search found.
		Assert.Equal(30, Sent<ReqGCStart>().OppUserId);
		Assert.Equal(5500, UserProfile.dollor);
	}

	[Fact]
	public void AThreeOnThreeRoundSubmitsItsResultAndTheRoundAndBalancesFollowTheAnswer()
	{
		CarInfo car = new CarInfo { Uuid = "car-1", Type = 1, Level = new List<byte> { 0, 0, 0, 0, 0, 0, 0 } };
		// Three copies of one car and three recorded opponents give each of the 3v3's cars an
		// entry and a replay.
		answers[typeof(ReqVs3Join)] = req => new RspVs3Join
		{
			CarList = new List<CarInfo> { car, car, car }, OppUserList = new List<VsUserBean> { new VsUserBean { UserID = 40, Name = "Rival", Score = 100 } },
			MyScore = 90, MyRank = 7, SecondRemain = 3600, HistoryList = new List<Vs3HistoryBean>(), Rank1Award = new List<LeagueAward>(),
			ToolList = new Dictionary<Vs3ToolType, List<Vs3ToolInfo>>(), UserTools = new Dictionary<Vs3ToolType, UserTool>()
		};
		answers[typeof(ReqVs3Start)] = req => new RspVs3Start { OppReplayData = new List<CarReplayData> { Recorded(), Recorded(), Recorded() } };
		answers[typeof(ReqVs3Submit)] = req => new RspVs3Submit { PvpAward = new PVPAward { WinDollar = 400, Exp = 10 }, WinScore = 12, LadderUpResult = new LadderUpResult { CurrentDollar = 5400, CurrentGold = 100, CurrentIllegalCoin = 3 } };
		// The card takes the player in while the 3v3 still takes entries (Joining), as while it races.
		Race3v3Data.racingInfo.raceStatus = RacingStatus.Joining;
		Tap(Card<MenuRace3v3EntryView>());
		Assert.True(RunFramesUntil(() => Find<Race3v3FirstAwardPanelView>() != null));
		Assert.NotNull(Sent<ReqVs3Join>());
		// Switched to Racing once the join has been sent, since the race button is tapped next.
		Race3v3Data.racingInfo.raceStatus = RacingStatus.Racing;
		Tap(Field<Component>(Find<Race3v3FirstAwardPanelView>(), "_raceButton"));
		Assert.True(RunFramesUntil(() => Find<Race3v3RacePanelView>() != null));

		Tap(Field<Component>(Find<Race3v3RacePanelView>(), "_raceButon"));

		Race(() => UserProfile.dollor == 5400);
		ReqVs3Submit submit = Sent<ReqVs3Submit>();
		Assert.Equal(40, submit.OppUserId);
		Assert.Equal((int)(RacingLoader.myCar.performance.costTime * 1000), submit.Replay.WholeTime);
		// One finished round moves the round index to 1. WinScore and CurrentIllegalCoin land in
		// winScore and blackCoin.
		Assert.Equal(1, Race3v3Data.currentRoundIndex);
		Assert.Equal(12, Race3v3Data.winScore);
		Assert.Equal(3, UserProfile.blackCoin);
	}

	// The activity page from the bottom bar, its approach race against two recorded NPCs costing 2 fuel.
	private ActivityApproachView OpenApproach()
	{
		// Both NPC entries are the same bean. Oil 2 is the fuel the race costs.
		ApproachNpcBean npc = new ApproachNpcBean { NPCAvatarID = 3, NPCName = "Chaser", Tier = 0, RemainCnt = 2, Replay = Recorded() };
		ApproachDetail detail = new ApproachDetail { Title = "Approach", Oil = 2, NpcList = new List<ApproachNpcBean> { npc, npc } };
		// The activity page's query is answered with the approach detail; tapping the bottom bar's
		// activity icon sends it.
		answers[typeof(ReqQueryActTask)] = req => new RspQueryActTask { CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, ActTaskDetail>>(), ApproachDetail = detail };
		Tap(Find<MenuBottomPanelView>().icons[MenuBottomPanelItemView.IconType.ActivityIcon]);
		Assert.True(RunFramesUntil(() => Find<ActivityApproachView>() != null));
		return Find<ActivityApproachView>();
	}

	[Fact]
	public void AnApproachRaceWithEnoughFuelSubmitsItsTimeAndItsRewardIsTakenOnOk()
	{
		answers[typeof(ReqApproachSubmit)] = req => new RspApproachSubmit { Award = new LeagueAward { Type = AwardType.Dollor, Amount = 900 }, CurrentCash = 5900, CurrentGold = 100, CurrentBlack = 4 };
		ActivityApproachView approach = OpenApproach();

		Tap(Field<Component>(approach, "_goButton"));

		Race(() => DialogManager.IsDialogVisible<ActivityRewardDialog>());
		ReqApproachSubmit submit = Sent<ReqApproachSubmit>();
		// Index 0 is the first NPC in the list.
		Assert.Equal(0, submit.Index);
		// Milliseconds ahead of the NPC's recorded car, 0 when it had not finished.
		Car npc = Field<Car>(RacingObserver.INSTANCE, "_opp");
		// For example, an NPC time of 12.0 s and a player time of 11.5 s give 500.
		Assert.Equal(npc.isArrived ? (int)((npc.performance.costTime - RacingLoader.myCar.performance.costTime) * 1000f) : 0, submit.DeltaTime);
		// The 2 fuel of Oil has been taken on start.
		Assert.Equal(8, UserProfile.fuel);
		// The balances change only when the reward dialog is confirmed, after which the game
		// returns to the menu.
		Tap(Field<Component>(DialogManager.GetDialog<ActivityRewardDialog>(), "_okButton"));
		Assert.Equal(5900, UserProfile.dollor);
		Assert.Equal(4, UserProfile.blackCoin);
		Assert.True(RunFramesUntil(() => Find<MenuSceneEntry>() != null));
	}

	[Fact]
	public void AnApproachRaceWithoutEnoughFuelShowsTheFuelDialog()
	{
		ActivityApproachView approach = OpenApproach();
		// Set after the page opens, so the page loads normally and only the go button meets the
		// shortage.
		UserProfile.fuel = 1;

		Tap(Field<Component>(approach, "_goButton"));

		// Checked without running frames, so the dialog must appear within the tap itself, with no
		// race load and no fuel charge.
		Assert.True(DialogManager.IsDialogVisible<NoEnoughFuelDialog>());
		Assert.Equal(SceneController.Type.Menu, SceneController.current);
		Assert.Equal(1, UserProfile.fuel);
	}

	// Runs frames of 1/20 s until the race's final end, which it returns.
	private RacingResult RunToTheEnd()
	{
		RacingResult end = null;
		Action<RacingResult> onEnd = result => end = result;
		// delegateOnEnd is static, so the handler is removed in finally even when the wait fails.
		RacingController.delegateOnEnd += onEnd;
		try
		{
			Assert.True(RunFramesUntil(() => end != null, 60, 0.05f));
		}
		finally
		{
			RacingController.delegateOnEnd -= onEnd;
		}
		return end;
	}

	[Fact]
	public void APvpReplayPlaysTheRecordedRaceToItsEnd()
	{
		GCUserBasic player = new GCUserBasic { UserId = 30, Name = "Rival", RepuLevel = new ReputationLevel() };
		answers[typeof(ReqGCReplay)] = req => new RspGCReplay { MyReplay = Recorded(), OppReplay = Recorded(), MyInfo = player, OppInfo = player };

		// Starts the replay directly, without taps; the game is expected to request it by its
		// uuid.
		PVPController.ToReplay("pvp-7");

		RacingResult end = RunToTheEnd();
		Assert.Equal("pvp-7", Sent<ReqGCReplay>().RacingUUID);
		RacingPerformanceData played = RacingLoader.myCar.performance;
		// The recorded launch counts as a perfect start, and its five shifts are each graded once
		// across the four grades.
		Assert.True(played.isPerfectStart);
		Assert.Equal(5, played.perfectShiftCount + played.greatShiftCount + played.goodShiftCount + played.badShiftCount);
		// The end event reports the same cost time as the car's own performance data.
		Assert.Equal(played.costTime, end.myPerformance.costTime);
		// A replay sends no result, so no submit request was recorded.
		Assert.Null(Sent<ReqGCSubmitResult>());
	}
}
