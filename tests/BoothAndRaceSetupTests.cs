using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// Buying a car in the booth, the 3v3 season rank and its award, and the props picked before a race, in a booted game
// from the buttons the player taps, against the server stand-in.
public class BoothAndRaceSetupTests : BootedGame
{
	// The 3v3 page stack as a new start has it (a relogon resets it so).
	public override void Dispose()
	{
		Race3v3Data.Reset();
		base.Dispose();
	}

	private static T Field<T>(object screen, string name)
	{
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	private static List<byte> Levels()
	{
		return new List<byte> { 0, 0, 0, 0, 0, 0, 0 };
	}

	[Fact]
	public void ACarBoughtForGoldWithTheVipDiscountIsDeliveredAtOnce_AndForCashOnlyWithEnoughCash()
	{
		List<RequestBuyCar> sent = new List<RequestBuyCar>();
		Answer<TBase>(req =>
		{
			RequestBuyCar buy = req as RequestBuyCar;
			if (buy == null) return req is RequestPickupCar ? new ResponsePickupCar() : null;
			sent.Add(buy);
			return new ResponseBuyCar { Success = true, CurrentBalance = 10, DeliverInfo = new CarDeliverInfo { BoughtCar = new CarInfo { Uuid = "car-" + buy.CarId, Type = (short)buy.CarId, Level = Levels() }, InstantDeliverCost = 5 } };
		});
		UserProfile.UpdateVIPLevel(new VIPFavour { CarPurchaseDiscount = 0.6 }, 2);
		Tap(Find<MenuUI>().rightEntryBar.dealerShipBt);
		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.Booth && Find<BoothBuyButton>() != null));
		BoothBuyButton buttons = Find<BoothBuyButton>();
		// The booth's car list on the first city's cars: Coupe, Hatch (car 2), Roadster (car 23), Sedan (car 24).
		UIContainer cars = Field<UILandscapeListDefalutController>(Find<BoothBottomList>().GetTab(0), "_list").container;

		// Car 2 costs 150 gold, 90 with the discount; the player has 100. Its delivery has no time left, so it is
		// picked up at once.
		Tap(cars[1]);
		Tap(buttons.buyButtonGold);
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton"));
		Assert.True(RunFramesUntil(() => GarageProfile.FindCar(2) != null));
		Assert.Equal(PurchaseType.Gold, sent[0].PurchaseType);
		Assert.Equal(90, sent[0].Cost);
		Assert.Equal(10, UserProfile.gold);
		Assert.False(DeliverController.hasDeliver);

		// Car 24 costs 12000 cash, 7200 with the discount; the player has 5000.
		Tap(cars[3]);
		Tap(buttons.buyButtonDollar);
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		Assert.Single(sent);
		Tap(cars[2]);
		Tap(buttons.buyButtonDollar);
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton"));
		Assert.True(RunFramesUntil(() => GarageProfile.FindCar(23) != null));
		Assert.Equal(PurchaseType.Dollar, sent[1].PurchaseType);
		Assert.Equal(4800, sent[1].Cost);
		Assert.Equal(10, UserProfile.dollor);
	}

	[Fact]
	public void TheEnded3v3SeasonsRankAndCollectingItsAward()
	{
		FriendInfo me = new FriendInfo { UserId = UserProfile.userId, Name = "Me" };
		ReqCollectUserVs3SortAward collect = null;
		Answer<TBase>(req =>
		{
			if (req is ReqRacingInfo) return new RspRacingInfo { Vs3Info = new RacingInfo { ConfigHeader = new RacingInfoHeader { Type = RacingType.Vs3 }, StoreInfo = new StoreRacingInfo { RaceStatus = RacingStatus.ToAward, SecondRemain = 3600 } } };
			if (req is ReqVs3Join) return new RspVs3Join { CarList = new List<CarInfo>(), OppUserList = new List<VsUserBean> { new VsUserBean { UserID = 7, Name = "Rival" } }, Rank1Award = new List<LeagueAward>(), ToolList = new Dictionary<Vs3ToolType, List<Vs3ToolInfo>>(), UserTools = new Dictionary<Vs3ToolType, UserTool>() };
			if (req is ReqGetUserVs3Rank) return new RspGetUserVs3Rank { Detail = new TierSortDetail
			{
				TopRank = new List<UserRankBean> { new UserRankBean { FriendInfo = me, Rank = 2, Point = 40 }, new UserRankBean { FriendInfo = new FriendInfo { UserId = 7 }, Rank = 1, Point = 90 } },
				SelfRankBean = new UserRankBean { FriendInfo = me, Rank = 2, Point = 40 },
				UserAwardMap = new Dictionary<int, List<LeagueAward>> { { 1, new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 80 } } }, { 2, new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 50 } } } },
				PubAward = new UserSortAward { SelfAward = new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 50 } } }
			} };
			collect = req as ReqCollectUserVs3SortAward;
			return collect == null ? null : new RspCollectUserVs3SortAward { CurrentGold = 150, CurrentDollar = 5200, CurrentIllegalCoin = 7, GotAward = new Award { Chest = new List<AwardStuff> { new AwardStuff { CompositeId = 101, Count = 1 } } } };
		});
		// The 3v3 season the game asks for at logon has ended; the menu builds its race cards anew on a change of city.
		bool leagues = false;
		LeagueData.Instance.ReqFromServer(() => leagues = true);
		Assert.True(RunFramesUntil(() => leagues));
		MenuControl.ChangeTier(UserProfile.currentTier);

		Tap(Card<MenuRace3v3EntryView>());

		Assert.True(RunFramesUntil(() => Race3v3Data.rankInfo != null));
		Assert.Equal(Race3v3Director.PageType.Rank, Race3v3Director.currentPage);
		Assert.Equal(new[] { 7, UserProfile.userId }, Race3v3Data.rankInfo.topRank.Select(r => r.FriendInfo.UserId));
		Assert.Equal(2, Race3v3Data.racingInfo.myRank);
		Assert.Equal(new[] { 1, 2 }, Race3v3Data.rankInfo.awardRange);
		Component collectButton = Field<Component>(Find<Race3v3RankControlPanelView>(), "_collectButton");
		Assert.True(collectButton.gameObject.activeSelf);
		int chests = BagController.totalCount;

		Tap(collectButton);

		Assert.True(RunFramesUntil(() => UserProfile.gold == 150));
		Assert.True(collect.Collect);
		Assert.Equal(5200, UserProfile.dollor);
		Assert.Equal(7, UserProfile.blackCoin);
		Assert.Equal(chests + 1, BagController.totalCount);
	}

	[Fact]
	public void PropsPickedBeforeAPvpRaceAddUpToTheirTiersPrices()
	{
		Answer<TBase>(req => req is ReqGetRandomAvatars ? new RspGetRandomAvatars { RandomList = new List<string>() } : new RspGCSearchOpp
		{
			CurrentDollar = 4900,
			Challengee = new GloryChallenger { Basic = new GCUserBasic { UserId = 7, Name = "Rival", RepuLevel = new ReputationLevel() }, Record = new GCTierRecord() },
			OppReplayData = new CarReplayData { CarID = 1, Level = Levels() },
			AwardPair = new GCAwardPair { ChallengeBean = new GCAwardBean() }
		});
		Tap(Card<MenuPVPEntryView>());
		Assert.True(RunFramesUntil(() => PVPController.hasOpponent));
		// What the search page does once its radar sweep reaches the rival's avatar (a 2-D trigger the engine stand-in
		// doesn't raise).
		PVPDirector.ToPage(PVPDirector.PageType.Challenge);
		Tap(Field<CommonButton>(Find<PVPChallengePanel>(), "_raceBtn"));
		Assert.Equal(PVPDirector.PageType.Props, PVPDirector.currentPage);
		EliminationPropsPanelView panel = Find<EliminationPropsPanelView>();
		Dictionary<ToolType, EliminationPropsItemView> items = Field<Dictionary<ToolType, EliminationPropsItemView>>(panel, "_propsItems");

		// Tier 0 prices (player.json): ECU 5 gold, wheel 5 gold, fuel 2 gold; the car has no nitro.
		Tap(items[ToolType.ECU]);
		Tap(items[ToolType.Wheel]);
		Tap(items[ToolType.Fuel]);
		Tap(items[ToolType.ECU]);

		Assert.Equal(7, PropsController.totalGoldPrice);
		Assert.Equal(0, PropsController.totalDollarPrice);
		Assert.Equal(7, Field<AwardView>(panel, "_gold").awardValue);
		Assert.False(items[ToolType.NitroCount].GetComponentsInChildren<TouchableObject>(true).Single().isTouchAble);
	}
}
