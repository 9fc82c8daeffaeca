/*
 * Drives private chat and car components through a booted game by tapping the UI, with Answer
 * installing the replies that requests get. The chat test loads a friend list first, pushes a
 * message through server, then follows the banner's reply into the chat page and checks the
 * outgoing message in the server's log. The component test fits, removes, refits and strengthens a
 * nitro component. It checks that balances follow the answers and that requests go out in the
 * exact order taken. RunFramesUntil lets each answer land before anything is asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using Xunit;

// Private chat and car components in a booted game, from the notification banner and the garage's Material page the
// player taps, against the server stand-in.
public class ChatAndComponentTests : BootedGame
{
	[Fact]
	public void APrivateMessagePushedOn7ShowsInTheChatTabAndTheReplyGoesToItsSender()
	{
		// The banner shows the sender's name, which is found through the friend list, so friend 7
		// is loaded first and the banner can be expected to read "Mia" rather than an id.
		Answer<RequestFriend>(req => new ResponseFriend { FriendList = new List<FriendInfo> { new FriendInfo { UserId = 7, Name = "Mia" } } });
		SocialController.RequestFirendList();
		Assert.True(RunFramesUntil(() => SocialController.FindFriendByUserID(7) != null));
		List<string> log = new List<string>();
		// The list is locked here and in the final wait that scans it, so adding a line and
		// searching never overlap.
		server.Log = line => { lock (log) log.Add(line); };

		IMMessage im = new IMMessage { Type = IMMessageType.CommonMessage, Sender = "7", Receiver = UserProfile.userId, Text = "race me" };
		// game.getIndex and game.serialize turn the message into the index and bytes that
		// server.Push delivers.
		server.Push(7, game.getIndex(im), game.serialize(im));

		// The menu's notification checker shows the banner.
		Assert.True(RunFramesUntil(() => Find<NotiMessageView>() != null && Find<NotiMessageView>().isVisible));
		// The pushed text is already stored as a received message (self false) in friend 7's
		// thread before any chat page opens.
		Assert.Contains(Messages(7), m => m.content == "race me" && !m.self);
		Assert.True(PrivateChatController.hasMsgUnRead);
		NotiMessageView banner = Find<NotiMessageView>();
		// Empty text sprites are dropped, so only the name and the " : race me" line are compared,
		// in that order.
		Assert.Equal(new[] { "Mia", " : race me" }, banner.GetComponentsInChildren<NativeTextSprite>().Select(t => t.text).Where(t => t != ""));
		// The banner's reply opens the chat page on its sender; the chat's send button sends.
		Tap(banner.transform.Find("_reply"));
		// The page switches within the tap itself, while the ChatView shows only after frames run.
		Assert.Equal(MenuDirector.PageType.Chat, MenuDirector.currentPage);
		Assert.True(RunFramesUntil(() => Find<ChatView>() != null));
		Find<ChatView>().messageBar.text = "on my way";
		Tap(Find<ChatView>().sendMessageBtn);
		// Sending clears the unread flag at once, and the sent text joins the same thread marked
		// as self.
		Assert.False(PrivateChatController.hasMsgUnRead);
		Assert.Contains(Messages(7), m => m.content == "on my way" && m.self);
		// The outgoing request's text form must hold both the Text and a Receiver of 7, which
		// proves the reply went to the sender.
		Assert.True(RunFramesUntil(() => { lock (log) return log.Any(l => l.Contains("Text: on my way") && l.Contains(",Receiver: 7)")); }));
	}

	/// <summary>
	/// Drains ChatController's iterator for one friend into a list, so assertions can search it
	/// with predicates.
	/// </summary>
	private static List<ChatController.ChatMessage> Messages(int friend)
	{
		List<ChatController.ChatMessage> list = new List<ChatController.ChatMessage>();
		IEnumerator<ChatController.ChatMessage> iter = ChatController.GetMessageIterator(friend);
		while (iter.MoveNext()) list.Add(iter.Current);
		return list;
	}

	[Fact]
	public void AComponentIsFittedRemovedAndStrengthenedFromTheAnswers()
	{
		CarProfile car = GarageProfile.FindCarByUUID("car-1", true);
		// One NitrousCore material goes into the bag so there is something to fit.
		BagController.ChangeMaterialItemCount(MaterialsController.FindMaterialMeta(car, CarComponent.NitrousCore).id, 1);
		// The unfit answer returns gold 50 below this and the strengthen answer returns dollars 20
		// below it, so later asserts prove the balances come from the answers.
		int gold = UserProfile.gold, dollars = UserProfile.dollor;
		List<TBase> sent = new List<TBase>();
		Answer<TBase>(req =>
		{
			// Every request is recorded under a lock; their string forms are compared at the end
			// to check order and arguments.
			lock (sent) sent.Add(req);
			if (req is RepCpntFit) return new RspCpntFit();
			if (req is RepCpntUnFit) return new RspCpntUnFit { CurrentGold = gold - 50 };
			return req is ReqCpntStrth ? new RspCpntStrth { CurrentDollar = dollars - 20 } : null;
		});
		Tap(Find<MenuUI>().leftEntryBar.garageEntry);
		Assert.True(RunFramesUntil(() => GaragePageController.currentPage == GaragePageController.PageType.Entry));
		// The Material page, on the nitro's one material slot (no garage button on blank art opens the page).
		GaragePageController.ToPage(GaragePageController.PageType.Material);
		MaterialUpgradePanel panel = Find<MaterialUpgradePanel>();
		// The nitro's soft key is picked by using CarAssembly.Nitro's value as an index into the
		// bottom panel's GarageSoftKeys.
		Tap(panel.bottomPanel.GetComponentsInChildren<GarageSoftKey>()[(int)CarAssembly.Nitro]);
		UnityEngine.Component slot = panel.mainPanel.GetMaterialAt(0);

		Tap(slot);
		Tap(panel.operationPanel.equipBtn.transform);
		Assert.True(RunFramesUntil(() => car.IsMaterialEquiped(CarComponent.NitrousCore)));
		// Fitting takes the material out of the bag.
		Assert.False(BagController.HasMaterial(MaterialsController.FindMaterialMeta(car, CarComponent.NitrousCore)));

		Tap(slot);
		Tap(panel.operationPanel.transform.Find("_demountBtn"));
		Assert.True(RunFramesUntil(() => !car.IsMaterialEquiped(CarComponent.NitrousCore)));
		Assert.Equal(gold - 50, UserProfile.gold);

		Tap(slot);
		Tap(panel.operationPanel.equipBtn.transform);
		// Refitting fills the slot, and the upgrade button can then strengthen the assembly. After
		// the strengthen answer the quality is 1 and the component no longer counts as fitted.
		Assert.True(RunFramesUntil(() => car.IsMaterialFull(CarAssembly.Nitro)));
		Tap(panel.bottomPanel.upgradeButton.transform);
		Assert.True(RunFramesUntil(() => car.GetQualityLevel(CarAssembly.Nitro) == 1));
		Assert.False(car.IsMaterialEquiped(CarComponent.NitrousCore));
		Assert.Equal(dollars - 20, UserProfile.dollor);
		// Exactly four requests in this order: fit, unfit, fit again, strengthen, each naming
		// car-1.
		Assert.Equal(new[] { "RepCpntFit(CarUuid: car-1,Component: NitrousCore)", "RepCpntUnFit(CarUuid: car-1,Component: NitrousCore)",
			"RepCpntFit(CarUuid: car-1,Component: NitrousCore)", "ReqCpntStrth(CarUuid: car-1,Assembly: Nitro)" }, sent.Select(r => r.ToString()));
	}
}
