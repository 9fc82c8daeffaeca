/*
 * Exercises the profile rename and club features of a booted game by tapping the controls the
 * screens expose, reaching their private fields by reflection through Field. Answer stubs decide
 * what the server returns for each request. Tests that need membership first call LogOnInClub,
 * which rewrites the stored init response so that a fresh logon makes the player leader of club
 * 55; OpenClub then opens the club page on a chosen tab. Each test waits with RunFramesUntil for
 * the state the answer should produce. It then checks the requests the stubs recorded, along with
 * the profile, the club data and the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The player's social jobs in a booted game: the profile's rename and the club (its page, chat, gifts, weekly rank and
// its search, favors and leaving it), from the handlers the screens give their buttons, against the server stand-in.
public class SocialTests : BootedGame
{
	/// <summary>
	/// Reads a non-public instance field by name. GetField returns null for a misspelt or renamed
	/// field, so the test then stops on a null reference.
	/// </summary>
	private static T Field<T>(object screen, string name)
	{
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	private static ResponseGuildInfo Club(int id, string name)
	{
		// The player is owner and only member, with no pending requests; the empty proclaim and
		// default reputation levels give the views non-null values.
		return new ResponseGuildInfo
		{
			GuildInfo = new GuildInfo { GuildID = id, GuildName = name, GuildOwnerID = UserProfile.userId, Capacity = 20, Proclaim = "", BaseRepuLevel = new ReputationLevel() },
			GuildMembers = new List<FriendInfo> { new FriendInfo { UserId = UserProfile.userId, RepuLevel = new ReputationLevel() } },
			PendingRequests = new List<FriendInfo>()
		};
	}

	// The player logs on again as the leader of club 55 (the game data's GuildInfo holds it).
	private void LogOnInClub()
	{
		// The init response is held as raw JSON, so it is parsed, given the club and written back
		// before the logon runs again.
		JsonObject init = JsonNode.Parse(server.Player["ResponseInit"].GetRawText()).AsObject();
		init["GuildInfo"] = JsonSerializer.SerializeToNode(Club(55, "Night Owls"));
		server.Player["ResponseInit"] = JsonSerializer.SerializeToElement(init);
		// Repeats the logon's data request and game setup so that ClubData is rebuilt from the
		// changed init.
		LogonController.RequestServerData(data => LogonController.SetupGameData(data));
		Assert.True(RunFramesUntil(() => ClubData.myClub.hasClub));
	}

	// The club page from the menu's club entry, on its tab 0 (the club), 1 (the rank) or 2 (the favors).
	private ClubPanelView OpenClub(int tab)
	{
		Tap(Find<MenuUI>().leftEntryBar.clubEntry);
		// The tab is tapped only after both directors report the club main page.
		Assert.True(RunFramesUntil(() => MenuDirector.currentPage == MenuDirector.PageType.Club && ClubDirector.currentPage == ClubDirector.Page.Main));
		ClubPanelView page = Find<ClubControl>().view;
		// The tab index picks the matching unselected tab sprite.
		Tap(Field<Sprite[]>(page, "_tabUnSelected")[tab]);
		return page;
	}

	[Fact]
	public void ARenameCostsItsPriceAndTheAnswerSetsTheNext()
	{
		List<ReqUpdateName> sent = new List<ReqUpdateName>();
		Answer<ReqUpdateName>(req =>
		{
			sent.Add(req);
			// Charges what the request says it costs and makes the next rename 60 gold dearer, so
			// the two renames cost 0 and then 60.
			return new RspUpdateName { CurrentGold = UserProfile.gold - req.Cost, NextGoldCost = req.Cost + 60 };
		});
		Tap(TopBarController.topBarNew.topBar.playerInfoItem);
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<PlayerProfileDialog>()));
		PlayerProfileDialog profile = DialogManager.GetDialog<PlayerProfileDialog>();
		Action<string> rename = name =>
		{
			Field<UITextInput>(profile, "_editNameInputBox").text = name;
			Tap(Field<CommonButtonWithMask>(profile, "_editNameSaveBtn"));
		};

		rename("Speedy");
		Assert.True(RunFramesUntil(() => UserProfile.displayName == "Speedy"));
		rename("Nitro");
		Assert.True(RunFramesUntil(() => UserProfile.displayName == "Nitro"));
		Assert.Equal(new[] { 0, 60 }, sent.Select(r => r.Cost));
		// After paying 0 and 60 the player holds 40; the next price, 60 + 60 = 120, is stored and
		// shown in the profile.
		Assert.Equal(40, UserProfile.gold);
		Assert.Equal(120, EconomyData.updateNameGoldCost);
		Assert.Equal(120, Field<AwardView>(profile, "_editNamePrice").awardValue);

		// 40 gold is too little for the next rename, and an empty name can't be saved; neither is sent.
		rename("Ghost");
		// The shortfall opens the not-enough dialog at once, before any frame runs.
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		Field<UITextInput>(profile, "_editNameInputBox").text = "";
		Assert.False(Field<CommonButtonWithMask>(profile, "_editNameSaveBtn").touchableObject.isTouchAble);
		// A short wait whose result is ignored, so that a request sent by mistake would still be
		// counted before the count is checked.
		RunFramesUntil(() => sent.Count > 2, 1);
		Assert.Equal(2, sent.Count);
		Assert.Equal("Nitro", UserProfile.displayName);
	}

	[Fact]
	public void AClubCreatedForGoldEditedAndDisbanded()
	{
		// The stub echoes the requested name back as club 55's name.
		Answer<RequestCreateGuild>(req => Club(55, req.GuildName));
		// The rank tab's create button offers the price (below VIP 2).
		Action create = () => Tap(Field<CommonButtonWithMask>(OpenClub(1).clubSocialRankPanel.createClubPanel, "_createBtn"));
		create();
		// Confirming the price opens the create form; nothing is sent yet.
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton"));
		Assert.True(RunFramesUntil(() => Find<ClubCreateView>() != null));
		ClubCreateView form = Find<ClubCreateView>();
		Field<UITextInput>(form, "_inputBox").text = "Night Owls";
		Tap(Field<Sprite>(form, "_createButton"));

		Assert.True(RunFramesUntil(() => ClubData.myClub.hasClub && ClubDirector.currentPage == ClubDirector.Page.Main));
		Assert.Equal("Night Owls", ClubData.myClub.clubName);
		Assert.True(ClubController.isMeClubOwner);
		// The create price takes the player's gold to 0.
		Assert.Equal(0, UserProfile.gold);

		// The leader edits the bulletin and asks for approval to join.
		RequestConfigGuild config = null;
		Answer<RequestConfigGuild>(req => { config = req; return new ResponseStatus(); });
		ClubPanelView page = Find<ClubControl>().view;
		Tap(Field<CommonButtonWithMask>(page.clubBaseInfoPanel, "_leaderEditBtn"));
		Assert.True(RunFramesUntil(() => page.clubEditorPanel.gameObject.activeInHierarchy));
		Field<UITextInput>(page.clubEditorPanel, "_bulletinBoardContent").text = "Races at nine";
		// Tapping the verify toggle before saving is what makes the sent config ask for join
		// approval.
		Tap(Field<TouchableObject>(page.clubEditorPanel, "_needToVerifyTouch"));
		Tap(Field<Sprite>(page.clubEditorPanel, "_saveBtn"));
		Assert.True(RunFramesUntil(() => ClubDirector.currentPage == ClubDirector.Page.Main));
		Assert.True(config.NeedPermit);
		Assert.Equal("Races at nine", ClubData.myClub.rawGuildInfo.Proclaim);
		// The saved settings are read back through the club data and the controller, not only from
		// the request.
		Assert.True(ClubController.IsValidation);

		bool deleted = false;
		Answer<RequestDeleteGuild>(req => { deleted = true; return new ResponseStatus(); });
		// Reopens the editor, where the disband button lives, then confirms the warning.
		Tap(Field<CommonButtonWithMask>(page.clubBaseInfoPanel, "_leaderEditBtn"));
		Tap(Field<Sprite>(page.clubEditorPanel, "_disbandBtn"));
		Tap(Field<CommonButton>(DialogManager.GetDialog<WarningDialog>(), "_okButton"));
		Assert.True(RunFramesUntil(() => !ClubData.myClub.hasClub && MenuDirector.currentPage == MenuDirector.PageType.Main));
		Assert.True(deleted);

		// A new club costs 100 gold, and the player has none left.
		create();
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton"));
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		// form is the view from the first creation; the check shows it was not brought up again.
		Assert.False(form.gameObject.activeSelf);
	}

	[Fact]
	public void ClubChatSentFromTheDrawersClubTabAndReceivedThere()
	{
		LogOnInClub();
		List<string> log = new List<string>();
		// Lines are added and searched under one lock, because the log callback and the wait below
		// both touch the list.
		server.Log = line => { lock (log) log.Add(line); };
		Tap(TopBarController.topBarNew.topBar.chatItem);
		Assert.True(RunFramesUntil(() => Find<ChatControlPanelView>() != null));
		ChatControlPanelView drawer = Find<ChatControlPanelView>();
		// Tab 1 of the chat drawer is the club tab, whose panel must then be active.
		Tap(Field<Sprite[]>(drawer, "_tabs")[1]);
		ClubChatPanelView club = Field<ClubChatPanelView>(drawer, "_clubChatPanel");
		Assert.True(club.gameObject.activeInHierarchy);

		Field<UITextInput>(club, "inputText").text = "Meet at the docks";
		Tap(Field<Sprite>(club, "sendBtn"));
		// The match is on the sent message's text form and on club 55's channel, taken from the
		// logon.
		Assert.True(RunFramesUntil(() => { lock (log) return log.Any(l => l.Contains("IMMessage(Type: TopicMesage,Sender: " + UserProfile.userId + ",Text: Meet at the docks") && l.Contains("channel: 55")); }));
		// Sending clears the input box.
		Assert.Equal("", Field<UITextInput>(club, "inputText").text);

		IMMessage im = new IMMessage { Type = IMMessageType.TopicMesage, Sender = "7", channel = "55", Text = "On my way", messageId = 31, userInfo = new IMUser { Name = "Mate", RepuLevel = new ReputationLevel() } };
		// The message is serialized with the game's own protocol so that it arrives as a server
		// push.
		server.Push(7, game.getIndex(im), game.serialize(im));
		Assert.True(RunFramesUntil(() => ClubController.unreadCount == 1));
		// The row is found by the pushed messageId, 31.
		ClubChatMessageItemView row = Field<ClubChatMessagePanelView>(club, "clubUIBgAdaptation").FindMessageViewByID(31);
		Assert.Equal("On my way", row.Message);
		Assert.Equal("Mate", Field<NativeTextSprite>(row, "userName").text);
	}

	[Fact]
	public void ClubGiftsCollectedAndAnExpiredOneDiscarded()
	{
		LogOnInClub();
		List<ReqGetGuildIapGift> taken = new List<ReqGetGuildIapGift>();
		Answer<TBase>(req =>
		{
			// The count request reports two gifts; the list holds one valid gift started at 1000
			// and one invalid gift at 2000.
			if (req is ReqGuildIapGiftCnt) return new RspGuildIapGiftCnt { Count = 2, RemainTime = 600 };
			if (req is ReqListGuildIapGifts) return new RspListGuildIapGifts { GiftList = new List<StoreGuildIapGiftBean>
			{
				new StoreGuildIapGiftBean { StartTime = 1000, PayLv = 1, Valid = true, RemainSeconds = 3600 },
				new StoreGuildIapGiftBean { StartTime = 2000, PayLv = 2, Valid = false }
			} };
			if (!(req is ReqGetGuildIapGift)) return null;
			taken.Add((ReqGetGuildIapGift)req);
			// Only the first claim pays 15 gold and 2000 dollars; later answers return the
			// balances unchanged.
			return new RspGetGuildIapGift { CurrentGold = UserProfile.gold + (taken.Count == 1 ? 15 : 0), CurrentDollar = UserProfile.dollor + (taken.Count == 1 ? 2000 : 0) };
		});
		// Opens the club page on tab 0, whose base-info panel holds the gift bar.
		ClubData.tabIndexWhenShow = 0;
		Tap(Find<MenuUI>().leftEntryBar.clubEntry);
		Assert.True(RunFramesUntil(() => ClubController.giftCnt == 2));
		Tap(Field<TouchableObject>(Find<ClubControl>().view.clubBaseInfoPanel, "_giftBarTouch"));
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<ClubGiftDialog>()));
		ClubGiftItemView[] gifts = DialogManager.GetDialog<ClubGiftDialog>().GetComponentsInChildren<ClubGiftItemView>();
		int gold = UserProfile.gold, dollars = UserProfile.dollor;

		Tap(Field<CommonButton>(gifts[0], "_claimBtn"));
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<ClubGiftShow>()));
		Assert.Equal(gold + 15, UserProfile.gold);
		Assert.Equal(dollars + 2000, UserProfile.dollor);
		// The reward popup is dismissed before the second gift's delete button is tapped.
		Tap(DialogManager.GetDialog<ClubGiftShow>().mask);
		Tap(Field<CommonButton>(gifts[1], "_deleteBtn"));

		Assert.True(RunFramesUntil(() => ClubController.giftCnt == 0));
		// The claim and the discard both go out as ReqGetGuildIapGift; Delete tells them apart and
		// StartTime matches each to its gift.
		Assert.Equal(new[] { false, true }, taken.Select(t => t.Delete));
		Assert.Equal(new[] { 1000, 2000 }, taken.Select(t => t.StartTime));
		Assert.Equal(55, taken[1].GuildId);
		// Discarding the expired gift leaves the gold where the claim put it.
		Assert.Equal(gold + 15, UserProfile.gold);
		Assert.Empty(DialogManager.GetDialog<ClubGiftDialog>().GetComponentsInChildren<ClubGiftItemView>());
	}

	[Fact]
	public void TheClubsWeeklyRankAndItsAward()
	{
		LogOnInClub();
		Answer<ReqGetGuildWeeklyRank>(req => new RspGetGuildWeeklyRank
		{
			Season = 8, ExpireTime = 3600, AwardCapacity = 10,
			TopRank = new List<GuildInfo> { new GuildInfo { GuildID = 55, Point = 300, Rank = 2 }, new GuildInfo { GuildID = 9, Point = 900, Rank = 1 } },
			SelfInfo = new GuildInfo { GuildID = req.GuildId, Point = 300, Rank = 2 },
			GuildAwardMap = new Dictionary<int, LeagueAward> { { 2, new LeagueAward { Type = AwardType.Gold, Amount = 20 } }, { 1, new LeagueAward { Type = AwardType.Gold, Amount = 50 } } },
			PublishAward = new PublishGuildAward
			{
				SelfAward = new LeagueAward { Type = AwardType.Gold, Amount = 20 },
				TopInfos = new List<FriendInfo> { new FriendInfo { UserId = 7 }, new FriendInfo { UserId = UserProfile.userId } },
				TopAwards = new List<LeagueAward> { new LeagueAward { Type = AwardType.Gold, Amount = 12 }, new LeagueAward { Type = AwardType.Gold, Amount = 8 } }
			}
		});
		// The rank tab asks on show; the ended season's award can be collected once the answer is in.
		CommonButtonWithMask collect = Field<CommonButtonWithMask>(OpenClub(1).clubSocialRankPanel.rankAwardPanel, "_getBtn");

		// collect is taken before the answer arrives, and the test waits for it to become
		// touchable.
		Assert.True(RunFramesUntil(() => collect.touchableObject.isTouchAble));
		ClubWeeklyRankWrapper rank = ClubData.weeklyRank;
		// TopRank was given out of rank order, so the expected 9 then 55 shows the list is ordered
		// by rank.
		Assert.Equal(new[] { 9, 55 }, rank.topClubs.Select(c => c.GuildID));
		Assert.Equal(2, rank.myClubRank);
		// The award map's keys, 2 and 1, come back sorted as the award range.
		Assert.Equal(new[] { 1, 2 }, rank.clubAwardRange);
		Assert.True(ClubData.hasAward);
		// The expected 8 is the TopAwards entry at the player's place in TopInfos (index 1), not
		// SelfAward's 20.
		Assert.Equal(8, rank.selfAward.Amount);

		int gold = UserProfile.gold;
		// Answers the collect with the gold the award adds.
		Answer<RequestCollectGuildAward>(req => new ResponseCollectGuildAward { CurrentGold = gold + 8, CurrentDollar = UserProfile.dollor });
		Tap(collect);
		Assert.True(RunFramesUntil(() => UserProfile.gold == gold + 8));
	}

	[Fact]
	public void TheRankTabsSearchShowsTheClubFoundAndItsJoinButtonJoinsIt()
	{
		// Each club's rank equals its id, so the top list shows clubs 1 and 2.
		Func<int, string, GuildInfo> club = (id, name) => new GuildInfo { GuildID = id, GuildName = name, Rank = id, Capacity = 20, Proclaim = "", BaseRepuLevel = new ReputationLevel() };
		int joined = 0;
		Answer<TBase>(req =>
		{
			// There is no LogOnInClub here, so the player has no club and can join one; unmatched
			// requests get null.
			if (req is ReqGetGuildWeeklyRank) return new RspGetGuildWeeklyRank { Season = 8, ExpireTime = 3600, AwardCapacity = 10, TopRank = new List<GuildInfo> { club(1, "Night Owls"), club(2, "Red Line") }, GuildAwardMap = new Dictionary<int, LeagueAward>() };
			if (req is RequestQueryGuild query) return new ResponseGuildInfo { GuildInfo = club(query.GuildID, "Far Away") };
			if (req is RequestJoinGuild join) joined = join.GuildID;
			return null;
		});
		ClubSocialRankPanelView rank = OpenClub(1).clubSocialRankPanel;
		Assert.True(RunFramesUntil(() => rank.rankPanel.GetComponentsInChildren<ClubRankItemView>().Any(r => r.clubID == 2)));
		Tap(rank.rankPanel.GetComponentsInChildren<ClubRankItemView>().First(r => r.clubID == 2));
		// Tapping a rank row fills the info panel with that club's data without waiting for
		// frames.
		Assert.Equal("Red Line", Field<NativeTextSprite>(rank.clubInfoPanel, "_clubName").text);

		// Club 30 is outside the top list.
		Tap(Field<TouchableObject>(rank.rankPanel, "_searchButton"));
		Field<UITextInput>(rank.searchClubPanel, "_inputBox").text = "30";
		Tap(Field<CommonButtonWithMask>(rank.searchClubPanel, "_searchBtn"));
		// The search sends the typed id, and the answer's name shows in the same info panel.
		Assert.True(RunFramesUntil(() => Field<NativeTextSprite>(rank.clubInfoPanel, "_clubName").text == "Far Away"));
		Tap(Field<CommonButtonWithMask>(rank.clubInfoPanel, "_joinBtn"));
		Assert.True(RunFramesUntil(() => joined != 0));
		// The join button sends the searched club's id, not one from the top list.
		Assert.Equal(30, joined);
	}

	[Fact]
	public void TheFavorsTabListsTheHelpAndItsButtonGivesIt()
	{
		LogOnInClub();
		// mine has one of three helps done; mate is a request from user 7 for tyres.
		StoreGuildHelpBean mine = new StoreGuildHelpBean { CarType = 2, FinishCnt = 1, TotalCnt = 3, SimpleBean = new StoreGuildHelpSimpleBean { Assembly = CarAssembly.Engine, DestLevel = 3 } };
		StoreGuildHelpBean mate = new StoreGuildHelpBean { UserName = "Mate", CarType = 1, SimpleBean = new StoreGuildHelpSimpleBean { UserId = 7, Assembly = CarAssembly.Tires, DestLevel = 2 } };
		int dollars = UserProfile.dollor;
		Answer<TBase>(req =>
		{
			if (req is ReqGuildHelpList) return new RspGuildHelpList { MyNeeds = new List<StoreGuildHelpBean> { mine }, MatesNeeds = new List<StoreGuildHelpBean> { mate }, TotalAwardCash = 300, TotalMatesNeedCnt = 1 };
			return req is ReqGiveGuildHelp ? new RspGiveGuildHelp { CurrentGold = UserProfile.gold, CurrentDollar = dollars + 300, MatesBeanList = new List<StoreGuildHelpBean>() } : null;
		});
		ClubSocialFavorsPanelView favors = OpenClub(2).clubSocialFavorsPanel;
		// The first mate slot is taken before the list arrives, so the same component is checked
		// again after helping.
		Component slot = favors.GetClubmateNeedsItemAtIndex(0);

		Assert.True(RunFramesUntil(() => favors.GetComponentsInChildren<MyNeedsItemView>().Length == 1));
		// The name for car type 2 comes from the game's car data.
		Assert.Equal("Hatch", Field<NativeTextSprite>(favors.GetComponentsInChildren<MyNeedsItemView>()[0], "_carName").text);
		Assert.Equal("Mate", Field<NativeTextSprite>(slot, "_playerName").text);
		// With only one mate need, the second slot stays hidden.
		Assert.False(favors.GetClubmateNeedsItemAtIndex(1).gameObject.activeSelf);

		Tap(Field<CommonButtonWithMask>(favors, "_helpBtn"));
		// The help pays the 300 dollars the answer reports, the same as TotalAwardCash.
		Assert.True(RunFramesUntil(() => UserProfile.dollor == dollars + 300));
		// The answer's empty mate list hides the slot that was served.
		Assert.False(slot.gameObject.activeSelf);
	}

	[Fact]
	public void AMemberLeavesTheClubFromItsMemberList()
	{
		LogOnInClub();
		bool quit = false;
		Answer<RequestQuitGuild>(req => { quit = true; return new ResponseStatus(); });
		OpenClub(0);
		// The leave button sits on tab 0's member list and asks for confirmation first.
		Tap(Field<Sprite>(Find<ClubMemberController>(), "leaveBtn"));
		Tap(Field<CommonButton>(DialogManager.GetDialog<WarningDialog>(), "_okButton"));

		// Waits for both the quit request and the cleared club.
		Assert.True(RunFramesUntil(() => quit && !ClubData.myClub.hasClub));
	}
}
