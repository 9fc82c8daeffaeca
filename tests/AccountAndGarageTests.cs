/*
 * Drives a booted game through account and garage flows by tapping real buttons, reaching private
 * fields by reflection, then checks the profile, the controllers and the requests the server got.
 * A test that talks to the server first installs a handler through Answer, which records or
 * inspects requests and returns prepared responses. ListServers, run from the base constructor,
 * starts a second MessageServer before the version server starts, and Dispose stops it after the
 * base teardown. The helpers build on each other: OpenAccount opens the settings first, and
 * BackOnTheMenu waits for a new logon, counting only levels loaded after a count taken before the
 * tap.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using GameServer;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.UniqueCode;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// The account (init data, server choice, Google+ binding, transfer code) and the garage (tuning, paint, plate, photo
// mode, a visit) in a booted game, from the buttons the player taps where the screens open on blank art, against the
// server stand-in.
public class AccountAndGarageTests : BootedGame
{
	// A second game server, the other entry of the settings' server list; its player is named apart.
	private readonly MessageServer other = new MessageServer { Log = line => { } };

	/// <summary>
	/// This works from the base constructor because C# runs derived field initializers before the
	/// base constructor, so other already exists. The second server gets a copy of the first's
	/// player dictionary with only ResponseInit replaced, so the player's name is the one
	/// difference.
	/// </summary>
	protected override void ListServers(List<string> more)
	{
		// Parsing into a mutable JsonObject lets one nested value change while the JsonElement
		// kept in server.Player stays as it was.
		JsonObject init = JsonNode.Parse(server.Player["ResponseInit"].GetRawText()).AsObject();
		init["User"]["Name"] = "Racer on 2";
		other.Player = new Dictionary<string, JsonElement>(server.Player) { ["ResponseInit"] = JsonSerializer.SerializeToElement(init) };
		other.Start(0);
		// Added after the game server, this entry becomes the second of two in the server list,
		// which the server-choice test taps and then expects as server id 2.
		more.Add("127.0.0.1:" + other.Port);
	}

	public override void Dispose()
	{
		// The base teardown disconnects the game before this second server is stopped.
		base.Dispose();
		other.Stop();
	}

	/// <summary>
	/// GetField returns null for a wrong name, so GetValue then throws a NullReferenceException; a
	/// wrong T throws an InvalidCastException.
	/// </summary>
	private static T Field<T>(object screen, string name)
	{
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	// The game logs on again and is back on the menu (loaded after the given number of levels).
	private bool BackOnTheMenu(int levels)
	{
		// The start index limits the search to levels loaded after the count the caller took, so
		// the boot's own "menu" load does not count; 30 seconds leaves time for a full logon.
		return RunFramesUntil(() => EngineHost.levelsLoaded.IndexOf("menu", levels) >= 0 && SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Main && !DialogManager.IsDialogVisible<BootstrapLoading>(), 30);
	}

	private SettingPanelView OpenSettings()
	{
		Tap(Field<CommonButtonWithMask>(TopBarController.topBarNew.topBar.settingBackItem, "_settingBtn"));
		// The settings dialog is waited for over frames, while OpenAccount checks the account
		// dialog right after its tap.
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<SettingPanelView>()));
		return DialogManager.GetDialog<SettingPanelView>();
	}

	private AccountDialog OpenAccount()
	{
		Tap(Field<CommonButtonWithMask>(OpenSettings(), "_accountButton"));
		Assert.True(DialogManager.IsDialogVisible<AccountDialog>());
		return DialogManager.GetDialog<AccountDialog>();
	}

	private void OpenGarage()
	{
		Tap(Find<MenuUI>().leftEntryBar.garageEntry);
		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Entry));
	}

	[Fact]
	public void TheInitDataReachesTheProfileTheGarageAndTheControllers()
	{
		// The expected numbers come from the player data's init response; each assertion reads a
		// different table or controller that the logon filled.
		Assert.True(LogonController.isInitDataCompleted);
		Assert.Equal("Racer", UserProfile.displayName);
		Assert.Equal(new[] { 100, 5000, 10, 5 }, new[] { UserProfile.gold, UserProfile.dollor, UserProfile.fuel, UserProfile.level });
		Assert.Equal("car-1", UserProfile.equipedCar.uuid);
		Assert.Equal(new[] { 20, 100, 30, 60, 5 }, new[] { EconomyData.designPlateCost, EconomyData.createClubCost, BagController.capacity,
			UpgradeMasterData.GetGoldCost(1, CarAssembly.Engine, 2), EconomyData.GetKeepLoginAward(2).Gold });
		Assert.Equal(1500, RacingPropsData.GetToolInfo((ToolType)1).Prices[2]);
		Assert.NotNull(GiftPackageController.FindPackageByGiftID(2));
		Assert.Equal(5, CareerData.GetCareerInTier(0).unlockNpcIndex);

		// A logon whose discount info holds no car list (no car on sale) still sets up what comes after it. A decal's
		// discount is found by its whole id.
		JsonObject init = JsonNode.Parse(server.Player["ResponseInit"].GetRawText()).AsObject();
		// Replacing DiscountInfo with a decal-only object leaves no car list, so hasCarSale must
		// come out false, and the decal is found by the whole id 300.
		init["DiscountInfo"] = new JsonObject { ["Decals"] = new JsonObject { ["300"] = new JsonObject { ["Id"] = 300, ["Discount"] = 0.5, ["RemainSeconds"] = 60 } } };
		// Renumbering the second package to 3 marks the new data: FindPackageByGiftID(3) succeeds
		// only once this second setup has run, which the wait below relies on.
		init["GiftPackages"]["Packages"][1]["PackageId"] = 3;
		server.Player["ResponseInit"] = JsonSerializer.SerializeToElement(init);
		LogonController.RequestServerData(data => LogonController.SetupGameData(data));
		Assert.True(RunFramesUntil(() => GiftPackageController.FindPackageByGiftID(3) != null));
		Assert.False(DiscountController.hasCarSale);
		Assert.Equal(0.5, DiscountController.FindDecalItem(300).Discount);
	}

	[Fact]
	public void AnotherServerChosenInTheSettingsIsLoggedOnTo()
	{
		Tap(Field<CommonButtonWithMask>(OpenSettings(), "_changeServerBtn"));
		ServersDialogView view = DialogManager.GetDialog<ServersDialogView>();
		List<ServerItemView> items = Field<List<ServerItemView>>(view, "_serverList");
		// Two entries: the game server and the one ListServers added.
		Assert.Equal(2, items.Count);

		Tap(items[1]);
		// Taken before the go button, so only a menu load caused by the switch satisfies
		// BackOnTheMenu.
		int levels = EngineHost.levelsLoaded.Count;
		Tap(Field<TouchableObject>(view, "_goButton"));

		Assert.True(BackOnTheMenu(levels));
		Assert.Equal(2, ServerGate.defaultServerID);
		Assert.Equal("Racer on 2", UserProfile.displayName);
	}

	[Fact]
	public void AGooglePlusAccountIsBoundAndItsAwardCollected()
	{
		List<TBase> sent = new List<TBase>();
		// Every request is recorded; a BindRequest is answered with its own Guid, an award request
		// with 110 gold, and anything else gets no reply.
		Answer<TBase>(req =>
		{
			sent.Add(req);
			if (req is BindRequest) return new BindResponse { Guid = ((BindRequest)req).Guid };
			return req is ReqAwardAction ? new RspAwardAction { CurrentGold = 110, CurrentCash = 5000 } : null;
		});
		AccountDialog dialog = OpenAccount();
		// The player signs in to Google+ on the device.
		PlusPlugin.playerID = "g-42";
		// The sign-in is revoked in finally so it does not stay set for later tests even when the
		// wait fails.
		try
		{
			Tap(Field<CommonButtonWithMask>(dialog, "_googleplusButton"));

			// Gold goes from the boot's 100 to 110 only through the award response, so this wait
			// covers both the bind and the award.
			Assert.True(RunFramesUntil(() => UserProfile.gold == 110));
		}
		finally { PlusPlugin.RevokeAccessAndDisconnect(); }
		// The bind carries the current GUID and the signed-in id, and the award asks for 10 gold,
		// matching the step from 100 to 110.
		Assert.Equal(new[] { "BindRequest(Guid: " + LogonController.GUID + ",Type: GooglePlus,Code: g-42)", "ReqAwardAction(Action: BindGooglePlus,Gold: 10)" }, sent.Select(r => r.ToString()));
		Assert.Equal("g-42", LogonController.GooglePlusCode);
		Assert.True(UserProfile.isGooglePlusEverBind);
	}

	[Fact]
	public void AnAccountCodeIsGivenAndAWrongOneRefusedAndTheRightOneLoadsItsAccount()
	{
		Answer<TBase>(req =>
		{
			if (req is ReqCodeFromOldEq) return new RspCodeFromOldEq { Code = "K7Q2X9", RemainSeconds = 600 };
			// A code the server knows answers the account it was given for; another answers no success.
			return req is ReqUseCodeOnNewEq ? (((ReqUseCodeOnNewEq)req).Code == "K7Q2X9" ? new RspUseCodeOnNewEq { Success = true, Guid = "old-device" } : new RspUseCodeOnNewEq()) : null;
		});
		AccountDialog dialog = OpenAccount();
		RevelanceView link = Field<RevelanceView>(dialog, "_revelanceView");
		Tap(link.revelanceButton);
		Tap(link.generateCodeButton);
		// The code appears in the view only after the response arrives, so frames run until it
		// does.
		Assert.True(RunFramesUntil(() => link.code.text == "K7Q2X9"));

		// On the new device: the account dialog again, the code typed in.
		Tap(Field<CommonButton>(dialog, "_closeButton"));
		link = Field<RevelanceView>(OpenAccount(), "_revelanceView");
		Tap(link.revelanceButton);
		Tap(link.enterCodeButton);
		// Differs from the issued code in its last character, so the handler returns an empty
		// response without success and the game warns.
		link.inputBox.text = "K7Q2X8";
		Tap(link.enterSureButton);
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		WarningDialog warning = DialogManager.GetDialog<WarningDialog>();
		Assert.Equal("This link code is invaild.", Field<NativeTextSprite>(warning, "_warning").text);
		Tap(Field<CommonButton>(warning, "_okButton"));
		// Saved before the right code is entered, to show later that a different account was
		// loaded.
		int userId = UserProfile.userId;

		link.inputBox.text = "K7Q2X9";
		Tap(link.enterSureButton);
		// The right code also shows a WarningDialog first; the new logon starts only after its OK.
		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		int levels = EngineHost.levelsLoaded.Count;
		// The handler is cleared before the OK, so the logon's requests no longer pass through it.
		server.Answer = null;
		Tap(Field<CommonButton>(DialogManager.GetDialog<WarningDialog>(), "_okButton"));

		Assert.True(BackOnTheMenu(levels));
		Assert.Equal("old-device", LogonController.GUID);
		Assert.NotEqual(userId, UserProfile.userId);
	}

	[Fact]
	public void ATuningRollIsConfirmedOntoTheCarAndTooLittleCashRollsNothing()
	{
		OpenGarage();
		CarProfile car = GarageController.displayCar;
		// A car whose nitro is at the top level, where tuning starts.
		for (int i = 0; i < CarProfile.MaxLevel; i++) car.IncreaseLevel(CarAssembly.Nitro);
		// Gold at boot, which the responses hand back unchanged after the slot and minus the
		// 5-gold confirm cost.
		int gold = UserProfile.gold;
		List<TBase> sent = new List<TBase>();
		Answer<TBase>(req =>
		{
			sent.Add(req);
			if (req is ReqCalibrateInit) return new RspCalibrateInit { CashCost = 300, GoldCost = 5 };
			// Cash drops to 250 here, below the init's 300 cash cost, which is why the second roll
			// at the end fails.
			if (req is ReqCalibrateSlot) return new RspCalibrateSlot { CurrentGold = gold, CurrentCash = 250 };
			return req is ReqCalibrateComfirm ? new RspCalibrateComfirm { CurrentGold = gold - 5, CurrentCash = 250, NewGoldCost = 8 } : null;
		});
		// The upgrade page opens on the part picked last: the body, as at a new start (not a part another test left).
		GarageController.SelectAssembly(CarAssembly.Body);
		GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
		Tap(Find<GarageUI>().bottomBar.buttonMap[CarAssembly.Nitro]);
		Tap(Field<CommonButton>(Find<AdjustEntryPanelView>(), "_adjustBtn"));
		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Adjust));

		Tap(Field<CommonButton>(Find<AdjustRollPanelView>(), "_rollBtn"));
		Assert.True(RunFramesUntil(() => AdjustController.status == AdjustStatus.Selected));
		// The value is in no response, so the game itself produces it; the confirm request carries
		// it back as both Value and CheckSum.
		int value = AdjustController.currentItemValue;
		Assert.InRange(value, 400, 1600);
		Tap(Field<CommonButton>(Find<AdjustBottomPanelView>(), "_confrimBtn"));
		Assert.True(RunFramesUntil(() => AdjustController.status == AdjustStatus.Contirmed));

		// The tuning adds value divided by 1000, so a roll of 850 adds 0.85, compared to three
		// decimal places.
		Assert.Equal(value / 1000f, car.GetAssemblyOptimizeAdd(CarAssembly.Nitro), 3);
		Assert.Equal(1, car.GetOptimizeCount(CarAssembly.Nitro));
		// Gold comes from the confirm response, cash 250 from the slot response, and the next
		// confirm cost 8 from NewGoldCost.
		Assert.Equal(new[] { gold - 5, 250, 8 }, new[] { UserProfile.gold, UserProfile.dollor, AdjustController.confirmCost });
		Assert.Equal(new[] { "ReqCalibrateInit(Assembly: Nitro,Tier: 0,OptimizeCount: 0)", "ReqCalibrateSlot(Cost: 300,Tier: 0)",
			"ReqCalibrateComfirm(CarUuid: car-1,Tier: 0,Assembly: Nitro,Cost: 5,Value: " + value + ",CheckSum: " + value + ")" }, sent.Select(r => r.ToString()));

		// With 250 cash against a 300 cost the game shows NoEnoughDialog, and the count staying at
		// three proves no request went out.
		Tap(Field<CommonButton>(Find<AdjustRollPanelView>(), "_rollBtn"));
		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		Assert.Equal(3, sent.Count);
	}

	[Fact]
	public void APaintSavedInTheGarageStaysOnTheCar()
	{
		OpenGarage();
		CarProfile car = GarageController.displayCar;
		Color paint = car.Constant.avaliableColor[0].color;
		RequestDesignCar sent = null;
		// Only design requests get an answer, reporting 4900 dollars, 100 below the boot's 5000.
		Answer<RequestDesignCar>(req =>
		{
			sent = req;
			return new ResponseDesignCar { Success = true, CurrentGold = UserProfile.gold, CurrentDollar = 4900 };
		});
		GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal);
		Tap(Find<DesignColorItemView>());
		// The order list's OK button is found by its child name.
		Tap(Find<GarageOrderList>().transform.Find("OK"));

		Assert.True(RunFramesUntil(() => UserProfile.dollor == 4900));
		Assert.Equal("car-1", sent.Uuid);
		Assert.Equal(OperatorUtil.ColorToInt(paint), sent.Color);
		// Back on the entry page, where an unsaved paint is undone.
		GaragePageController.Back();
		Assert.Equal(paint, car.color);
		Assert.True(car.ContainsColor(paint));
	}

	[Fact]
	public void APlateSavedInTheGarageIsPaidAndShownOnTheCar()
	{
		OpenGarage();
		RequestModifyPlate sent = null;
		Answer<RequestModifyPlate>(req =>
		{
			sent = req;
			// The response takes the request's own Cost off the gold, so 100 minus the 20 plate
			// cost leaves the 80 checked below.
			return new ResponseModifyPlate { CurrentGold = UserProfile.gold - req.Cost, CurrentDollar = UserProfile.dollor };
		});
		// The plate page (its garage buttons, GarageDesignBtns, hide themselves and no code shows them).
		GaragePageController.ToPage(GaragePageController.PageType.DesignLicense);
		GarageLicenseDesign editor = Find<GarageLicenseDesign>();
		Field<UITextInput>(editor, "_input").text = "RACER 1";
		Tap(Field<CommonButton>(editor, "_saveButton"));
		// Saving asks for the price first; the request is sent only after the PriceDialog's OK.
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton"));

		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Entry));
		Assert.Equal(new object[] { PurchaseType.Gold, 20, "car-1", "RACER 1" }, new object[] { sent.PurchaseType, sent.Cost, sent.CarUuid, sent.Text });
		Assert.Equal(80, UserProfile.gold);
		Assert.Equal("RACER 1", GarageController.displayCar.licenseText);
	}

	[Fact]
	public void ATapOnTheCarOpensPhotoModeAndAnotherClosesIt()
	{
		OpenGarage();
		GarageTouch car = Find<GarageTouch>();

		// The same touch surface toggles: one tap opens photo mode, the next returns to the entry
		// page and removes the photo view.
		Tap(car);
		Assert.Equal(GaragePageController.PageType.TakePhoto, GaragePageController.currentPage);
		Assert.NotNull(Find<TakePhotoView>());
		Tap(car);
		Assert.Equal(GaragePageController.PageType.Entry, GaragePageController.currentPage);
		Assert.Null(Find<TakePhotoView>());
	}

	[Fact]
	public void AnotherPlayersGarageIsVisitedAndItsCarLiked()
	{
		ReqPraiseCar praised = null;
		Answer<TBase>(req =>
		{
			// Only a garage request for user 7 gets an answer; its PraiseNum 7 is the like count
			// shown before the tap.
			if (req is RequestOtherGarage && ((RequestOtherGarage)req).UserId == 7)
				return new ResponseOtherGarage { User = new UserInfo { UserId = 7, Name = "Mia" }, EquipedCar = new CarInfo { Uuid = "car-7", Type = 2, Level = new List<byte> { 0, 1, 2, 3, 4, 5, 0 }, PraiseNum = 7 } };
			// Any other request is tried as a praise; only ReqPraiseCar gets a reply, 8 likes, the
			// count expected after the tap.
			praised = req as ReqPraiseCar;
			return praised != null ? new RspPraiseCar { PraiseNum = 8 } : null;
		});

		// The visit starts through SceneController directly, with no button tap.
		SceneController.ToOtherGarage(7);

		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Friend));
		Assert.Equal(SceneController.Type.FriendHome, SceneController.current);
		Assert.Equal("car-7", GarageController.displayCar.uuid);
		Assert.Equal(5, GarageController.displayCar.GetLevel(CarAssembly.GearBox));
		FriendGarageBtns buttons = Find<FriendGarageBtns>();
		NativeTextSprite likes = Field<NativeTextSprite>(buttons, "_appreciateCount");
		Assert.Equal("7", likes.text);
		Tap(Field<TouchableObject>(buttons, "_appreciateBtn"));
		// The label changes only when the praise response arrives, so frames run until it reads 8.
		Assert.True(RunFramesUntil(() => likes.text == "8"));
		Assert.Equal("ReqPraiseCar(UserId: 7,CarUuid: car-7)", praised.ToString());
	}
}
