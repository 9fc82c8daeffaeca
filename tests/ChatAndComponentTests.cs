using System;
using System.Collections.Generic;
using System.Linq;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using Xunit;

// Private chat and car components in a booted game, through the controllers their screens call (the chat drawer
// and the garage's Material page hold blank art here), against the server stand-in.
public class ChatAndComponentTests : BootedGame
{
	[Fact]
	public void APrivateMessagePushedOn7ShowsInTheChatTabAndTheReplyGoesToItsSender()
	{
		Answer<RequestFriend>(req => new ResponseFriend { FriendList = new List<FriendInfo> { new FriendInfo { UserId = 7, Name = "Mia" } } });
		SocialController.RequestFirendList();
		Assert.True(RunFramesUntil(() => SocialController.FindFriendByUserID(7) != null));
		List<string> log = new List<string>();
		server.Log = line => { lock (log) log.Add(line); };

		IMMessage im = new IMMessage { Type = IMMessageType.CommonMessage, Sender = "7", Receiver = UserProfile.userId, Text = "race me" };
		server.Push(7, game.getIndex(im), game.serialize(im));

		Assert.True(RunFramesUntil(() => Messages(7).Any(m => m.content == "race me" && !m.self)));
		Assert.True(PrivateChatController.hasMsgUnRead);
		// The notification's reply opens the tab on its sender (ChatTo); the tab's send button sends.
		ChatController.ChatTo(7);
		ChatController.Send("on my way");
		Assert.False(PrivateChatController.hasMsgUnRead);
		Assert.Contains(Messages(7), m => m.content == "on my way" && m.self);
		Assert.True(RunFramesUntil(() => { lock (log) return log.Any(l => l.Contains("Text: on my way") && l.Contains(",Receiver: 7)")); }));
	}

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
		MaterialDataCollection table = GameConfig.Instance.MaterialCollection;
		table.assemblyMaterialInfos.Add(new MaterialDataCollection.AssemblyMaterialInfo { assemblyID = (int)CarAssembly.Nitro, materialTypes = new List<int> { (int)CarComponent.NitrousCore }, partDuty = 2 });
		MaterialDataCollection.MaterialMeta core = new MaterialDataCollection.MaterialMeta { typeID = (int)CarComponent.NitrousCore, performance = 1 };
		table.materialMeta.Add(core);
		BagController.ChangeMaterialItemCount(core.id, 1);
		int gold = UserProfile.gold, dollars = UserProfile.dollor;
		List<TBase> sent = new List<TBase>();
		Answer<TBase>(req =>
		{
			lock (sent) sent.Add(req);
			if (req is RepCpntFit) return new RspCpntFit();
			if (req is RepCpntUnFit) return new RspCpntUnFit { CurrentGold = gold - 50 };
			return req is ReqCpntStrth ? new RspCpntStrth { CurrentDollar = dollars - 20 } : null;
		});
		List<string> events = new List<string>();
		Action<CarComponent> fitted = c => events.Add("fitted " + c), removed = c => events.Add("removed " + c);
		Action<CarAssembly> strengthened = a => events.Add("strengthened " + a);
		MaterialsController.onMaterialEquiped += fitted;
		MaterialsController.onMaterialUnEquiped += removed;
		MaterialsController.onQualityLevelUpgrade += strengthened;
		try
		{
			MaterialsController.Equip(car, CarComponent.NitrousCore);
			Assert.True(RunFramesUntil(() => car.IsMaterialEquiped(CarComponent.NitrousCore)));
			Assert.False(BagController.HasMaterial(core));

			MaterialsController.UnEquip(car, CarComponent.NitrousCore);
			Assert.True(RunFramesUntil(() => !car.IsMaterialEquiped(CarComponent.NitrousCore)));
			Assert.True(BagController.HasMaterial(core));
			Assert.Equal(gold - 50, UserProfile.gold);

			MaterialsController.Equip(car, CarComponent.NitrousCore);
			Assert.True(RunFramesUntil(() => car.IsMaterialFull(CarAssembly.Nitro)));
			MaterialsController.Strengthen(car, CarAssembly.Nitro);
			Assert.True(RunFramesUntil(() => car.GetQualityLevel(CarAssembly.Nitro) == 1));
			Assert.False(car.IsMaterialEquiped(CarComponent.NitrousCore));
			Assert.Equal(dollars - 20, UserProfile.dollor);
		}
		finally
		{
			MaterialsController.onMaterialEquiped -= fitted;
			MaterialsController.onMaterialUnEquiped -= removed;
			MaterialsController.onQualityLevelUpgrade -= strengthened;
		}
		Assert.Equal(new[] { "fitted NitrousCore", "removed NitrousCore", "fitted NitrousCore", "strengthened Nitro" }, events);
		Assert.Equal(new[] { "RepCpntFit(CarUuid: car-1,Component: NitrousCore)", "RepCpntUnFit(CarUuid: car-1,Component: NitrousCore)",
			"RepCpntFit(CarUuid: car-1,Component: NitrousCore)", "ReqCpntStrth(CarUuid: car-1,Assembly: Nitro)" }, sent.Select(r => r.ToString()));
	}
}
