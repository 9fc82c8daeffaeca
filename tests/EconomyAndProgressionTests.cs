/*
 * Checks purchases, daily rewards, tasks and ranks through the UI. Each test installs answers,
 * taps the menu's bottom bar, top bar or city bar, and waits with RunFramesUntil for the answer to
 * land. It then asserts both the screen and the UserProfile balances, reading private UI fields by
 * reflection through Field. Where the balance is short, a test checks that NoEnoughDialog shows
 * and nothing is sent. It does so by running one frame and asserting that the captured request is
 * still null. The VIP test switches billing on and reruns DRIAPHelper.Setup, then undoes both in a
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The economy's and the progression's jobs in a booted game, from the button the player taps where the screen opens
// (the menu's bottom bar, the top bar, the city bar) against the server stand-in.
public class EconomyAndProgressionTests : BootedGame
{
	/// <summary>
	/// Reads a private instance field by reflection. If the name is wrong, GetField returns null
	/// and GetValue throws NullReferenceException, so the test fails instead of reading a default.
	/// </summary>
	private static T Field<T>(object screen, string name)
	{
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	/// <summary>
	/// Looked up again on every use, so it always reaches the bottom panel that is current.
	/// </summary>
	private static MenuBottomPanelView bar { get { return Find<MenuBottomPanelView>(); } }

	/// <summary>
	/// Builds a main-category task whose Completed follows actual &gt;= target. For example
	/// MainTask(7, 3, 3) is complete and MainTask(8, 1, 4) is not. The reward is always 5 gold and
	/// 500 dollars.
	/// </summary>
	private static TaskDetail MainTask(int id, int actual, int target)
	{
		return new TaskDetail
		{
			TaskCategoryId = (int)TaskCategory.Main, TaskId = id, Completed = actual >= target,
			TaskInfo = new TaskInfo { Title = "Task " + id, Txt = "", HelpTxt = "", Gold = 5, Dollar = 500 },
			TargetList = new List<TaskVar> { new TaskVar { Actual = actual, Target = target } }
		};
	}

	[Fact]
	public void TheMonthCardsRewardOfToday()
	{
		// The refresh answer gives one card and an owned card with 12 days left. The use-today
		// answer gives new balances and marks today taken with 11 days left. Any other request
		// gets null.
		Answer<TBase>(req => req is IAPCardRefreshReq
			? new IAPCardRefreshRsp { Cards = new List<IAPCard> { new IAPCard { OrderId = "month_card", Type = IAPType.Gold, OriginalGet = 300, GotPerDay = 100, TotalDays = 30 } }, OwnCard = new OwnCardBean { ExpireDays = 12 } }
			: req is IAPCardUseTodayReq ? (TBase)new IAPCardUseTodayRsp { CurCoins = 200, CurCash = 5000, CurOwnCard = new OwnCardBean { ExpireDays = 11, TodayHasGot = true, SecondRemain = 3600 } } : null);

		Tap(bar.monthCardEntry);

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<MonthCardBuyDialog>()));
		MonthCardBuyDialog dialog = DialogManager.GetDialog<MonthCardBuyDialog>();
		// 3300 matches the answer's card: 300 up front plus 100 a day for 30 days, 300 + 100 × 30.
		Assert.StartsWith("3300 ", Field<NativeTextSprite>(dialog, "_totalAwardAmount").text);
		// Shown because the refresh answer carries an owned card.
		Assert.True(Field<GameObject>(dialog, "_hasBuyWrapper").activeSelf);
		Tap(Field<CommonButtonWithMask>(dialog, "_getButton"));

		Assert.True(RunFramesUntil(() => UserProfile.gold == 200));
		Assert.True(IAPCardsController.ownCard.TodayHasGot);
		Assert.Equal(11, IAPCardsController.ownCard.ExpireDays);
		// Once today's reward is taken, the get button can't be touched and the entry's tip is
		// hidden.
		Assert.False(Field<CommonButtonWithMask>(dialog, "_getButton").touchableObject.isTouchAble);
		Assert.False(Field<GameObject>(bar.monthCardEntry, "_tip").activeSelf);
	}

	[Fact]
	public void AVerifiedPurchaseRaisesTheVipLevel()
	{
		List<RequestVerifyIAP> sent = new List<RequestVerifyIAP>();
		Answer<TBase>(req =>
		{
			RequestVerifyIAP verify = req as RequestVerifyIAP;
			if (verify == null) return req is IAPCardRefreshReq ? new IAPCardRefreshRsp { Cards = new List<IAPCard> { new IAPCard { OrderId = "month_card", Type = IAPType.Gold } } } : null;
			sent.Add(verify);
			// The result follows the request's Consume flag. Consume false answers purchased but
			// not consumed; Consume true answers consumed. The later assert expects the client to
			// send false, then true.
			VerifyResult result = new VerifyResult { OrderItemId = "month_card", Result = verify.Consume ? IAPResult.PurchasedAndConsumed : IAPResult.PurchasedNotConsumed, AddGold = 300 };
			return new ResponseVerifyIAP { ResultList = new List<VerifyResult> { result }, VipLevel = 1, VipExp = 499, VipFavour = new VIPFavour { Level = 1, Gas = 5, CarPurchaseDiscount = 0.95 } };
		});
		// Captured before the answer, whose VipFavour Gas of 5 should raise fuel capacity by
		// exactly 5.
		int gold = UserProfile.gold, capacity = UserProfile.fuelCapacity;
		// With billing available and Setup rerun, the buy goes through AndroidIab. The finally
		// switches billing off and reruns Setup, so later tests start without it.
		AndroidIab.available = true;
		DRIAPHelper.Setup();
		try
		{
			// This test pays for the month card: the billing stand-in finds its purchase.
			AndroidIab.inventory.Add(new Purchase("month_card", "{\"productId\":\"month_card\"}", "signed"));
			Tap(bar.monthCardEntry);
			Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<MonthCardBuyDialog>()));

			Tap(Field<TouchableObject>(DialogManager.GetDialog<MonthCardBuyDialog>(), "_buyButton"));

			// The level-up dialog appears once the verify answer's VipLevel of 1 lands.
			Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<VIPLevelUpDialog>()));
		}
		finally
		{
			AndroidIab.available = false;
			DRIAPHelper.Setup();
		}
		// The signature "signed" given to the purchase reaches the first verify request's only
		// parameter.
		Assert.Equal(new[] { false, true }, sent.Select(r => r.Consume));
		Assert.Equal("signed", sent[0].Paras.Single().Signature);
		Assert.Equal(1, UserProfile.vipLevel);
		Assert.Equal(499, UserProfile.vipExp);
		Assert.Equal(capacity + 5, UserProfile.fuelCapacity);
		Assert.Equal(gold + 300, UserProfile.gold);
	}

	/// <summary>
	/// One chest of the given id for sale at the given gold cost.
	/// </summary>
	private static IllegalGoods Goods(long chest, int gold)
	{
		return new IllegalGoods { Item = new BagItem { ItemType = BagItemType.Chest, CompositeId = chest, Count = 1 }, PurchaseType = PurchaseType.Gold, Cost = gold };
	}

	[Fact]
	public void TheBlackMarketShowsRefreshesAndSells()
	{
		// The veteran has beaten the first city's fifth opponent, which opens the black market.
		Assert.True(bar.blackShop.gameObject.activeSelf);

		ReqIGoodsBuy bought = null;
		// Counts show requests, so the test can prove that opening the shop asked exactly once.
		int shows = 0;
		Answer<TBase>(req =>
		{
			if (req is ReqIGoodsShow)
			{
				shows++;
				return new RspIGoodsShow { GoodsList = new List<IllegalGoods> { Goods(101, 10) }, RefreshRemainTime = 600, RefreshCost = 20 };
			}
			// The refresh replaces the one good with two: chest 201 at 30 gold and chest 301 at
			// 500 gold. It leaves gold at 80.
			if (req is ReqIGoodsRefresh) return new RspIGoodsRefresh { GoodsList = new List<IllegalGoods> { Goods(201, 30), Goods(301, 500) }, RefreshRemainTime = 600, RefreshCost = 40, CurrentGold = 80, CurrentDollar = 5000 };
			bought = req as ReqIGoodsBuy;
			return bought == null ? null : new RspIGoodsBuy { CurrentGold = 50, CurrentDollar = 5000 };
		});

		Tap(bar.blackShop);
		BlackShopPanelView panel = null;
		// panel is assigned inside the wait, so it holds the view once the show answer's single
		// good is listed.
		Assert.True(RunFramesUntil(() => (panel = Find<BlackShopPanelView>()) != null && Field<List<GameObject>>(panel, "_items").Count == 1));
		Assert.Equal(1, shows);
		Tap(Field<CommonButton>(panel, "_refreshBtn"));
		Assert.True(RunFramesUntil(() => UserProfile.gold == 80 && Field<List<GameObject>>(panel, "_items").Count == 2));
		// The next refresh is now plus RefreshRemainTime's 600 seconds. The 590 lower bound allows
		// up to ten seconds between the answer and this check.
		Assert.InRange(BlackShopController.nextRefreshTargetTime, DateTime.Now.AddSeconds(590), DateTime.Now.AddSeconds(600));

		// Chest 201 is counted before buying the first refreshed good, so the buy can be checked
		// as exactly one more.
		int chests = BagController.FilterChests(-1).Where(c => c.id == 201).Sum(c => c.count);
		List<GameObject> items = Field<List<GameObject>>(panel, "_items");
		Tap(items[0].GetComponent<BlackShopChestItemView>());
		Assert.True(RunFramesUntil(() => UserProfile.gold == 50));
		// The buy names the good by its position in the list, here 0.
		Assert.Equal(0, bought.Index);
		Assert.True(Field<GameObject>(items[0].GetComponent<BlackShopChestItemView>(), "_soldOut").activeSelf);
		Assert.Equal(chests + 1, BagController.FilterChests(-1).Where(c => c.id == 201).Sum(c => c.count));

		bought = null;
		Tap(items[1].GetComponent<BlackShopChestItemView>());
		// The second good costs 500 gold against the 50 left, so the short-funds dialog shows
		// instead of a buy.
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		// One frame gives any request time to go out; bought staying null proves none was sent.
		RunFramesUntil(() => bought != null, 1);
		Assert.Null(bought);
		Assert.False(Field<GameObject>(items[1].GetComponent<BlackShopChestItemView>(), "_soldOut").activeSelf);
	}

	[Fact]
	public void FuelBoughtWithGoldAndTooLittleGold()
	{
		RequestBuyPower sent = null;
		Answer<RequestBuyPower>(req =>
		{
			sent = req;
			return new ResponseBuyPower { CurrentBalance = 90, CurrentPower = 7 };
		});
		// A raced tank: a full one greys out the fill button.
		UserProfile.fuel = 2;

		Tap(TopBarController.topBarNew.topBar.oilItem);
		Tap(Field<CommonButton>(DialogManager.GetDialog<NoEnoughFuelDialog>(), "_fillButton"));

		Assert.True(RunFramesUntil(() => UserProfile.fuel == 7));
		// The fill cost 10 gold; the balance of 90 and the fuel of 7 both come from the answer.
		Assert.Equal(10, sent.Cost);
		Assert.Equal(90, UserProfile.gold);

		sent = null;
		// 9 gold is below the 10 the fill costs, so the second fill shows NoEnoughDialog and sends
		// nothing, and fuel stays at 7.
		UserProfile.gold = 9;
		Tap(TopBarController.topBarNew.topBar.oilItem);
		Tap(Field<CommonButton>(DialogManager.GetDialog<NoEnoughFuelDialog>(), "_fillButton"));
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		RunFramesUntil(() => sent != null, 1);
		Assert.Null(sent);
		Assert.Equal(7, UserProfile.fuel);
	}

	[Fact]
	public void TheMainTasksProgressAndAward()
	{
		// The query holds task 7 at 3/3 under category 1. Collecting pays 5 gold and 500 dollars
		// and moves on to task 8 at 1/4.
		Answer<TBase>(req => req is ReqQueryTask
			? new RspQueryTask { CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, TaskDetail>> { { 1, new Dictionary<int, TaskDetail> { { 7, MainTask(7, 3, 3) } } } } }
			: req is ReqCollectTaskAward ? (TBase)new RspCollectTaskAward { Gold = 5, Dollar = 500, NextTaskDetail = MainTask(8, 1, 4) } : null);
		int gold = UserProfile.gold, dollars = UserProfile.dollor;

		Tap(bar.icons[MenuBottomPanelItemView.IconType.MainTaskIcon]);

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<MainTaskDialog>()));
		MainTaskDialog dialog = DialogManager.GetDialog<MainTaskDialog>();
		Assert.Equal("3/3", Field<NativeTextSprite>(dialog, "_progress").text);
		Tap(Field<CommonButtonWithMask>(dialog, "_getButton"));

		// The same dialog stays open and switches to the next task from the collect answer.
		Assert.True(RunFramesUntil(() => TaskData.mainTask.raw.TaskId == 8 && DialogManager.IsDialogVisible<MainTaskDialog>()));
		Assert.Equal(gold + 5, UserProfile.gold);
		Assert.Equal(dollars + 500, UserProfile.dollor);
		Assert.Equal("1/4", Field<NativeTextSprite>(dialog, "_progress").text);
		// The get button hides because 1 of 4 is not complete.
		Assert.False(Field<CommonButtonWithMask>(dialog, "_getButton").gameObject.activeSelf);
	}

	[Fact]
	public void TheLoginRewardOfTheDay()
	{
		RequestCollectLoginReward sent = null;
		Answer<RequestCollectLoginReward>(req =>
		{
			sent = req;
			return new ResponseCollectLoginReward { CurrentGold = 105, CurrentDollar = 6000 };
		});

		Tap(bar.icons[MenuBottomPanelItemView.IconType.EventIcon]);
		Tap(Field<TouchableObject>(bar.eventView, "_weekIcon"));
		Assert.True(DialogManager.IsDialogVisible<LoginRewardDialog>());
		Tap(Field<CommonButtonWithMask>(DialogManager.GetDialog<LoginRewardDialog>(), "_getButton"));

		Assert.True(RunFramesUntil(() => UserProfile.isLoginRewardCollected));
		// Day 0 and 1000 dollars are set by the client, since the answer carries neither. The
		// balances that follow come from the answer.
		Assert.Equal(0, sent.Day);
		Assert.Equal(1000, sent.Dollar);
		Assert.Equal(6000, UserProfile.dollor);
		Assert.Equal(105, UserProfile.gold);
		// Collecting day 0 leaves one kept login day, and the dialog closes.
		Assert.Equal(1, UserProfile.keepLoginDay);
		Assert.False(DialogManager.IsDialogVisible<LoginRewardDialog>());
	}

	[Fact]
	public void TheCityRanksWeeklyAward()
	{
		RequestCollectUserWeeklySortAward collected = null;
		// The player is rank 2 with 900 points, while rank 1 has only 300.
		UserRankBean me = new UserRankBean { Rank = 2, Point = 900, FriendInfo = new FriendInfo { UserId = UserProfile.userId, Name = "Racer" } };
		Answer<TBase>(req =>
		{
			if (req is RequestGetUserWeeklyRank) return new ResponseGetUserWeeklyRank { Detail = new TierSortDetail
			{
				TopRank = new List<UserRankBean> { new UserRankBean { Rank = 1, Point = 300, FriendInfo = new FriendInfo { UserId = 7 } }, me },
				SelfRankBean = me,
				UserAwardMap = new Dictionary<int, List<LeagueAward>> { { 1, new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 50 } } } },
				AwardCapacity = 10,
				PubAward = new UserSortAward { SelfAward = new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 50 } } }
			} };
			collected = req as RequestCollectUserWeeklySortAward;
			return collected == null ? null : new ResponseCollectUserWeeklySortAward { CurrentGold = 150, CurrentDollar = 5000, GotAward = new Award { Chest = new List<AwardStuff> { new AwardStuff { CompositeId = 201, Count = 2 } } } };
		});

		int chests = BagController.FilterChests(-1).Where(c => c.id == 201).Sum(c => c.count);
		Tap(Find<MenuUI>().rightEntryBar.selectCityBar.cityRankEntry);

		// The ?. keeps the wait false until the current tier's weekly rank exists.
		Assert.True(RunFramesUntil(() => CityRankData.GetRankWeekly(UserProfile.currentTier)?.topRank.Count == 2));
		CityRankWrapper rank = CityRankData.GetRankWeekly(UserProfile.currentTier);
		// The client's list puts the player's 900 first, the reverse of the answer's order.
		Assert.Equal(new[] { 900, 300 }, rank.topRank.Select(r => r.Point));
		Assert.True(CityRankData.hasWeeklyAward(UserProfile.currentTier));
		Tap(Field<CommonButtonWithMask>(Find<PersonalRankWeeklyControl>().weeklyPanel.awardPanel, "_getBtn"));

		Assert.True(RunFramesUntil(() => UserProfile.gold == 150));
		// The collect request carries Collect set to true, and the answer's two chests of id 201
		// are added to the bag.
		Assert.True(collected.Collect);
		Assert.Equal(chests + 2, BagController.FilterChests(-1).Where(c => c.id == 201).Sum(c => c.count));
	}

	[Fact]
	public void ADailyTasksAwardThatRaisesTheLevelShowsTheLevelUp()
	{
		TaskDetail task = new TaskDetail
		{
			TaskCategoryId = 2, TaskId = 21, Completed = true,
			TaskInfo = new TaskInfo { TypeId = 1, Title = "Task 21" },
			TargetList = new List<TaskVar> { new TaskVar { Actual = 3, Target = 3 } }
		};
		Answer<TBase>(req => req is ReqQueryTask
			? new RspQueryTask { CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, TaskDetail>> { { 2, new Dictionary<int, TaskDetail> { { 21, task } } } } }
			: req is ReqCollectTaskAward ? (TBase)new RspCollectTaskAward { Exp = 400, LvUpResult = new LvUpResult { CurrentLevel = 6, CurrentExp = 1600, AddedGold = 10 } } : null);
		// The booted player starts at level 5, which the level-up dialog shows first.
		Assert.Equal(5, UserProfile.level);

		Tap(bar.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon]);
		TaskItemView item = null;
		Assert.True(RunFramesUntil(() => (item = Find<TaskItemView>()) != null));
		Tap(Field<CommonButtonWithMask>(item, "_receiveBtn"));

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<LevelUpDialog>()));
		LevelUpDialog dialog = DialogManager.GetDialog<LevelUpDialog>();
		// The dialog opens on the old level 5 with the added gold, and its level text turns to 6
		// only after more frames.
		Assert.Equal("5", Field<NativeTextSprite>(dialog, "_levelText").text);
		Assert.Equal("10", Field<NativeTextSprite>(dialog, "_gold").text);
		Assert.Equal(6, UserProfile.level);
		Assert.True(RunFramesUntil(() => Field<NativeTextSprite>(dialog, "_levelText").text == "6"));
	}

	[Fact]
	public void TheNoticesDialogShowsTheTextNotices()
	{
		// No answer is installed: the single text notice comes from what the game holds after
		// boot.
		Tap(bar.icons[MenuBottomPanelItemView.IconType.EventIcon]);
		Tap(Field<TouchableObject>(bar.eventView, "_noticeIcon"));

		Assert.True(DialogManager.IsDialogVisible<PushDialog>());
		Assert.Equal(1, DialogManager.GetDialog<PushDialog>().count);
		PushLongMessageView notice = Find<PushLongMessageView>();
		Assert.Equal("Double cash weekend", Field<NativeRichText>(notice, "_description").text);
	}
}
