// Stand-in for the game's TCP message server: frames of [int32 length][int16 transport index][compact Thrift body],
// read and written with the game's own transport classes (com.ft.protocol.transport).
// The game's logon (its LogonRequest, code 703) gets the game's LogonResponse with the user id of that device guid, and
// a game request gets the response paired with it: the player's answer of that type (Player, see LoadPlayer) or else
// an empty instance, with empty lists, sets and maps, and the user id set where it has one (the cloud-file settings,
// CloudFile, name the CloudStore); ReqOneRacingInfo gets that league of the player's RspRacingInfo; ReqBuyFirstCar gets
// the car it names, new; the player's custom properties are kept (ReqCustomProperty: a PUT stores the value under the
// user and key, and both answer the stored value, else the player file's, which holds the tutorial hints the player
// has seen);
// any other payload (the message engine demo's) is handed back, a demo AppRequest with the token as its data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using com.ft.protocol.transport;
using Thrift.Protocol;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.Race;

namespace GameServer
{
	public class MessageServer
	{
		private readonly MessageFactory transport = new MessageFactory();
		private readonly Lantevan.JallaBex.Messages.MessageFactory game = new Lantevan.JallaBex.Messages.MessageFactory();
		private readonly List<Peer> peers = new List<Peer>();
		private readonly Dictionary<string, int> uids = new Dictionary<string, int>();
		private TcpListener listener;
		private int nextUid = 10001;

		/// <summary>When set, turns a request's payload into the response's payload (null: no answer) in place of
		/// the server's own answer.</summary>
		public Func<AppData, AppData> Answer;

		/// <summary>A message table used to show payloads before the game's own (the demo's).</summary>
		public com.ft.core.IGameMessageFactory Messages;

		/// <summary>The cloud-file store's address (http://host:port) that a CloudFile answer names.</summary>
		public string CloudStore;

		/// <summary>The player every account plays: its answers by response type name (ResponseInit: the init data,
		/// profile, garage and the game's tables); null: empty answers.</summary>
		public Dictionary<string, JsonElement> Player;

		/// <summary>Answers the Player as a new one: no cars, none equipped.</summary>
		public bool NewPlayer;

		private readonly Dictionary<(int, string), byte[]> properties = new Dictionary<(int, string), byte[]>();
		private static readonly JsonSerializerOptions json = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };

		/// <summary>Reads a player from a JSON file: an object of answers by response type name, each an object of the
		/// response's fields by property name (enums by name).</summary>
		public static Dictionary<string, JsonElement> LoadPlayer(string path)
		{
			return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path));
		}

		/// <summary>Called with each line the server prints.</summary>
		public Action<string> Log = Console.WriteLine;

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Thread t = new Thread(AcceptLoop) { IsBackground = true };
			t.Start();
			Log("message server on 127.0.0.1:" + Port);
		}

		public void Stop()
		{
			listener.Stop();
			lock (peers) foreach (Peer p in peers) p.client.Close();
		}

		/// <summary>Sends an AppMsg Info to the given servlet id on every logged-on connection.</summary>
		public void Push(uint servletId, short dataType, byte[] data)
		{
			lock (peers)
			{
				foreach (Peer p in peers)
				{
					if (p.uid == 0) continue;
					AppMsg msg = new AppMsg { AppType = AppType.Info, Data = new AppData { DataType = dataType, Data = data } };
					Send(p, msg, (short)servletId);
				}
			}
		}

		private class Peer
		{
			public TcpClient client;
			public NetworkStream stream;
			public int uid;
			public int nextSequence = 1;
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					Peer p = new Peer { client = listener.AcceptTcpClient() };
					p.stream = p.client.GetStream();
					lock (peers) peers.Add(p);
					Thread t = new Thread(() => ReadLoop(p)) { IsBackground = true };
					t.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void ReadLoop(Peer p)
		{
			try
			{
				byte[] head = new byte[4];
				while (ReadFully(p.stream, head))
				{
					int n = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
					byte[] frame = new byte[n];
					if (!ReadFully(p.stream, frame)) break;
					short idx = (short)((frame[0] << 8) | frame[1]);
					byte[] body = new byte[n - 2];
					Array.Copy(frame, 2, body, 0, body.Length);
					Handle(p, transport.create(idx, body));
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			lock (peers) peers.Remove(p);
			Log("connection closed");
		}

		private static bool ReadFully(Stream s, byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int r = s.Read(buf, got, buf.Length - got);
				if (r <= 0) return false;
				got += r;
			}
			return true;
		}

		private void Handle(Peer p, TBase msg)
		{
			Log("recv " + msg);
			AppData payload = msg is LogonRequest ? ((LogonRequest)msg).Data : msg is AppMsg ? ((AppMsg)msg).Data : null;
			if (payload != null) Log("  payload " + ((Messages != null ? Messages.create(payload.DataType, payload.Data) : null) ?? Decode(payload)));
			if (msg is LogonRequest)
			{
				LogonRequest req = (LogonRequest)msg;
				Lantevan.jallabex.protocol.Logon.LogonRequest logon = req.Data != null && req.Data.DataType == 703 ? Decode(req.Data) as Lantevan.jallabex.protocol.Logon.LogonRequest : null;
				lock (peers)
				{
					if (logon == null) p.uid = req.Header.UserId != 0 ? req.Header.UserId : nextUid++;
					else if (!uids.TryGetValue(logon.Guid ?? "", out p.uid)) uids[logon.Guid ?? ""] = p.uid = nextUid++;
					p.nextSequence = 1;
				}
				LogonResponse rsp = new LogonResponse();
				rsp.Header = new Header { Sequence = 1, SessionID = req.Header.SessionID, UserId = p.uid, GameId = req.Header.GameId, ServiceID = 2 };
				rsp.Token = "tok-" + p.uid;
				rsp.Data = req.Data;
				if (logon != null)
				{
					var answer = new Lantevan.jallabex.protocol.Logon.LogonResponse { Uid = p.uid, ErrMsg = "", BindDetail = new Lantevan.jallabex.protocol.Logon.BindDetail() };
					rsp.Data = new AppData { DataType = game.getIndex(answer), Data = game.serialize(answer) };
					Log("logon " + logon + " -> " + answer);
				}
				else if (Messages != null && req.Data != null && Messages.create(req.Data.DataType, req.Data.Data) is com.ft.app.AppRequest demo)
				{
					demo.Data = System.Text.Encoding.ASCII.GetBytes(rsp.Token);
					rsp.Data = new AppData { DataType = req.Data.DataType, Data = Messages.serialize(demo) };
				}
				Write(p, rsp);
			}
			else if (msg is AppMsg && ((AppMsg)msg).AppType == AppType.Request)
			{
				AppMsg req = (AppMsg)msg;
				AppData answer = Answer != null ? Answer(req.Data) : GameAnswer(req.Data, p.uid) ?? req.Data;
				if (answer == null) return;
				AppMsg rsp = new AppMsg { AppType = AppType.Response, Uuid = req.Uuid, Data = answer };
				lock (peers) Send(p, rsp, req.Header.ServiceID);
			}
		}

		// Response names the game pairs with a request name, where its own naming rules don't find one.
		private static readonly Dictionary<string, string> irregular = new Dictionary<string, string>
		{
			{ "RequestJoinRacing", "ResponseJoinElimination" }, { "RequestQueryUser", "ResponseFriend" },
			{ "RequestReplay", "CarReplayData" }, { "ReqOneRacingInfo", "RacingInfo" },
			{ "RequestCreateGuild", "ResponseGuildInfo" }, { "RequestQueryGuild", "ResponseGuildInfo" },
			{ "ReqQuickJoinGuild", "ResponseJoinGuild" }, { "RequestFile", "CloudFile" }
		};
		private Dictionary<string, Type> messageTypes;

		private TBase Decode(AppData data)
		{
			try { return game.create(data.DataType, data.Data); }
			catch (Exception) { return null; }
		}

		public AppData GameAnswer(AppData data, int uid)
		{
			TBase req = data == null ? null : Decode(data);
			if (req == null) return null;
			string name = req.GetType().Name;
			if (!System.Text.RegularExpressions.Regex.IsMatch(name, "^(Request|Req|Rep)[A-Z]|(Request|Req)$|^RefreshIAPItems$")) return null;
			if (messageTypes == null)
				messageTypes = typeof(Lantevan.JallaBex.Messages.MessageFactory).Assembly.GetTypes()
					.Where(t => typeof(TBase).IsAssignableFrom(t) && t.Namespace != null && t.Namespace.StartsWith("Lantevan.") && t.GetConstructor(Type.EmptyTypes) != null)
					.Where(t => game.getIndex((TBase)Activator.CreateInstance(t)) > 0).ToDictionary(t => t.FullName);
			string ns = req.GetType().Namespace + ".";
			string[] names = {
				irregular.TryGetValue(name, out string known) ? known : null,
				Replace(name, "^Request", "Response"), Replace(name, "^Request", "Rsp"), Replace(name, "^Re[qp]", "Rsp"),
				Replace(name, "Request$", "Response"), Replace(name, "Req$", "Rsp"), "Rsp" + name, "ResponseStatus"
			};
			Type rspType = names.Where(n => n != null).Select(n => messageTypes.GetValueOrDefault(ns + n) ?? messageTypes.Values.FirstOrDefault(t => t.Name == n)).FirstOrDefault(t => t != null);
			TBase rsp = Player != null && Player.TryGetValue(rspType.Name, out JsonElement answer) ? (TBase)answer.Deserialize(rspType, json) : (TBase)Activator.CreateInstance(rspType);
			foreach (var prop in rspType.GetProperties())
			{
				Type t = prop.PropertyType;
				if (prop.CanWrite && prop.GetValue(rsp) == null && t.IsGenericType && typeof(System.Collections.IEnumerable).IsAssignableFrom(t)) prop.SetValue(rsp, Activator.CreateInstance(t));
			}
			foreach (string field in new[] { "UserId", "UserID", "Uid" })
			{
				var prop = rspType.GetProperty(field);
				if (prop != null && prop.PropertyType == typeof(int)) prop.SetValue(rsp, uid);
			}
			Lantevan.Jallabex.Protocol.Cloudfile.CloudFile file = rsp as Lantevan.Jallabex.Protocol.Cloudfile.CloudFile;
			if (file != null)
			{
				file.StorageUrl = CloudStore;
				file.Container = "avatars";
				file.AuthToken = "tok-" + uid;
			}
			ReqCustomProperty property = req as ReqCustomProperty;
			if (property != null)
			{
				lock (properties)
				{
					if (property.Action == CustomAction.PUT) properties[(uid, property.Key)] = property.Value;
					((RspCustomProperty)rsp).Value = properties.GetValueOrDefault((uid, property.Key)) ?? Seed(property.Key);
				}
			}
			ReqOneRacingInfo league = req as ReqOneRacingInfo;
			if (league != null && Player != null && Player.TryGetValue("RspRacingInfo", out JsonElement leagues))
			{
				RspRacingInfo all = leagues.Deserialize<RspRacingInfo>(json);
				rsp = (all.RacingTierMap ?? new Dictionary<byte, RacingTier>()).Values.Select(t => t.RacingInfoMap.GetValueOrDefault(league.RacingInfoID)).Append(all.Vs3Info)
					.FirstOrDefault(i => i != null && i.ConfigHeader.RacingInfoID == league.RacingInfoID) ?? rsp;
			}
			ReqBuyFirstCar first = req as ReqBuyFirstCar;
			if (first != null)
				((RspBuyFirstCar)rsp).CarInfo = new CarInfo { Uuid = first.Guid, Type = (short)first.CarId, Color = first.Color, DecalId = (short)first.DecalId, Level = new List<byte>(new byte[7]) };
			ResponseInit init = rsp as ResponseInit;
			if (init != null && init.User != null) init.User.UserId = uid;
			if (init != null && NewPlayer && init.Garage != null)
			{
				init.Garage.Cars = new List<CarInfo>();
				init.Garage.EquipedCarId = -1;
			}
			Log("request " + req + " -> " + rsp);
			return new AppData { DataType = game.getIndex(rsp), Data = game.serialize(rsp) };
		}

		// A custom property the player file holds (CustomProperties: values by key, base64), until the player stores another.
		private byte[] Seed(string key)
		{
			return Player != null && !NewPlayer && Player.TryGetValue("CustomProperties", out JsonElement seeds) && seeds.TryGetProperty(key, out JsonElement value) ? value.GetBytesFromBase64() : null;
		}

		private static string Replace(string name, string pattern, string by)
		{
			string s = System.Text.RegularExpressions.Regex.Replace(name, pattern, by);
			return s == name ? null : s;
		}

		private void Send(Peer p, AppMsg msg, short serviceId)
		{
			msg.Header = new Header { Sequence = p.nextSequence++, UserId = p.uid, ServiceID = serviceId };
			Write(p, msg);
		}

		private void Write(Peer p, TBase msg)
		{
			byte[] body = transport.serialize(msg);
			short idx = transport.getIndex(msg);
			int n = body.Length + 2;
			byte[] frame = new byte[n + 4];
			frame[0] = (byte)(n >> 24); frame[1] = (byte)(n >> 16); frame[2] = (byte)(n >> 8); frame[3] = (byte)n;
			frame[4] = (byte)(idx >> 8); frame[5] = (byte)idx;
			Array.Copy(body, 0, frame, 6, body.Length);
			lock (p) p.stream.Write(frame, 0, frame.Length);
			Log("send " + msg);
		}
	}
}
