/*
 * Routes the game's network calls to two servers: HTTP GETs to the version server run as
 * coroutines through Get and FromJson, and game requests go through one shared MessageClient via
 * Send. CheckVersion has to succeed before Connect, because Connect takes its host from the stored
 * version answer and ServerGate. Connect builds the client and hooks its connect, disconnect and
 * logon events; the connect hook blocks on a wait handle until RequestLogon supplies the guid, and
 * DisConnect releases and replaces that handle. Pending callbacks sit in static fields and are
 * taken with Interlocked.Exchange, so each stored callback runs at most once, posted through
 * MainThreadRunner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Threading;
using com.ft.application;
using MessageEngine.application;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;
using Lantevan.common;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Cloudfile;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.GuildHelp;
using Lantevan.Jallabex.Protocol.Manage;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceGloryChallenge;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceVs3;
using Lantevan.Jallabex.Protocol.UniqueCode;

/// <summary>
/// The game's way to its servers. The version server is asked over HTTP (its address is the
/// environment variable VERSION_SERVER_URL, by default http://127.0.0.1:10080); the game server is
/// the one the version answer names, reached through the message engine. Each request is answered
/// by the response the server pairs with it; every callback runs on the main thread, with null when
/// no answer came in time.
/// </summary>
public static partial class DRNetwork
{
	// Servlet id of the chat service, where chat messages are sent as infos.
	private const uint IMServlet = 7;

	/// <summary>
	/// The live client; null before Connect and after DisConnect. Callbacks compare their own
	/// client to it so events from a dropped client are ignored.
	/// </summary>
	private static MessageClient _client;
	/// <summary>
	/// Last version answer that had a serverStatus; Connect reads it to find the game server, so it
	/// stays null until CheckVersion succeeds.
	/// </summary>
	private static HttpClient.VersionResponse _version;
	/// <summary>
	/// Pending connect callback. ConnectDone takes it with Interlocked.Exchange, so a second
	/// ConnectDone before the next Connect finds null and does nothing.
	/// </summary>
	private static Action<bool> _onConnect;
	// The logon goes out when the connection is made; after a DisConnect it waits for the guid of
	// the next RequestLogon, which the game sends only once it sees the connection.
	private static LogonRequest _logon = new LogonRequest();
	/// <summary>
	/// Gate between the connection being made and the logon going out. RequestLogon sets it;
	/// DisConnect sets the old one and swaps in a fresh, unset one.
	/// </summary>
	private static ManualResetEvent _guidGiven = new ManualResetEvent(false);
	/// <summary>
	/// Pending logon callback, cleared when the logon answer arrives so it is invoked at most once
	/// per RequestLogon.
	/// </summary>
	private static Action<LogonResponse> _onLogon;

	/// <summary>
	/// True only after a logon answer with a positive Uid; cleared by DisConnect and by a
	/// disconnect of the live client.
	/// </summary>
	public static bool isLogon { get; private set; }

	/// <summary>
	/// Set only on a successful logon and never reset, so after a failed logon it keeps the
	/// previous uid (0 if none). Many requests below send it as UserId.
	/// </summary>
	public static int userID { get; private set; }

	/// <summary>
	/// Lets another part of this partial class add handlers to each new client before start; if no
	/// part gives it a body, the call in Connect is left out.
	/// </summary>
	static partial void RegisterServlets(MessageClient client);

	#region connection

	/// <summary>
	/// Copies _client into a local first, so a DisConnect that nulls the field between the null
	/// check and the call cannot cause a NullReferenceException.
	/// </summary>
	public static bool hasConnected()
	{
		MessageClient client = _client;
		return client != null && client.hasConnected();
	}

	/// <summary>
	/// Connects to the game server of the last version check: the default server of the list, or
	/// else the status's game server. onDone gets true once connected, or false when the connection
	/// fails (the engine then keeps trying to reconnect).
	/// </summary>
	public static void Connect(Action<bool> onDone)
	{
		// The callback is stored before any early return. When a client exists but is not yet
		// connected, nothing is called now; the engine's connect or disconnect hook later delivers
		// the result through ConnectDone.
		_onConnect = onDone;
		if (_client != null)
		{
			if (_client.hasConnected())
			{
				ConnectDone(true);
			}
			return;
		}
		string server = null;
		if (_version != null)
		{
			// A default server from the server list takes precedence over the status's
			// gameServerUrl; with no version answer, server stays null and the connect fails at
			// once.
			ServerGate.ServerItem item = ServerGate.defaultServer;
			server = item != null ? item.address + ":" + item.port : _version.serverStatus.gameServerUrl;
		}
		if (string.IsNullOrEmpty(server))
		{
			ConnectDone(false);
			return;
		}
		// Expects "host:port"; for example "host:9000" gives host "host" and port 9000. The text
		// after the first colon must parse as an int.
		string[] hostPort = server.Split(':');
		MessageClient client = new MessageClient(hostPort[0], int.Parse(hostPort[1]), new Lantevan.JallaBex.Messages.MessageFactory());
		// Captures the current gate so that this client's hook keeps waiting on its own event even
		// after DisConnect replaces _guidGiven; DisConnect sets this old event, which releases a
		// hook that is still waiting.
		ManualResetEvent guidGiven = _guidGiven;
		client.regConnect(() =>
		{
			ConnectDone(true);
			// Blocks the engine's connect hook until RequestLogon has filled in _logon.Guid, so
			// the logon passed to start is not used without a guid. ConnectDone runs first, so the
			// game hears of the connection, which it needs before it calls RequestLogon.
			guidGiven.WaitOne();
		});
		client.regDisconnect(() =>
		{
			// After DisConnect or a new Connect, _client no longer matches, so a late disconnect
			// from the old client neither clears isLogon nor reports a failed connect.
			if (client == _client)
			{
				isLogon = false;
				ConnectDone(false);
			}
		});
		client.regOnLogon((uid, token, logon) =>
		{
			if (client != _client)
			{
				return;
			}
			LogonResponse rsp = logon as LogonResponse;
			// A reply that is not a LogonResponse, or one with Uid 0 or below, counts as logged
			// out; rsp can then be null and is still passed to the callback.
			isLogon = rsp != null && rsp.Uid > 0;
			if (isLogon)
			{
				userID = rsp.Uid;
			}
			Action<LogonResponse> onLogon = Interlocked.Exchange(ref _onLogon, null);
			if (onLogon != null)
			{
				MainThreadRunner.Run(() => onLogon(rsp));
			}
		});
		RegisterServlets(client);
		// Assigned before start so that the hooks' client == _client checks already hold when the
		// first events fire.
		_client = client;
		client.start(_logon);
	}

	/// <summary>
	/// Takes the pending callback atomically, so concurrent connect and disconnect events cannot
	/// both invoke it; the result is posted to the main thread.
	/// </summary>
	private static void ConnectDone(bool connected)
	{
		Action<bool> onConnect = Interlocked.Exchange(ref _onConnect, null);
		if (onConnect != null)
		{
			MainThreadRunner.Run(() => onConnect(connected));
		}
	}

	/// <summary>
	/// Clears _client before disconnecting, so the disconnect hook sees a stale client and does not
	/// call ConnectDone(false); any pending connect callback is left in place for the next Connect.
	/// onDone must be non-null, and it runs inside a main-thread coroutine even when there was no
	/// client.
	/// </summary>
	public static Coroutine DisConnect(Action onDone)
	{
		MessageClient client = _client;
		_client = null;
		isLogon = false;
		if (client != null)
		{
			// Releases a connect hook that may still be blocked on the old gate, then installs an
			// unset gate so the next connection waits for a fresh RequestLogon.
			_guidGiven.Set();
			_guidGiven = new ManualResetEvent(false);
			client.disconnect();
		}
		return MainThreadRunner.RunCoroutine(Done(onDone));
	}

	/// <summary>
	/// Wraps the callback in a coroutine so DisConnect can return a Coroutine that callers may
	/// yield on.
	/// </summary>
	private static IEnumerator Done(Action onDone)
	{
		onDone();
		yield break;
	}

	/// <summary>
	/// Logs the device's account on; the logon goes out with the connection, so a later connection
	/// logs on again with the same guid.
	/// </summary>
	public static void RequestLogon(string guid, Action<LogonResponse> onDone)
	{
		// Guid and callback are stored before Set, so they are already in place when the blocked
		// connect hook resumes. Calls made after the gate is open only change what a later
		// connection uses.
		_logon.Guid = guid;
		_onLogon = onDone;
		_guidGiven.Set();
	}

	#endregion

	#region http

	private static string versionServer
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("VERSION_SERVER_URL");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:10080" : url.TrimEnd('/');
		}
	}

	/// <summary>
	/// Asks the version server for the server list and versions, and takes the server list from
	/// the answer. onDone gets null when the server can't be reached or answers something else.
	/// </summary>
	public static void CheckVersion(Action<HttpClient.VersionResponse> onDone)
	{
		MainThreadRunner.RunCoroutine(Get(versionServer + "/version", null, bytes =>
		{
			// onDone gets whatever was parsed, even when serverStatus is null; only an answer with
			// a serverStatus updates ServerGate and _version, so an incomplete answer leaves the
			// previous server choice in place.
			HttpClient.VersionResponse rsp = FromJson<HttpClient.VersionResponse>(bytes);
			if (rsp != null && rsp.serverStatus != null)
			{
				ServerGate.Setup(rsp);
				_version = rsp;
			}
			onDone(rsp);
		}));
	}

	/// <summary>
	/// Asks which asset bundles changed since the given resource version (url empty: the version
	/// server's list).
	/// </summary>
	public static void CheckResourcesVersion(string url, int version, Action<AssetVersionInfo> onDone)
	{
		// The resource version goes in the query string; with an empty url and version 12 the
		// request is versionServer + "/assets?version=12".
		string listUrl = string.IsNullOrEmpty(url) ? versionServer + "/assets" : url;
		MainThreadRunner.RunCoroutine(Get(listUrl + "?version=" + version, null, bytes => onDone(FromJson<AssetVersionInfo>(bytes))));
	}

	/// <summary>
	/// onDone gets the raw bytes, or null on any transport error; onProgress may be null.
	/// </summary>
	public static void DownLoadFile(string url, Action<byte[]> onDone, Action<float> onProgress)
	{
		MainThreadRunner.RunCoroutine(Get(url, onProgress, onDone));
	}

	/// <summary>
	/// Runs as a coroutine, polling once per frame. Progress is reported only while the download is
	/// unfinished, so the callback never receives the final value. onDone must be non-null and
	/// always runs exactly once.
	/// </summary>
	private static IEnumerator Get(string url, Action<float> onProgress, Action<byte[]> onDone)
	{
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			if (onProgress != null)
			{
				onProgress(www.progress);
			}
			yield return null;
		}
		if (www.error != null)
		{
			Debug.LogError("GET " + url + ": " + www.error);
			onDone(null);
		}
		else
		{
			onDone(www.bytes);
		}
	}

	/// <summary>
	/// Returns null for null input, for JSON that deserializes to null, and for malformed JSON
	/// (logged); exceptions other than JsonException are not caught.
	/// </summary>
	private static T FromJson<T>(byte[] json) where T : class
	{
		try
		{
			return json == null ? null : JsonSerializer.Deserialize<T>(json);
		}
		catch (JsonException e)
		{
			Debug.LogError(e.Message);
			return null;
		}
	}

	#endregion

	#region requests

	/// <summary>
	/// Sends the request; onDone gets its response on the main thread, or null when none came in
	/// time or it is not of the expected type. With onError, a ServerError reply goes there instead.
	/// </summary>
	private static void Send<T>(TBase request, Action<T> onDone, Action<Lantevan.Jallabex.Protocol.Error.ServerError> onError = null) where T : class
	{
		// Copies _client once so a concurrent DisConnect cannot null it mid-send. Without a
		// client, onDone still receives null, posted through MainThreadRunner, so callers always
		// get an answer.
		MessageClient client = _client;
		if (client == null)
		{
			Debug.LogError("Not connected, " + request.GetType().Name + " is not sent.");
			MainThreadRunner.Run(() => onDone(null));
			return;
		}
		client.sendRequest(request, (msg, status) =>
		{
			// A ServerError goes to onError only when one was given; otherwise the cast on the
			// next lines turns it into null for onDone.
			var err = msg as Lantevan.Jallabex.Protocol.Error.ServerError;
			if (err != null && onError != null)
			{
				MainThreadRunner.Run(() => onError(err));
				return 0;
			}
			// Any message of another type, including a missing reply, becomes null; each handler
			// returns 0 and ignores status.
			T rsp = msg as T;
			MainThreadRunner.Run(() => onDone(rsp));
			return 0;
		}, null);
	}

	/// <summary>
	/// Copies the tools into the set type the requests carry; duplicates collapse into one entry
	/// and tools must not be null.
	/// </summary>
	private static THashSet<ToolType> ToolSet(IEnumerable<ToolType> tools)
	{
		THashSet<ToolType> set = new THashSet<ToolType>();
		foreach (ToolType tool in tools)
		{
			set.Add(tool);
		}
		return set;
	}

	/// <summary>
	/// Fire and forget. Nothing is sent and no error is raised while disconnected, and Sender is
	/// userID as text, "0" if no logon has ever succeeded.
	/// </summary>
	public static void SendChat(int target, string text)
	{
		MessageClient client = _client;
		if (client != null)
		{
			client.sendInfo(IMServlet, new IMMessage { Type = IMMessageType.CommonMessage, Sender = userID.ToString(), Receiver = target, Text = text });
		}
	}

	/// <summary>
	/// Same as SendChat, but addressed to a channel with a caller-chosen message type instead of a
	/// receiver id.
	/// </summary>
	public static void SendToTopic(string channel, string text, IMMessageType type)
	{
		MessageClient client = _client;
		if (client != null)
		{
			client.sendInfo(IMServlet, new IMMessage { Type = type, Sender = userID.ToString(), channel = channel, Text = text });
		}
	}

	// account

	public static void RequestBinding(string guid, BindType type, string code, Action<BindResponse> onDone) { Send(new BindRequest { Guid = guid, Type = type, Code = code }, onDone); }

	/// <summary>
	/// Same fields as RequestBinding; only the request and response types differ.
	/// </summary>
	public static void RequestUnBind(string guid, BindType type, string code, Action<UnbindResponse> onDone) { Send(new UnbindRequest { Guid = guid, Type = type, Code = code }, onDone); }

	public static void RequestAwardAction(AwardAction action, int gold, Action<RspAwardAction> onDone) { Send(new ReqAwardAction { Action = action, Gold = gold }, onDone); }

	public static void RequestAccountCode(Action<RspCodeFromOldEq> onDone) { Send(new ReqCodeFromOldEq(), onDone); }

	public static void RequestEnterAccountCode(string code, Action<RspUseCodeOnNewEq> onDone) { Send(new ReqUseCodeOnNewEq { Code = code }, onDone); }

	public static void RequestGiftCode(Action<RspGetUniqueCode> onDone) { Send(new ReqGetUniqueCode(), onDone); }

	public static void RequestGameInit(Action<ResponseInit> onDone) { Send(new RequestInit(), onDone); }

	public static void RequestRegMessage(Action<RspRegMsg> onDone) { Send(new RequestRegMsg(), onDone); }

	/// <summary>
	/// Gets or stores a blob of the player's own (null value for GET); onDone gets the stored
	/// bytes, null when there are none.
	/// </summary>
	public static void RequestCustomProperty(CustomAction action, string key, List<byte> value, Action<List<byte>> onDone)
	{
		// The List is copied to the array the request carries; a null value leaves Value unset,
		// which is how a read is sent.
		ReqCustomProperty req = new ReqCustomProperty { Action = action, Key = key };
		if (value != null)
		{
			req.Value = value.ToArray();
		}
		// Copies the reply bytes back into a new List; a missing reply and a reply without Value
		// both give null, so the two cannot be told apart.
		Send<RspCustomProperty>(req, rsp => onDone(rsp == null || rsp.Value == null ? null : new List<byte>(rsp.Value)));
	}

	/// <summary>
	/// Collects the award of the tutorial task numbered course (1-based).
	/// </summary>
	public static void RequestCompleteTutorialTask(int course, Action<RspCompleteTutorialTask> onDone) { Send(new ReqCompleteTutorialTask { Course = course }, onDone); }

	/// <summary>
	/// The RaceTraining messages are not in MessageFactory's table: this goes out with code -1, which
	/// the server cannot read, so onDone gets null once no answer has come in time.
	/// </summary>
	public static void RequestTraining(Lantevan.Jallabex.Protocol.RaceTraining.RequestTraining request, Action<Lantevan.Jallabex.Protocol.RaceTraining.ResponseNextTrainingRace> onDone) { Send(request, onDone); }

	// profile and friends

	public static void RequestFriendInfo(int userId, Action<ResponseFriend> onDone) { Send(new RequestQueryUser { UserId = userId }, onDone); }

	/// <summary>
	/// Picks one of the built-in avatars by id; RequestUploadAvatar below sends a custom image url
	/// with its cost.
	/// </summary>
	public static void RequestUpdateAvatar(int avatarId, Action<ResponseUpdateAvatar> onDone) { Send(new RequestUpdateAvatar { AvatarId = avatarId }, onDone); }

	public static void RequestUploadAvatar(string avatarUrl, int cost, Action<ResponseUploadAvatar> onDone) { Send(new RequestUploadAvatar { AvatarUrl = avatarUrl, Cost = cost }, onDone); }

	/// <summary>
	/// Where the cloud file store is and the token to write to it.
	/// </summary>
	public static void RequestCloudFileConfig(Action<CloudFile> onDone) { Send(new RequestFile(), onDone); }

	/// <summary>
	/// Two overloads build the same request: this one sends a cost and expects RspUpdateName, while
	/// the other leaves Cost unset and expects ResponseStatus.
	/// </summary>
	public static void RequestUpdatePlayerName(string name, int cost, Action<RspUpdateName> onDone) { Send(new ReqUpdateName { Name = name, Cost = cost }, onDone); }

	public static void RequestUpdatePlayerName(string name, Action<ResponseStatus> onDone) { Send(new ReqUpdateName { Name = name }, onDone); }

	/// <summary>
	/// The reply is ignored: onDone runs even when none came, so it signals only that the call
	/// finished.
	/// </summary>
	public static void RequestReport(ImpeachType type, int userId, string content, Action onDone) { Send<RspImpeach>(new ReqImpeach { Type = type, UserId = userId, Content = content }, rsp => onDone()); }

	/// <summary>
	/// List operations send userId 0 through Friend, since they name no friend.
	/// </summary>
	public static void RequestFriendList(Action<ResponseFriend> onDone) { Send(Friend(FriendOperation.ListFriends, 0), onDone); }

	public static void RequestPendingFriends(Action<ResponseFriend> onDone) { Send(Friend(FriendOperation.ListPending, 0), onDone); }

	public static void AddFriend(int userId, Action<ResponseFriend> onDone) { Send(Friend(FriendOperation.AddFriend, userId), onDone); }

	public static void DeleteFriend(int userId, Action<ResponseFriend> onDone) { Send(Friend(FriendOperation.DeleteFriend, userId), onDone); }

	/// <summary>
	/// Wraps the target id in a FriendInfo; used by all four friend-list operations above.
	/// </summary>
	private static RequestFriend Friend(FriendOperation operation, int userId)
	{
		return new RequestFriend { Operation = operation, FriendInfo = new FriendInfo { UserId = userId } };
	}

	public static void AcceptFriendPending(int userId, Action<ResponseApproveFriend> onDone) { Send(new RequestApproveFriend { UserId = userId, Approve = true }, onDone); }

	/// <summary>
	/// Like RequestReport, onDone runs whether or not a reply arrived.
	/// </summary>
	public static void DeclineFriendPending(int userId, Action onDone) { Send<ResponseApproveFriend>(new RequestApproveFriend { UserId = userId, Approve = false }, rsp => onDone()); }

	public static void RequestRandomUser(Action<RspRefreshOpps> onDone) { Send(new ReqRefreshOpps(), onDone); }

	public static void RequestOtherGarage(int userId, Action<ResponseOtherGarage> onDone) { Send(new RequestOtherGarage { UserId = userId }, onDone); }

	public static void RequestPraiseCar(int userId, string carUuid, Action<RspPraiseCar> onDone) { Send(new ReqPraiseCar { UserId = userId, CarUuid = carUuid }, onDone); }

	public static void RequestDelPrivateInform(int seqNum, Action<RspDelPrivateInform> onDone) { Send(new ReqDelPrivateInform { SeqNum = seqNum }, onDone); }

	// shop, purchases and rewards

	public static void RefreshIAPItems(Action<RspRefreshIAPItems> onDone) { Send(new RefreshIAPItems(), onDone); }

	/// <summary>
	/// Sends with Consume false; only this variant lets a ServerError reach the caller through
	/// onError.
	/// </summary>
	public static void VerifyPurchase(List<VerifyPara> paras, Action<ResponseVerifyIAP> onDone, Action<Lantevan.Jallabex.Protocol.Error.ServerError> onError = null) { Send(new RequestVerifyIAP { Paras = paras, Consume = false }, onDone, onError); }

	/// <summary>
	/// Same request with Consume true; a ServerError arrives here as a null response.
	/// </summary>
	public static void VerifyConsume(List<VerifyPara> paras, Action<ResponseVerifyIAP> onDone) { Send(new RequestVerifyIAP { Paras = paras, Consume = true }, onDone); }

	public static void ReqRefreshCard(Action<IAPCardRefreshRsp> onDone) { Send(new IAPCardRefreshReq(), onDone); }

	public static void ReqGetCardRewardToday(Action<IAPCardUseTodayRsp> onDone) { Send(new IAPCardUseTodayReq(), onDone); }

	public static void RequestBuyVIP(VipToolInfo tool, Action<RspPurchaseVipTool> onDone) { Send(new ReqPurchaseVipTool { VipToolInfo = tool }, onDone); }

	public static void RequestBuyFuel(int cost, Action<ResponseBuyPower> onDone) { Send(new RequestBuyPower { Cost = cost }, onDone); }

	public static void RequestAddFuel(int power, Action<ResponseUpdatePower> onDone) { Send(new RequestUpdatePower { Power = power }, onDone); }

	public static void RequestAwardRate(Action<RspGetMarkAward> onDone) { Send(new ReqGetMarkAward(), onDone); }

	public static void RequestKeepLoginReward(int day, int dollar, int gold, int illegalCoin, Action<ResponseCollectLoginReward> onDone)
	{
		Send(new RequestCollectLoginReward { Day = day, Dollar = dollar, Gold = gold, IllegalCoin = illegalCoin }, onDone);
	}

	/// <summary>
	/// The last day's reward, a car (guid null: a chest instead).
	/// </summary>
	public static void RequestKeepLoginRewardLastDay(int day, string guid, int carId, int decalId, Color color, Action<ResponseCollectLoginReward> onDone)
	{
		Send(new RequestCollectLoginReward { Day = day, Guid = guid, CarId = carId, DecalId = decalId, Color = OperatorUtil.ColorToInt(color) }, onDone);
	}

	public static void RequestBlackShop(Action<RspIGoodsShow> onDone) { Send(new ReqIGoodsShow(), onDone); }

	public static void RequestRefreshBlackShop(Action<RspIGoodsRefresh> onDone) { Send(new ReqIGoodsRefresh(), onDone); }

	public static void RequestBuyBlackShopGoods(int index, Action<RspIGoodsBuy> onDone) { Send(new ReqIGoodsBuy { Index = index }, onDone); }

	// bag

	public static void RequestBagCheck(Action<RspBagCheck> onDone) { Send(new ReqBagCheck(), onDone); }

	/// <summary>
	/// Sells count pieces of a bag entry (also how an award that found no room is dropped).
	/// </summary>
	public static void RequestBagSellItem(long compositeId, int count, Action<RspBagSellItem> onDone) { Send(new ReqBagSellItem { CompositeId = compositeId, Count = count }, onDone); }

	/// <summary>
	/// No arguments; the server decides the size and the cost of the extension.
	/// </summary>
	public static void RequestExtendBag(Action<RspExtendBag> onDone) { Send(new ReqExtendBag(), onDone); }

	public static void RequestOpenChest(long compositeId, Action<RspCpntOpenChest> onDone) { Send(new ReqCpntOpenChest { CompositeId = compositeId }, onDone); }

	public static void RequestOpenPack(long compositeId, Action<RspCpntOpenPack> onDone) { Send(new ReqCpntOpenPack { CompositeId = compositeId }, onDone); }

	// car components

	public static void RequestFitComponent(string carUuid, CarComponent component, Action<RspCpntFit> onDone) { Send(new RepCpntFit { CarUuid = carUuid, Component = component }, onDone); }

	/// <summary>
	/// Mirror of RequestFitComponent; the request type name starts with "Rep", not "Req", and is
	/// used as it stands.
	/// </summary>
	public static void RequestUnFitComponent(string carUuid, CarComponent component, Action<RspCpntUnFit> onDone) { Send(new RepCpntUnFit { CarUuid = carUuid, Component = component }, onDone); }

	public static void RequestStrengthenComponents(string carUuid, CarAssembly assembly, Action<RspCpntStrth> onDone) { Send(new ReqCpntStrth { CarUuid = carUuid, Assembly = assembly }, onDone); }

	// tasks and activities

	public static void RequestTask(bool mainTask, Action<RspQueryTask> onDone) { Send(new ReqQueryTask { MainTask = mainTask }, onDone); }

	/// <summary>
	/// task must be non-null; only its category and task ids are sent.
	/// </summary>
	public static void RequestRefreshTask(TaskDetail task, Action<RspTaskRefresh> onDone) { Send(new ReqTaskRefresh { TaskCategoryId = task.TaskCategoryId, TaskId = task.TaskId }, onDone); }

	/// <summary>
	/// skip defaults to false and is passed through to the server unchanged.
	/// </summary>
	public static void RequestCollectTaskAward(int categoryId, int taskId, Action<RspCollectTaskAward> onDone, bool skip = false) { Send(new ReqCollectTaskAward { TaskCategoryId = categoryId, TaskId = taskId, Skip = skip }, onDone); }

	public static void RequestActTask(Action<RspQueryActTask> onDone) { Send(new ReqQueryActTask(), onDone); }

	public static void RequestCollectActTaskAward(int categoryId, int taskId, Action<RspCollectActTaskAward> onDone) { Send(new ReqCollectActTaskAward { TaskCategoryId = categoryId, TaskId = taskId }, onDone); }

	/// <summary>
	/// deltaTime is passed through unchanged as an int.
	/// </summary>
	public static void RequestSubmitApproachRace(int tier, int index, int deltaTime, Action<RspApproachSubmit> onDone) { Send(new ReqApproachSubmit { Tier = tier, Index = index, DeltaTime = deltaTime }, onDone); }

	public static void RequestCollectGloryUpAward(Action<RspCollectLadderLvupAward> onDone) { Send(new ReqCollectLadderLvupAward(), onDone); }

	// cars

	public static void RequestBuyCar(string guid, int carId, PurchaseType purchaseType, int cost, Color color, int decalId, bool vs3, Action<ResponseBuyCar> onDone)
	{
		// The Color is turned into an int by OperatorUtil.ColorToInt before it is sent; the same
		// conversion is used by the other car and package purchases.
		Send(new RequestBuyCar { Guid = guid, CarId = carId, PurchaseType = purchaseType, Cost = cost, Color = OperatorUtil.ColorToInt(color), DecalId = decalId, Vs3 = vs3 }, onDone);
	}

	public static void RequestBuyFirstCar(string guid, int carId, Color color, int decalId, Action<RspBuyFirstCar> onDone)
	{
		Send(new ReqBuyFirstCar { Guid = guid, CarId = carId, Color = OperatorUtil.ColorToInt(color), DecalId = decalId }, onDone);
	}

	public static void RequestBuyPackage(int packageId, string guid, Color color, int decalId, int goldPrice, Action<ResponseBuyGiftPackage> onDone)
	{
		Send(new RequestBuyGiftPackage { PackageId = packageId, Guid = guid, Color = OperatorUtil.ColorToInt(color), DecalId = decalId, GoldPrice = goldPrice }, onDone);
	}

	public static void PickUpCar(string carUuid, int tier, bool instant, Action<ResponsePickupCar> onDone) { Send(new RequestPickupCar { CarUuid = carUuid, Tier = tier, Instant = instant }, onDone); }

	public static void RequestPickupAssembly(string carUuid, CarAssembly assembly, bool instant, Action<ResponsePickupAssembly> onDone) { Send(new RequestPickupAssembly { CarUuid = carUuid, Assembly = assembly, Instant = instant }, onDone); }

	public static void RequestVideoAssemblySpeedUp(string carUuid, CarAssembly assembly, Action<RspVideoAssemblySpeedUp> onDone) { Send(new ReqVideoAssemblySpeedUp { CarUuid = carUuid, Assembly = assembly }, onDone); }

	public static void RequestUpgradeCar(string carUuid, int carId, CarAssembly assembly, float valueAdd, PurchaseType purchaseType, int cost, int masterLevel, Action<ResponseUpgradeCar> onDone)
	{
		Send(new RequestUpgradeCar { CarUuid = carUuid, CarId = carId, Assembly = assembly, ValueAdd = valueAdd, PurchaseType = purchaseType, Cost = cost, MasterLevel = masterLevel }, onDone);
	}

	/// <summary>
	/// The caller builds the whole design request; it is sent as given.
	/// </summary>
	public static void RequestDesignCar(RequestDesignCar design, Action<ResponseDesignCar> onDone) { Send(design, onDone); }

	public static void RequestDesignPlate(PurchaseType purchaseType, int cost, string carUuid, string text, Action<ResponseModifyPlate> onDone)
	{
		Send(new RequestModifyPlate { PurchaseType = purchaseType, Cost = cost, CarUuid = carUuid, Text = text }, onDone);
	}

	public static void RequestAdjustInit(CarAssembly assembly, int tier, int optimizeCount, Action<RspCalibrateInit> onDone)
	{
		Send(new ReqCalibrateInit { Assembly = assembly, Tier = tier, OptimizeCount = optimizeCount }, onDone);
	}

	public static void RequestAdjustCar(int cost, int tier, Action<RspCalibrateSlot> onDone) { Send(new ReqCalibrateSlot { Cost = cost, Tier = tier }, onDone); }

	/// <summary>
	/// value and checkSum are sent exactly as given by the caller.
	/// </summary>
	public static void RequestContirmAdjust(string carUuid, int tier, CarAssembly assembly, int cost, int value, int checkSum, Action<RspCalibrateComfirm> onDone)
	{
		Send(new ReqCalibrateComfirm { CarUuid = carUuid, Tier = tier, Assembly = assembly, Cost = cost, Value = value, CheckSum = checkSum }, onDone);
	}

	// races

	public static void RequestRacingInfo(Action<RspRacingInfo> onDone) { Send(new ReqRacingInfo { UserId = userID }, onDone); }

	/// <summary>
	/// The request carries only the user and the race info id; is3v3 is not placed into it.
	/// </summary>
	public static void RequestOneRacingInfo(int racingInfoID, bool is3v3, Action<RacingInfo> onDone) { Send(new ReqOneRacingInfo { UserId = userID, RacingInfoID = racingInfoID }, onDone); }

	public static void RequestReplay(string replayId, Action<CarReplayData> onDone) { Send(new RequestReplay { Uuid = replayId }, onDone); }

	/// <summary>
	/// tier is narrowed to a byte here and in the random and taste race calls, so it must lie
	/// between 0 and 255.
	/// </summary>
	public static void RequestCareerInfo(int tier, Action<RspCareerInfo> onDone) { Send(new ReqCareerInfo { UserId = userID, Tier = (byte)tier }, onDone); }

	public static void RequestInitRandomRace(int tier, int userScore, Action<RspInitRandomRace> onDone) { Send(new ReqInitRandomRace { UserId = userID, Tier = (byte)tier, UserScore = userScore }, onDone); }

	public static void RequestTasteRaceInit(int tier, Action<RspTasteRaceInit> onDone) { Send(new ReqTasteRaceInit { UserId = userID, Tier = (byte)tier }, onDone); }

	/// <summary>
	/// The start calls pass an empty callback: the ResponseStatus reply, or its absence, is
	/// dropped.
	/// </summary>
	public static void RequestStartCareer(int npcIndex) { Send<ResponseStatus>(new ReqStartCareer { UserId = userID, NPCIndex = npcIndex }, rsp => { }); }

	public static void RequestSubmitCareer(int npcIndex, CareerOperator op, ReplayThumb thumb, Action<RspCareer> onDone) { Send(new ReqCareer { Op = op, UserId = userID, NPCIndex = npcIndex, ReplayThumb = thumb }, onDone); }

	public static void RequestStartRandom(int tier) { Send<ResponseStatus>(new ReqStartRandom { UserId = userID, Tier = (byte)tier }, rsp => { }); }

	public static void RequestSubmitRandomRace(CareerOperator op, ReplayThumb thumb, Action<RspSubmitRandomRace> onDone) { Send(new ReqSubmitRandomRace { Op = op, ReplayThumb = thumb }, onDone); }

	public static void RequestTasteRaceStart(int tier) { Send<ResponseStatus>(new ReqTasteRaceStart { UserId = userID, Tier = (byte)tier }, rsp => { }); }

	public static void RequestTasteRaceSubmit(ReplayThumb thumb, Action<RspTasteRaceSubmit> onDone) { Send(new ReqTasteRaceSubmit { ReplayThumb = thumb }, onDone); }

	public static void RequestJoinQuickEliminationRacing(string racingUUID, int racingInfoID, byte tier, string carUUID, Action<ResponseJoinElimination> onDone)
	{
		Send(new RequestJoinRacing { UserId = userID, RacingUUID = racingUUID, RacingInfoID = racingInfoID, Level = tier, CarUUID = carUUID }, onDone);
	}

	public static void SubmitQuickEliminationRacingResult(string racingUUID, CarReplayData replay, byte pos, Action<ResponseSubmitEliminationResult> onDone)
	{
		Send(new RequestSubmitEliminationResult { UserId = userID, RacingUuid = racingUUID, Replay = replay, Pos = pos }, onDone);
	}

	public static void RequestExitRacing(string racingUUID, byte pos, Action<ResponseStatus> onDone) { Send(new RequestExitRacing { UserId = userID, RacingUuid = racingUUID, Pos = pos }, onDone); }

	/// <summary>
	/// pos is narrowed to a byte, so it must lie between 0 and 255.
	/// </summary>
	public static void CollectEliminationAward(string racingUUID, int pos, Action<ResponseCollectRacingAward> onDone) { Send(new RequestCollectRacingAward { UserID = userID, RacingUuid = racingUUID, Pos = (byte)pos }, onDone); }

	/// <summary>
	/// Collects a rank race's award, doubled when the player watched the advert.
	/// </summary>
	public static void CollectRankAward(string racingUUID, bool advertise, Action<ResponseCollectRacingAward> onDone)
	{
		// Same request type as CollectEliminationAward, but with CompleteAdvertise set and no Pos.
		Send(new RequestCollectRacingAward { UserID = userID, RacingUuid = racingUUID, CompleteAdvertise = advertise }, onDone);
	}

	public static void RequestJoinDailyRank(string racingUUID, int racingInfoID, int tier, string carUUID, int carId, double score, Action<RspJoinRank> onDone)
	{
		// The score is truncated toward zero before sending; 1234.9 is sent as 1234.
		Send(new ReqJoinRank { RacingUUID = racingUUID, RacingInfoID = racingInfoID, Tier = tier, CarUUID = carUUID, CarId = carId, Score = (int)score }, onDone);
	}

	/// <summary>
	/// start and end are passed as given; this code does not check their order.
	/// </summary>
	public static void RequestDailyRankList(string racingUUID, int start, int end, Action<RspRankList> onDone) { Send(new ReqRankList { RacingUUID = racingUUID, Start = start, End = end }, onDone); }

	public static void RequestDailyRankOpponent(string racingUUID, IEnumerable<ToolType> tools, Action<RspStartRank> onDone) { Send(new ReqStartRank { RacingUUID = racingUUID, Tools = ToolSet(tools) }, onDone); }

	public static void SubmitDailyRankResult(string racingUUID, string userName, CarReplayData replay, int oppUserId, int oppCarScore, int oppWholeTime, int oppCarId, ReputationLevel oppRepuLevel, Action<RspSubmitRankResult> onDone)
	{
		Send(new ReqSubmitRankResult { RacingUUID = racingUUID, UserName = userName, Replay = replay, OppUserId = oppUserId, OppCarScore = oppCarScore, OppWholeTime = oppWholeTime, OppCarId = oppCarId, OppRepuLevel = oppRepuLevel }, onDone);
	}

	public static void RequestUserDailyRank(int tier, Action<ResponseGetUserDailyRank> onDone) { Send(new RequestGetUserDailyRank { Tier = tier }, onDone); }

	public static void RequestUserWeeklyRank(int tier, Action<ResponseGetUserWeeklyRank> onDone) { Send(new RequestGetUserWeeklyRank { Tier = tier }, onDone); }

	/// <summary>
	/// Collects (true) or drops (false) the award of the city's daily rank.
	/// </summary>
	public static void RequestCollectUserDailyRankAward(bool collect, int tier, Action<ResponseCollectUserDailySortAward> onDone) { Send(new RequestCollectUserDailySortAward { Collect = collect, Tier = tier }, onDone); }

	public static void RequestCollectUserWeeklyRankAward(bool collect, int tier, Action<ResponseCollectUserWeeklySortAward> onDone) { Send(new RequestCollectUserWeeklySortAward { Collect = collect, Tier = tier }, onDone); }

	public static void ReqRandomAvatars(Action<RspGetRandomAvatars> onDone) { Send(new ReqGetRandomAvatars(), onDone); }

	/// <summary>
	/// tier, score and cost are passed as given.
	/// </summary>
	public static void ReqSearchPVP(int tier, int score, int cost, Action<RspGCSearchOpp> onDone) { Send(new ReqGCSearchOpp { Tier = tier, Score = score, Cost = cost }, onDone); }

	/// <summary>
	/// Tools are converted with ToolSet, so repeated tools are sent once; revengeUUID is passed as
	/// given.
	/// </summary>
	public static void ReqStartPVP(int oppUserId, CarReplayData oppReplay, int tier, GCAwardPair awardPair, string revengeUUID, IEnumerable<ToolType> tools, Action<RspGCStart> onDone)
	{
		Send(new ReqGCStart { OppUserId = oppUserId, OppReplayData = oppReplay, Tier = tier, AwardPair = awardPair, RevengeUUID = revengeUUID, Tools = ToolSet(tools) }, onDone);
	}

	public static void ReqSubmitPVP(CarReplayData replay, int oppUserId, IEnumerable<ToolType> tools, Action<RspGCSubmitResult> onDone) { Send(new ReqGCSubmitResult { Replay = replay, OppUserId = oppUserId, Tools = ToolSet(tools) }, onDone); }

	public static void ReqPVPHistory(Action<RspGCHistory> onDone) { Send(new ReqGCHistory(), onDone); }

	public static void ReqPVPReplay(string racingUUID, Action<RspGCReplay> onDone) { Send(new ReqGCReplay { RacingUUID = racingUUID }, onDone); }

	/// <summary>
	/// tier is already a byte here, unlike the other tier parameters, which are ints.
	/// </summary>
	public static void ReqPVPRevenge(int oppId, byte tier, string racingUUID, Action<RspGCRevenge> onDone) { Send(new ReqGCRevenge { OppId = oppId, Tier = tier, RacingUUID = racingUUID }, onDone); }

	public static void ReqPVPAdvertiseComplete(Action<RspGCAdvertiseComplete> onDone) { Send(new ReqGCAdvertiseComplete(), onDone); }

	public static void ReqRace3v3Join(Action<RspVs3Join> onDone) { Send(new ReqVs3Join(), onDone); }

	public static void ReqRace3v3StartRace(int oppUserId, Action<RspVs3Start> onDone) { Send(new ReqVs3Start { OppUserId = oppUserId }, onDone); }

	public static void ReqRace3v3SubmitRaceResult(CarReplayData replay, int oppUserId, int oppWholeTime, Action<RspVs3Submit> onDone) { Send(new ReqVs3Submit { Replay = replay, OppUserId = oppUserId, OppWholeTime = oppWholeTime }, onDone); }

	public static void ReqRace3v3GetReplay(int seqNum, Action<RspVs3Replay> onDone) { Send(new ReqVs3Replay { SeqNum = seqNum }, onDone); }

	/// <summary>
	/// The list of car ids is sent in the order given.
	/// </summary>
	public static void ReqRace3v3SortCar(List<string> carIdOrder, Action<RspVs3CarOrder> onDone) { Send(new ReqVs3CarOrder { CarIdOrder = carIdOrder }, onDone); }

	public static void ReqRace3v3BuyTool(int toolInfoId, int costGold, Action<RspBuyTool> onDone) { Send(new ReqBuyTool { ToolInfoId = toolInfoId, CostGold = costGold }, onDone); }

	public static void ReqRace3v3GetRank(Action<RspGetUserVs3Rank> onDone) { Send(new ReqGetUserVs3Rank(), onDone); }

	/// <summary>
	/// collect true takes the 3v3 rank award; false drops it, as with the daily and weekly rank
	/// awards.
	/// </summary>
	public static void ReqRace3v3CollectRankAward(bool collect, Action<RspCollectUserVs3SortAward> onDone) { Send(new ReqCollectUserVs3SortAward { Collect = collect }, onDone); }

	public static void RequestChallengeList(Action<RspChallengeList> onDone) { Send(new ReqChallengeList(), onDone); }

	/// <summary>
	/// Sends a challenge to the player, or answers theirs.
	/// </summary>
	public static void RequestNewChallenge(int userId, int revengeCount, Action<RspNewChallenge> onDone) { Send(new ReqNewChallenge { UserId = userId, RevengeCount = revengeCount }, onDone); }

	// clubs

	public static void RequestCreateGuild(string name, int logoId, Action<ResponseGuildInfo> onDone) { Send(new RequestCreateGuild { GuildName = name, LogoId = (short)logoId }, onDone); }

	/// <summary>
	/// logoId is narrowed to a short, as in RequestCreateGuild.
	/// </summary>
	public static void RequestConfigGuild(string proclaim, bool needPermit, int logoId, ReputationLevel baseRepuLevel, Action<ResponseStatus> onDone)
	{
		Send(new RequestConfigGuild { Proclaim = proclaim, NeedPermit = needPermit, LogoId = (short)logoId, BaseRepuLevel = baseRepuLevel }, onDone);
	}

	public static void RequestDeleteGuild(Action<ResponseStatus> onDone) { Send(new RequestDeleteGuild(), onDone); }

	public static void RequestQuitGuild(Action<ResponseStatus> onDone) { Send(new RequestQuitGuild(), onDone); }

	/// <summary>
	/// Joins the club, or applies to it when it needs approval (ResponseJoinGuild.Joined false).
	/// </summary>
	public static void RequestJoinGuild(int guildId, Action<ResponseJoinGuild> onDone) { Send(new RequestJoinGuild { GuildID = guildId }, onDone); }

	public static void RequestQuickJoinGuild(Action<ResponseJoinGuild> onDone) { Send(new ReqQuickJoinGuild(), onDone); }

	/// <summary>
	/// Used to remove a member from the club.
	/// </summary>
	public static void RequestKickGuildMember(int userId, Action<ResponseGuildUnknowUser> onDone) { Send(new RequestGuildUnknowUser { UserId = userId }, onDone); }

	/// <summary>
	/// Admits (true) or turns down (false) a player's request to join the club.
	/// </summary>
	public static void RequestPermitJoinGuild(int userId, bool permit, Action<ResponseStatus> onDone) { Send(new RequestPermitJoinGuild { UserId = userId, Permit = permit }, onDone); }

	/// <summary>
	/// onDone's GuildInfo is null when there is no such club.
	/// </summary>
	public static void RequestQueryGuild(int guildId, Action<ResponseGuildInfo> onDone) { Send(new RequestQueryGuild { GuildID = guildId }, onDone); }

	public static void RequestCollectGuildAward(Action<ResponseCollectGuildAward> onDone) { Send(new RequestCollectGuildAward(), onDone); }

	public static void RequestClubGiftCount(int guildId, Action<RspGuildIapGiftCnt> onDone) { Send(new ReqGuildIapGiftCnt { GuildId = guildId }, onDone); }

	public static void RequestWeeklyClubRank(int guildId, Action<RspGetGuildWeeklyRank> onDone) { Send(new ReqGetGuildWeeklyRank { GuildId = guildId }, onDone); }

	public static void RequestWantGuildHelp(int guildId, string carUuid, CarAssembly assembly, int level, Action<RspWantGuildHelp> onDone)
	{
		Send(new ReqWantGuildHelp { GuildId = guildId, CarUuid = carUuid, Assembly = assembly, Level = level }, onDone);
	}

	public static void RequestGiveClubFavor(int guildId, List<StoreGuildHelpBean> matesBeanList, Action<RspGiveGuildHelp> onDone) { Send(new ReqGiveGuildHelp { GuildId = guildId, MatesBeanList = matesBeanList }, onDone); }

	public static void RequestClubHelpList(int guildId, Action<RspGuildHelpList> onDone) { Send(new ReqGuildHelpList { GuildId = guildId }, onDone); }

	public static void RequestClubGift(int guildId, Action<RspListGuildIapGifts> onDone) { Send(new ReqListGuildIapGifts { GuildId = guildId }, onDone); }

	/// <summary>
	/// delete, guildId and startTime are all passed as given; startTime is an int.
	/// </summary>
	public static void RequestGetClubGift(bool delete, int guildId, int startTime, Action<RspGetGuildIapGift> onDone) { Send(new ReqGetGuildIapGift { Delete = delete, GuildId = guildId, StartTime = startTime }, onDone); }

	#endregion
}
