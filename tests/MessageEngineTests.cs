/*
 * Exercises MessageClient over loopback, covering logon, pushes to servlets, request callbacks,
 * timeouts and frame splitting. Most tests run it against a MessageServer; one uses a bare
 * TcpListener that writes hand-built frames. Callbacks arrive on the client's own threads, so each
 * test collects them in a BlockingCollection and waits with TryTake timeouts. Every test
 * disconnects the client and stops the server or listener in finally, so a failed assertion still
 * frees the port.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.ft.app;
using com.ft.application;
using com.ft.protocol.transport;
using MessageFactory = com.ft.app.MessageFactory;
using GameServer;
using MessageEngine.application;
using Thrift.Protocol;
using Xunit;

public class MessageEngineTests
{
	/// <summary>
	/// A servlet that records every pushed info for the test thread to take, and answers a request
	/// with the request itself.
	/// </summary>
	private class Recorder : IServlet
	{
		public BlockingCollection<TBase> infos = new BlockingCollection<TBase>();
		public int getID() { return 0; }
		public void onInfo(TBase info) { infos.Add(info); }
		public TBase onRequest(TBase request) { return request; }
	}

	private static MessageServer StartServer()
	{
		// Log drops every line. Start is given port 0, and callers read the port in use from Port
		// afterwards.
		MessageServer server = new MessageServer { Messages = new MessageFactory(), Log = line => { } };
		server.Start(0);
		return server;
	}

	// Joins a client as MessageClientDemo does; the recorder takes MyServlet's place as servlet 0.
	private static MessageClient Logon(int port, Recorder servlet, BlockingCollection<Tuple<uint, string, TBase>> logons)
	{
		MessageClient client = new MessageClient("127.0.0.1", port, new MessageFactory());
		client.setGameID(1);
		client.regOnLogon((uid, token, logon) => logons.Add(Tuple.Create(uid, token, logon)));
		client.regServlet(0, servlet);
		client.start(new AppRequest { Text = "logon request: abc-123-a21" });
		return client;
	}

	[Fact]
	public void DemoConnectsLogsOnAndReceivesAPush()
	{
		MessageServer server = StartServer();
		Recorder servlet = new Recorder();
		var logons = new BlockingCollection<Tuple<uint, string, TBase>>();
		MessageClient client = Logon(server.Port, servlet, logons);
		try
		{
			// The logon callback hands over the uid, the token and the application data decoded
			// from the reply. The server is expected to issue the token "tok-" plus the uid and to
			// return the client's logon text unchanged.
			Assert.True(logons.TryTake(out var logon, 10000));
			Assert.NotEqual(0u, logon.Item1);
			Assert.Equal("tok-" + logon.Item1, logon.Item2);
			Assert.Equal("logon request: abc-123-a21", ((AppRequest)logon.Item3).Text);
			Assert.True(client.hasConnected());

			AppRequest push = new AppRequest { Text = "to servlet 7" };
			// The push names servlet 7, but only servlet 0 is registered. The recorder receiving
			// it shows that such a push still reaches servlet 0.
			server.Push(7, 1, new MessageFactory().serialize(push));
			Assert.True(servlet.infos.TryTake(out var info, 5000));
			Assert.Equal("to servlet 7", ((AppRequest)info).Text);
		}
		finally { client.disconnect(); server.Stop(); }
	}

	[Fact]
	public void FramesSplitAcrossReadsAndJoinedInOneReadAreDecoded()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Recorder servlet = new Recorder();
		var logons = new BlockingCollection<Tuple<uint, string, TBase>>();
		MessageClient client = Logon(((IPEndPoint)listener.LocalEndpoint).Port, servlet, logons);
		try
		{
			using TcpClient peer = listener.AcceptTcpClient();
			NetworkStream stream = peer.GetStream();
			// Consumes whatever the client sent first, its logon, without parsing it. Only its
			// arrival is required before the reply is written.
			Assert.True(stream.Read(new byte[256], 0, 256) > 0);

			MessageFactory app = new MessageFactory();
			byte[] logonFrame = Frame(new LogonResponse
			{
				Header = new Header { Sequence = 1, UserId = 42 },
				Token = "t",
				Data = new AppData { DataType = 1, Data = app.serialize(new AppRequest { Text = "hi", Data = new byte[0] }) }
			});
			// The first 3 bytes stop short of the 4-byte length prefix. The flush and the 200 ms
			// pause let them arrive apart, so the client must keep the partial prefix until the
			// rest comes.
			stream.Write(logonFrame, 0, 3);
			stream.Flush();
			Thread.Sleep(200);
			stream.Write(logonFrame, 3, logonFrame.Length - 3);
			Assert.True(logons.TryTake(out var logon, 5000));
			Assert.Equal(42u, logon.Item1);

			byte[] first = Frame(Info(1, app.serialize(new AppRequest { Text = "one" })));
			byte[] second = Frame(Info(2, app.serialize(new AppRequest { Text = "two" })));
			byte[] both = new byte[first.Length + second.Length];
			first.CopyTo(both, 0);
			second.CopyTo(both, first.Length);
			// Both frames go out in one write, so the client must decode a second frame from the
			// bytes left over after the first.
			stream.Write(both, 0, both.Length);
			Assert.True(servlet.infos.TryTake(out var one, 5000));
			Assert.True(servlet.infos.TryTake(out var two, 5000));
			Assert.Equal("one", ((AppRequest)one).Text);
			Assert.Equal("two", ((AppRequest)two).Text);
		}
		finally { client.disconnect(); listener.Stop(); }
	}

	private static AppMsg Info(int sequence, byte[] data)
	{
		return new AppMsg { AppType = AppType.Info, Header = new Header { Sequence = sequence }, Data = new AppData { DataType = 1, Data = data } };
	}

	/// <summary>
	/// Frames a transport message as the client reads it: a 4-byte big-endian length that counts
	/// the 2-byte type index plus the body, then the index big-endian, then the body. For a 10-byte
	/// body, n is 12, the frame is 16 bytes and it starts 0,0,0,12.
	/// </summary>
	private static byte[] Frame(TBase msg)
	{
		com.ft.protocol.transport.MessageFactory transport = new com.ft.protocol.transport.MessageFactory();
		byte[] body = transport.serialize(msg);
		short idx = transport.getIndex(msg);
		int n = body.Length + 2;
		byte[] frame = new byte[n + 4];
		frame[0] = (byte)(n >> 24); frame[1] = (byte)(n >> 16); frame[2] = (byte)(n >> 8); frame[3] = (byte)n;
		frame[4] = (byte)(idx >> 8); frame[5] = (byte)idx;
		body.CopyTo(frame, 6);
		return frame;
	}

	[Fact]
	public void EachResponseReachesTheCallbackOfItsRequest()
	{
		MessageServer server = StartServer();
		var logons = new BlockingCollection<Tuple<uint, string, TBase>>();
		MessageClient client = Logon(server.Port, new Recorder(), logons);
		try
		{
			Assert.True(logons.TryTake(out _, 10000));
			var answers = new BlockingCollection<string>();
			// The third argument of sendRequest comes back as status, and the response carries the
			// request's text, so each answer names its own request. The two may arrive in either
			// order, hence the sort before comparing.
			onMessage callback = (msg, status) => { answers.Add(status + ":" + ((AppRequest)msg).Text); return 0; };
			client.sendRequest(new AppRequest { Text = "a" }, callback, "first");
			client.sendRequest(new AppRequest { Text = "b" }, callback, "second");
			Assert.True(answers.TryTake(out var x, 5000));
			Assert.True(answers.TryTake(out var y, 5000));
			Assert.Equal(new[] { "first:a", "second:b" }, new[] { x, y }.OrderBy());
		}
		finally { client.disconnect(); server.Stop(); }
	}

	[Fact]
	public void ARequestWithNoAnswerReachesItsCallbackAfterTheTimeout()
	{
		MessageServer server = StartServer();
		// An answer of null leaves every request without a reply, so only the client's timeout can
		// call back.
		server.Answer = data => null;
		var logons = new BlockingCollection<Tuple<uint, string, TBase>>();
		MessageClient client = Logon(server.Port, new Recorder(), logons);
		try
		{
			Assert.True(logons.TryTake(out _, 10000));
			var calls = new BlockingCollection<Tuple<TBase, object>>();
			DateTime sent = DateTime.UtcNow;
			client.sendRequest(new AppRequest { Text = "lost" }, (msg, status) => { calls.Add(Tuple.Create(msg, status)); return 0; }, "status");
			// The timeout calls back with both message and status null, more than 7 s after
			// sending. The 2 s wait that follows must find no second call.
			Assert.True(calls.TryTake(out var call, 20000));
			Assert.Null(call.Item1);
			Assert.Null(call.Item2);
			Assert.True(DateTime.UtcNow - sent > TimeSpan.FromSeconds(7));
			Assert.False(calls.TryTake(out _, 2000));
		}
		finally { client.disconnect(); server.Stop(); }
	}
}

/// <summary>
/// OrderBy sorts the array in place with ordinal comparison and returns the same array, so the
/// comparison no longer depends on arrival order.
/// </summary>
static class Sorting
{
	public static string[] OrderBy(this string[] a) { Array.Sort(a, StringComparer.Ordinal); return a; }
}
