// Stand-in for the game's version server and its cloud-file store, over HTTP on 127.0.0.1:
//   GET /version   the version answer: the status of the settings (1: open; another, the server is down, with its
//                  text), the message server as the default server (id 1) and any more servers after it (ids 2, 3...),
//                  no update needed, the resource version
//   GET /assets    the asset bundles changed since ?version=: none
//   PUT or POST    a cloud-file upload: 201 Created
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	public class VersionServer
	{
		private HttpListener listener;

		/// <summary>host:port of the message server that the version answer names.</summary>
		public string GameServer;

		/// <summary>host:port of more message servers the server list names after GameServer.</summary>
		public List<string> MoreServers = new List<string>();

		public int ResourceVersion = 1;

		/// <summary>1: the server is open; another code: it is down (for maintenance), with ServerInfo as the text.</summary>
		public int StatusCode = 1;

		public string ServerInfo = "";

		public Action<string> Log = Console.WriteLine;

		public int Port { get; private set; }

		public void Start(int port)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread t = new Thread(Loop) { IsBackground = true };
			t.Start();
			Log("version server on http://127.0.0.1:" + port);
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Loop()
		{
			try
			{
				while (true) Handle(listener.GetContext());
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest req = context.Request;
			HttpListenerResponse rsp = context.Response;
			object body = null;
			if (req.HttpMethod == "PUT" || req.HttpMethod == "POST")
			{
				req.InputStream.CopyTo(Stream.Null);
				rsp.StatusCode = 201;
			}
			else if (req.Url.AbsolutePath == "/version")
			{
				var servers = new List<object> { new { serverId = 1, name = "stand-in", openTime = "", serverUrl = GameServer, logoUrl = "", defaultServer = true } };
				for (int i = 0; i < MoreServers.Count; i++) servers.Add(new { serverId = i + 2, name = "stand-in " + (i + 2), openTime = "", serverUrl = MoreServers[i], logoUrl = "", defaultServer = false });
				var status = new { gameServerUrl = GameServer, statusCode = StatusCode, statusMsg = StatusCode == 1 ? "OK" : "down", serverInfosList = servers };
				body = new { serverStatus = status, serverInfo = ServerInfo, needUpdate = false, notes = "", url = "", resourceVersion = ResourceVersion };
			}
			else if (req.Url.AbsolutePath == "/assets")
			{
				body = new { AssetMap = new Dictionary<string, object>() };
			}
			else
			{
				rsp.StatusCode = 404;
			}
			if (body != null)
			{
				byte[] json = JsonSerializer.SerializeToUtf8Bytes(body);
				rsp.ContentType = "application/json";
				rsp.OutputStream.Write(json, 0, json.Length);
			}
			Log(req.HttpMethod + " " + req.Url.PathAndQuery + " -> " + rsp.StatusCode);
			rsp.Close();
		}
	}
}
