/*
 * Runs the game's DRNetwork client through version check, connect, logon, a paired request, a push
 * and a timeout. It runs against an in-process MessageServer and VersionServer, started on fresh
 * ports for each test. Callbacks are observed only by running engine frames on the test thread,
 * and several of them assert that they run on the thread that built the test. The server's log
 * lines are gathered so tests can check what the client sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceCareer;
using UnityEngine;
using Xunit;

// DRNetwork against the server stand-in, with the test's thread as the engine's main thread: the frames it runs
// drain MainThreadRunner, where every network callback must arrive.
[Collection("Engine")]
public class NetworkTests : IDisposable
{
	private readonly MessageServer server = new MessageServer();
	private readonly VersionServer version = new VersionServer();
	private readonly List<string> log = new List<string>();
	/// <summary>
	/// Captured while the test object is built; the callbacks compare their own thread id with it.
	/// </summary>
	private readonly int mainThread = Thread.CurrentThread.ManagedThreadId;

	public NetworkTests()
	{
		// A fresh folder for each test keeps data the game stores on disk from carrying over
		// between tests.
		EngineHost.persistentDataPath = Path.Combine(Path.GetTempPath(), "NetworkTests-" + Guid.NewGuid());
		// The lock is needed because the server writes from its own threads while the test reads
		// the list.
		server.Log = line => { lock (log) log.Add(line); };
		server.Start(0);
		version.Log = server.Log;
		version.GameServer = "127.0.0.1:" + server.Port;
		// Logon asserts that this resource version comes back from CheckVersion.
		version.ResourceVersion = 7;
		version.Start(0);
		Environment.SetEnvironmentVariable("VERSION_SERVER_URL", "http://127.0.0.1:" + version.Port);
	}

	public void Dispose()
	{
		DRNetwork.DisConnect(() => { });
		version.Stop();
		server.Stop();
	}

	/// <summary>
	/// done is checked before each frame, so a condition that is already true runs no frame.
	/// Otherwise each loop runs one engine frame and pauses 10 ms, and the method returns false
	/// once the deadline passes.
	/// </summary>
	private static bool RunFramesUntil(Func<bool> done, int seconds)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end) return false;
			EngineHost.RunFrame();
			Thread.Sleep(10);
		}
		return true;
	}

	// LogonBoot: CheckVersion, then DisConnect/Connect and poll hasConnected, then LogonController's RequestLogon.
	private LogonResponse Logon(string guid)
	{
		HttpClient.VersionResponse versionInfo = null;
		DRNetwork.CheckVersion(rsp => versionInfo = rsp);
		Assert.True(RunFramesUntil(() => versionInfo != null, 10));
		Assert.Equal(1, versionInfo.serverStatus.statusCode);
		Assert.False(versionInfo.needUpdate);
		Assert.Equal(7, versionInfo.resourceVersion);

		// Dropping any earlier connection first makes Connect start from a closed state.
		DRNetwork.DisConnect(() => { });
		DRNetwork.Connect(connected => Assert.True(connected));
		Assert.True(RunFramesUntil(DRNetwork.hasConnected, 10));

		LogonResponse logon = null;
		DRNetwork.RequestLogon(guid, rsp => { Assert.Equal(mainThread, Thread.CurrentThread.ManagedThreadId); logon = rsp; });
		Assert.True(RunFramesUntil(() => logon != null, 15));
		return logon;
	}

	[Fact]
	public void VersionCheckThenConnectThenLogon()
	{
		LogonResponse logon = Logon("device-guid-1");

		Assert.True(logon.Uid > 0);
		Assert.NotNull(logon.BindDetail);
		Assert.True(DRNetwork.isLogon);
		Assert.Equal(logon.Uid, DRNetwork.userID);
		// The default server's port matching the test server shows that the game server address
		// from the version response was taken up.
		Assert.Equal(server.Port, ServerGate.defaultServer.port);
		lock (log) Assert.Contains(log, line => line.StartsWith("logon LogonRequest(Guid: device-guid-1)"));
	}

	[Fact]
	public void ARequestReachesItsCallerWithThePairedResponse()
	{
		LogonResponse logon = Logon("device-guid-2");
		RspCareerInfo info = null;
		DRNetwork.RequestCareerInfo(3, rsp => { Assert.Equal(mainThread, Thread.CurrentThread.ManagedThreadId); info = rsp; });
		Assert.True(RunFramesUntil(() => info != null, 10));
		lock (log) Assert.Contains(log, line => line.StartsWith("request ReqCareerInfo(UserId: " + logon.Uid + ",Tier: 3)"));
	}

	[Fact]
	public void APushToServlet243ReachesFriendServlet()
	{
		Logon("device-guid-4");
		FriendInfo pending = null;
		Action<FriendInfo> onPending = friend => { Assert.Equal(mainThread, Thread.CurrentThread.ManagedThreadId); pending = friend; };
		int before = SocialController.friendRequestCount;
		// The event is static, so the handler is removed in finally to keep this test's lambda out
		// of later tests.
		SocialController.delegateOnFriendPending += onPending;
		try
		{
			RequestFriend push = new RequestFriend { Operation = FriendOperation.AddFriend, FriendInfo = new FriendInfo { UserId = 42 } };
			Lantevan.JallaBex.Messages.MessageFactory game = new Lantevan.JallaBex.Messages.MessageFactory();
			server.Push(243, game.getIndex(push), game.serialize(push));
			Assert.True(RunFramesUntil(() => pending != null, 10));
			Assert.Equal(42, pending.UserId);
			Assert.Equal(before + 1, SocialController.friendRequestCount);
		}
		finally { SocialController.delegateOnFriendPending -= onPending; }
	}

	[Fact]
	public void ARequestWithNoAnswerReachesItsCallerAfterTheTimeout()
	{
		Logon("device-guid-3");
		// Set only after Logon, so the logon itself still gets its answer.
		server.Answer = data => null;
		bool called = false;
		// Starts non-null, so the null check below proves the callback was handed null.
		ResponseInit init = new ResponseInit();
		DateTime sent = DateTime.UtcNow;
		DRNetwork.RequestGameInit(rsp => { called = true; init = rsp; });
		Assert.True(RunFramesUntil(() => called, 20));
		Assert.Null(init);
		Assert.True(DateTime.UtcNow - sent > TimeSpan.FromSeconds(7));
	}

	[Fact]
	public void ConnectingWithoutAServerReportsFailure()
	{
		// Changed before the version check, so its answer points Connect at a port where no server
		// is expected.
		version.GameServer = "127.0.0.1:1";
		HttpClient.VersionResponse versionInfo = null;
		DRNetwork.CheckVersion(rsp => versionInfo = rsp);
		Assert.True(RunFramesUntil(() => versionInfo != null, 10));
		DRNetwork.DisConnect(() => { });
		bool? connected = null;
		DRNetwork.Connect(ok => connected = ok);
		Assert.True(RunFramesUntil(() => connected != null, 15));
		Assert.False(connected.Value);
		Assert.False(DRNetwork.hasConnected());
	}
}
