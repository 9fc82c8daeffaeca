using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// Ads, gift packages, the shop's packs and the photo avatar in a booted game, from the buttons the player taps (a tap
// runs the click handler the screen gave its button) against the server stand-in.
public class ShopAndAdTests : BootedGame
{
	[Fact]
	public void AWatchedVideosFuelIsTheUpdatePowerAnswers()
	{
		Answer<RequestUpdatePower>(req => new ResponseUpdatePower { CurrentPower = 23 });

		Tap(TopBarController.topBarNew.topBar.oilItem);
		Tap(DialogManager.GetDialog<NoEnoughFuelDialog>().transform.Find("_watchButton"));

		Assert.True(RunFramesUntil(() => UserProfile.fuel == 23));
	}

	[Fact]
	public void AGiftPackageBoughtFromTheShopsPackageTab()
	{
		// The player's init data offers package 1 (car 12) for 300 gold; the player has that gold.
		UserProfile.gold = 300;
		RequestBuyGiftPackage sent = null;
		Answer<RequestBuyGiftPackage>(req =>
		{
			sent = req;
			return new ResponseBuyGiftPackage { CurrentGold = 0, CurrentCash = 700, CarInfo = new CarInfo { Uuid = "car-9", Type = 12, Level = new List<byte> { 0, 0, 0, 0, 0, 0, 0 } } };
		});
		// The shop opened on its package tab, as the booth's gift offer opens it.
		ShopController.Load(3);

		Tap(Find<ShopControl>().GetComponentsInChildren<ShopPackageItemView>().First());
		Tap(DialogManager.GetDialog<PriceDialog>().transform.Find("_okButton"));

		Assert.True(RunFramesUntil(() => GarageProfile.FindCarByUUID("car-9") != null));
		Assert.Equal(1, sent.PackageId);
		Assert.Equal(300, sent.GoldPrice);
		Assert.Equal(0, UserProfile.gold);
		Assert.Equal(700, UserProfile.dollor);
		Assert.Null(GiftPackageController.FindPackageByGiftID(1));
		Assert.Single(Find<ShopControl>().GetComponentsInChildren<ShopPackageItemView>());
	}

	[Fact]
	public void AShopPacksBuyReachesTheBillingAndEndsUnpaid()
	{
		int gold = UserProfile.gold;
		AndroidIab.available = true;
		DRIAPHelper.Setup();
		try
		{
			Tap(TopBarController.topBarNew.topBar.shopItem);
			Tap(Find<ShopControl>().GetComponentsInChildren<ShopItemView>().First());
		}
		finally
		{
			AndroidIab.available = false;
			DRIAPHelper.Setup();
		}

		Assert.True(RunFramesUntil(() => DialogManager.IsDialogVisible<WarningDialog>()));
		Assert.Contains("User canceled", DialogManager.GetDialog<WarningDialog>().transform.Find("_warning").GetComponent<NativeTextSprite>().text);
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
			// The top bar's player item opens the profile; a player below VIP 1 confirms the avatar's price.
			Tap(TopBarController.topBarNew.topBar.playerInfoItem);
			Assert.True(RunFramesUntil(DialogManager.IsDialogVisible<PlayerProfileDialog>));
			Tap(DialogManager.GetDialog<PlayerProfileDialog>().transform.Find("_avatarFrameTouch"));
			Tap(DialogManager.GetDialog<PriceDialog>().transform.Find("_okButton"));

			Assert.True(RunFramesUntil(() => UserProfile.avatarId == -1));
			Assert.Equal(EconomyData.customAvatarCost, uploaded.Cost);
		}
		finally { Environment.SetEnvironmentVariable("IMAGE_PICKER_PICTURE", null); }
		Assert.StartsWith(server.CloudStore + "/avatars/" + UserProfile.userId + "_", uploaded.AvatarUrl);
		Assert.Equal(uploaded.AvatarUrl, UserProfile.avatarURL);
		Assert.Equal(55, UserProfile.gold);
	}
}
