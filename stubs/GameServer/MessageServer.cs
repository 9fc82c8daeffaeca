// Stand-in for the game's TCP message server: frames of [int32 length][int16 transport index][compact Thrift body],
// read and written with the game's own transport classes (com.ft.protocol.transport).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.ft.protocol.transport;
using Thrift.Protocol;

namespace GameServer
{
	public class MessageServer
	{
		private readonly MessageFactory transport = new MessageFactory();
		private readonly List<Peer> peers = new List<Peer>();
		private TcpListener listener;
		private int nextUid = 10001;

		/// <summary>Turns a request's payload into the response's payload; the default hands it back.</summary>
		public Func<AppData, AppData> Answer = data => data;

		/// <summary>The application's message table, used to show payloads.</summary>
		public com.ft.core.IGameMessageFactory Messages;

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
			if (payload != null && Messages != null) Log("  payload " + Messages.create(payload.DataType, payload.Data));
			if (msg is LogonRequest)
			{
				LogonRequest req = (LogonRequest)msg;
				lock (peers)
				{
					p.uid = req.Header.UserId != 0 ? req.Header.UserId : nextUid++;
					p.nextSequence = 1;
				}
				LogonResponse rsp = new LogonResponse();
				rsp.Header = new Header { Sequence = 1, SessionID = req.Header.SessionID, UserId = p.uid, GameId = req.Header.GameId, ServiceID = 2 };
				rsp.Token = "tok-" + p.uid;
				rsp.Data = req.Data;
				Write(p, rsp);
			}
			else if (msg is AppMsg && ((AppMsg)msg).AppType == AppType.Request)
			{
				AppMsg req = (AppMsg)msg;
				AppData answer = Answer(req.Data);
				if (answer == null) return;
				AppMsg rsp = new AppMsg { AppType = AppType.Response, Uuid = req.Uuid, Data = answer };
				lock (peers) Send(p, rsp, req.Header.ServiceID);
			}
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
