using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
		// The menu's garage card and its control; the city bar's up and down buttons step UserProfile.currentTier.
		GameObject card = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("MenuGarageEntryView"));
		MenuGarageEntryView view = card.GetComponent<MenuGarageEntryView>();
		// The card's art holds a tip image for each of its three states; the blank card has none.
		typeof(MenuGarageEntryView).GetField("TextureTips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, new TextureRegion[3]);
		card.AddComponent<MenuGarageControl>();
		try
		{
			foreach (int tier in new[] { 1, 2, 3, 4, 5, 4, 3, 2, 1, 0 })
			{
				if (tier > UserProfile.currentTier) ++UserProfile.currentTier;
				else --UserProfile.currentTier;
				Assert.Equal(tier, GameConfig.FindCarByID(view.carID).T);
			}
			Assert.Equal(1, view.carID);
		}
		finally { UnityEngine.Object.DestroyImmediate(card); }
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
		GarageController.leagueCar = car;
		GarageController.SelectAssembly(CarAssembly.Engine);

		for (int level = 0; level < CarProfile.MaxLevel; level++)
		{
			// From level 3 the engine goes to the master page, whose level button sets the master level.
			GarageController.masterLevel = level < 3 ? 0 : 1;
			Assert.True(GarageController.ConfirmUpgrade());
			Assert.True(RunFramesUntil(() => car.GetLevel(CarAssembly.Engine) == level + 1));
		}

		Assert.Equal(new[] { 1000, 2000, 4000, 8000, 16000 }, sent.Select(r => r.Cost));
		Assert.Equal(new[] { 0, 0, 0, 1, 1 }, sent.Select(r => r.MasterLevel));
		Assert.InRange(sent[3].ValueAdd, 12, 14);
		Assert.Equal(10, GarageController.currentMasterGoldCost);
		Assert.True(car.isReachedMax(CarAssembly.Engine));
		GarageController.masterLevel = 0;
	}

	[Fact]
	public void AGoldCarPastThePlayersGoldOffersTheGoldPackThatCoversIt()
	{
		BoothController.displayCarID = 15;

		BoothController.OrderCarByGolds();

		Assert.True(DialogManager.IsDialogVisible<NoEnoughDialog>());
		// 9000 gold less the player's 100: only the last gold pack (14000) covers it.
		NoEnoughDialog dialog = DialogManager.GetDialog<NoEnoughDialog>();
		Assert.Contains("14000", dialog.GetComponentsInChildren<NativeTextSprite>(true).Select(t => t.text));
	}
}
