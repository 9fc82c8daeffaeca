/*
 * Drives the booted menu through taps and the back key, then checks which scene, page, dialog or
 * screen follows. Each test taps a control found in the live scene and polls RunFramesUntil for
 * the outcome. Every assertion therefore waits on state that only settles over later frames.
 */
using System;
using UnityEngine;
using Xunit;

// The menu level as the host loads it: its screen opens its pages, and its buttons reach theirs.
public class MenuTests : BootedGame
{
	[Fact]
	public void ATapOnTheGarageCardOpensTheGarageOnItsEntryPageWithThePlayersCar()
	{
		Tap(Find<MenuUI>().leftEntryBar.garageEntry);

		// Scene and garage page are checked in one predicate because both change while frames run.
		// The display car gets its own wait on the next line.
		Assert.True(RunFramesUntil(() => SceneController.current == SceneController.Type.Garage && GaragePageController.currentPage == GaragePageController.PageType.Entry));
		Assert.True(RunFramesUntil(() => Find<GarageScene>().displayCar != null && Find<GarageScene>().displayCar.isAvaliable));
		Assert.Equal("car-1", Find<GarageScene>().displayCar.profile.uuid);
		// By the time the car is shown, the loading dialog must already have closed.
		Assert.False(DialogManager.IsDialogVisible<SceneLoadingDialog>());
		Assert.NotNull(Find<GarageUI>());
	}

	[Fact]
	public void TheTopBarsSettingsButtonOpensTheSettings()
	{
		Tap(TopBarController.topBarNew.topBar.settingBackItem);

		// The method group itself is the condition, evaluated again each frame until the settings
		// panel is visible.
		Assert.True(RunFramesUntil(DialogManager.IsDialogVisible<SettingPanelView>));
	}

	// Each page a menu button opens shows its screen, and the back key returns to the main page (the race pages open
	// from their cards in RaceModeTests).
	[Fact]
	public void EachMenuPageAButtonOpensShowsItsScreen()
	{
		MenuBottomPanelView bottom = Find<MenuBottomPanelView>();
		TopBarNew top = TopBarController.topBarNew.topBar;
		// Each row holds its button as a function, so the button is looked up at tap time, after
		// the previous page has closed. The check for the opened screen is deferred the same way.
		var pages = new (Func<Component> button, MenuDirector.PageType page, Func<bool> shown)[]
		{
			(() => bottom.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon], MenuDirector.PageType.DailyTask, () => Find<TaskPanelView>() != null),
			(() => bottom.icons[MenuBottomPanelItemView.IconType.FriendIcon], MenuDirector.PageType.Chat, () => Find<ChatControlPanelView>() != null),
			(() => top.bagItem, MenuDirector.PageType.Bag, () => Find<BagPanelView>() != null),
			(() => top.shopItem, MenuDirector.PageType.Shop, () => Find<ShopControl>() != null),
			(() => Find<MenuUI>().rightEntryBar.selectCityBar.cityRankEntry, MenuDirector.PageType.PersonalRank, () => Find<PersonalRankTotalPanelView>() != null),
			(() => Card<MenuPVPEntryControl>(), MenuDirector.PageType.PVP, () => Find<PVPUI>() != null),
			(() => Find<MenuUI>().leftEntryBar.clubEntry, MenuDirector.PageType.Club, () => Find<ClubPanelView>() != null),
			(() => bottom.blackShop, MenuDirector.PageType.BlackShop, () => Find<BlackShopPanelView>() != null),
			(() => bottom.icons[MenuBottomPanelItemView.IconType.ActivityIcon], MenuDirector.PageType.Activity, () => Find<ActivityPanelView>() != null),
		};
		// Rows run in order from the main page, so each back step must reach Main before the next
		// row's button is tapped. A failing row reports its page's name.
		foreach (var (button, page, shown) in pages)
		{
			Tap(button());
			Assert.True(RunFramesUntil(() => MenuDirector.currentPage == page), page + " not opened");
			// A screen counts as shown only once no NetworkingDialog is left in the scene.
			Assert.True(RunFramesUntil(() => shown() && Find<NetworkingDialog>() == null), page + " shows no screen");

			BackController.Excute();
			Assert.True(RunFramesUntil(() => MenuDirector.currentPage == MenuDirector.PageType.Main), page + " stays");
		}
	}
}
