using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// Ads, gift packages, the shop's packs and the photo avatar in a booted game, from the screens' handlers (a tap runs
// the click handler the screen gave its button) against the server stand-in.
public class ShopAndAdTests : BootedGame
{
	private static T Field<T>(object screen, string name)
	{
		return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	private static void Tap(TouchableObject touch)
	{
		Assert.True(touch.isTouchAble);
		Field<Action<TouchWrapper>>(touch, "clickEvent")(null);
	}

	[Fact]
	public void AWatchedVideosFuelIsTheUpdatePowerAnswers()
	{
		Answer<RequestUpdatePower>(req => new ResponseUpdatePower { CurrentPower = 23 });

		DialogManager.LoadGasDialog();
		Tap(Field<CommonButton>(DialogManager.GetDialog<NoEnoughFuelDialog>(), "_watchButton").touchableObject);

		Assert.True(RunFramesUntil(() => UserProfile.fuel == 23));
	}

	[Fact]
	public void AGiftPackageBoughtFromTheShopsPackageTab()
	{
		// A new player's init data with a package for car 1.
		JsonObject init = JsonNode.Parse(server.Player["ResponseInit"].GetRawText()).AsObject();
		init["GiftPackages"] = JsonNode.Parse("{\"Packages\":[{\"PackageId\":5,\"CarID\":1,\"GoldPrice\":40,\"RemainSeconds\":600}]}");
		server.Player["ResponseInit"] = JsonSerializer.SerializeToElement(init);
		server.NewPlayer = true;
		LogonController.RequestServerData(data => LogonController.SetupGameData(data));
		Assert.True(RunFramesUntil(() => GiftPackageController.FindPackageByGiftID(5) != null));
		RequestBuyGiftPackage sent = null;
		Answer<RequestBuyGiftPackage>(req =>
		{
			sent = req;
			return new ResponseBuyGiftPackage { CurrentGold = 60, CurrentCash = 700, CarInfo = new CarInfo { Uuid = "car-9", Type = 1, Level = new List<byte> { 0, 0, 0, 0, 0, 0, 0 } } };
		});
		// The menu's shop screen, opened on the package tab as the booth's gift offer opens it.
		ShopControl.Load(SceneController.Type.Menu);
		ShopController.Load(3);

		Tap(((ShopPackageItemView)UnityEngine.Object.FindObjectOfType(typeof(ShopPackageItemView))).touchableObject);
		Tap(Field<CommonButton>(DialogManager.GetDialog<PriceDialog>(), "_okButton").touchableObject);

		Assert.True(RunFramesUntil(() => GarageProfile.FindCarByUUID("car-9") != null));
		Assert.Equal(40, sent.GoldPrice);
		Assert.Equal(60, UserProfile.gold);
		Assert.Equal(700, UserProfile.dollor);
		Assert.Null(GiftPackageController.FindPackageByGiftID(5));
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(ShopPackageItemView)));
	}

	[Fact]
	public void AShopPacksBuyReachesTheBillingAndEndsUnpaid()
	{
		Answer<RefreshIAPItems>(req => new RspRefreshIAPItems
		{
			Items = new List<IAPItem> { new IAPItem { OrderId = "gold.pack.1", Type = IAPType.Gold, Currency = IAPType.Gold, OriginalGet = 100 } },
			FirstPaidRecord = new StoreIapFirstRecord { FirstPaidRecord = new Thrift.Collections.THashSet<string>() }
		});
		bool listed = false;
		ShopController.QueryIAPItems(() => listed = true);
		Assert.True(RunFramesUntil(() => listed));
		int gold = UserProfile.gold;
		AndroidIab.available = true;
		DRIAPHelper.Setup();
		try
		{
			// What a gold pack's tap in the shop's list calls (the list's pack art is blank: the list throws).
			ShopController.Pay("gold.pack.1");
		}
		finally
		{
			AndroidIab.available = false;
			DRIAPHelper.Setup();
		}

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		Assert.Contains("User canceled", Field<NativeTextSprite>(DialogManager.GetDialog<WarningDialog>(), "_warning").text);
		Assert.Equal(gold, UserProfile.gold);
	}

	[Fact]
	public void APhotoAvatarIsUploadedAndSet()
	{
		server.CloudStore = "http://127.0.0.1:" + version.Port;
		bool configured = false;
		RackspaceHelper.LoadConfigFromServer(() => configured = true);
		Assert.True(RunFramesUntil(() => configured));
		string picture = Path.Combine(EngineHost.persistentDataPath, "gallery.png");
		Directory.CreateDirectory(EngineHost.persistentDataPath);
		File.WriteAllBytes(picture, new Texture2D(8, 8).EncodeToPNG());
		RequestUploadAvatar uploaded = null;
		Answer<TBase>(req =>
		{
			if (req is RequestUploadAvatar)
			{
				uploaded = (RequestUploadAvatar)req;
				return new ResponseUploadAvatar { CurrentGold = 55 };
			}
			return req is RequestUpdateAvatar && ((RequestUpdateAvatar)req).AvatarId == -1 ? new ResponseUpdateAvatar() : null;
		});
		Environment.SetEnvironmentVariable("IMAGE_PICKER_PICTURE", picture);
		try
		{
			// What the profile's avatar tap runs once the price is confirmed (the profile dialog throws on blank art).
			typeof(ProfileViewController).GetMethod("UploadAvatar", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 30 });

			Assert.True(RunFramesUntil(() => UserProfile.avatarId == -1));
			Assert.Equal(30, uploaded.Cost);
		}
		finally { Environment.SetEnvironmentVariable("IMAGE_PICKER_PICTURE", null); }
		Assert.StartsWith(server.CloudStore + "/avatars/" + UserProfile.userId + "_", uploaded.AvatarUrl);
		Assert.Equal(uploaded.AvatarUrl, UserProfile.avatarURL);
		Assert.Equal(55, UserProfile.gold);
	}
}
