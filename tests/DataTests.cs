using System.Collections.Generic;
using System.Linq;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// Jobs that run on the shipped game tables and the stand-in's player (GameConfig.unity3d, player.json).
public class DataTests : BootedGame
{
	[Fact]
	public void SwitchingCityUpAndDownShowsEachCitysCars()
	{
		// The city bar's up and down buttons step UserProfile.currentTier; the menu's garage card shows a car of it.
		MenuSelectCityBarView bar = Find<MenuUI>().rightEntryBar.selectCityBar;
		MenuGarageEntryView card = Find<MenuUI>().leftEntryBar.garageEntry;
		foreach (int tier in new[] { 1, 2, 3, 4, 5, 4, 3, 2, 1, 0 })
		{
			Tap(bar.transform.Find(tier > UserProfile.currentTier ? "_switchCityUpBtn" : "_switchCityDownBtn"));
			Assert.Equal(tier, GameConfig.FindCarByID(card.carID).T);
		}
		Assert.Equal(1, card.carID);
	}

	[Fact]
	public void TheEngineUpgradesToItsTopLevelAtTheTablesPricesWithAMasterFromLevel3()
	{
		CarProfile car = GarageProfile.FindCarByUUID("car-1", true);
		UserProfile.dollor = 100000;
		List<RequestUpgradeCar> sent = new List<RequestUpgradeCar>();
		Answer<TBase>(req =>
		{
			if (req is RequestUpgradeCar)
			{
				sent.Add((RequestUpgradeCar)req);
				return new ResponseUpgradeCar { CurrentGold = 100, CurrnetDollar = 100000, DeliverInfo = new AssemblyDeliverInfo { Assembly = CarAssembly.Engine } };
			}
			return req is RequestPickupAssembly ? new ResponsePickupAssembly { CurrentGold = 100 } : null;
		});
		Tap(Find<MenuUI>().leftEntryBar.garageEntry);
		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Entry));
		// What the refit menu's upgrade item opens (the menu is the garage prefab's, not on blank art).
		GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
		Tap(Find<GarageUI>().bottomBar.buttonMap[CarAssembly.Engine]);

		for (int level = 0; level < CarProfile.MaxLevel; level++)
		{
			Tap(Find<GarageUpgradeButton>());
			if (level < 3)
			{
				Tap(DialogManager.GetDialog<PriceDialog>().transform.Find("_okButton"));
			}
			else
			{
				// From level 3 the engine goes to the master page; its second level button picks master level 1.
				Transform master = Find<UpgradeMasterView>().transform;
				Tap(master.Find("_levelButtons1"));
				Assert.Equal("10", master.Find("_goldCost").GetComponent<NativeTextSprite>().text);
				Tap(master.Find("_upgradeBtn"));
			}
			Assert.True(RunFramesUntil(() => car.GetLevel(CarAssembly.Engine) == level + 1));
		}

		Assert.Equal(new[] { 1000, 2000, 4000, 8000, 16000 }, sent.Select(r => r.Cost));
		Assert.Equal(new[] { 0, 0, 0, 1, 1 }, sent.Select(r => r.MasterLevel));
		Assert.InRange(sent[3].ValueAdd, 12, 14);
		Assert.True(car.isReachedMax(CarAssembly.Engine));
	}

	[Fact]
	public void AGoldCarPastThePlayersGoldOffersAGoldPackThatCoversIt()
	{
		Tap(Find<MenuUI>().rightEntryBar.dealerShipBt);
		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.Booth && Find<BoothBuyButton>() != null));
		// What the booth's car list does on a pick (the list is the booth prefab's, not on blank art): car 2, 150 gold.
		BoothController.displayCarID = 2;

		Tap(Find<BoothBuyButton>().buyButtonGold);

		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		// 150 gold less the player's 100: the first gold pack that covers it (100), or at times the second (550).
		string[] texts = DialogManager.GetDialog<NoEnoughDialog>().GetComponentsInChildren<NativeTextSprite>(true).Select(t => t.text).ToArray();
		Assert.Contains(texts, t => t == "100" || t == "550");
	}
}
