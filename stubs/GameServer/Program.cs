// Stand-in for the game's servers: starts the message server and the version server, and reads commands from the console.
// Settings (environment): GAME_SERVER_PORT, the TCP port (default 10011); GAME_HTTP_PORT, the version server's HTTP
// port (default 10080); GAME_RESOURCE_VERSION, the resource version it names (default 1).
using System;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			MessageServer server = new MessageServer();
			server.Messages = new com.ft.app.MessageFactory();
			server.Start(Setting("GAME_SERVER_PORT", 10011));
			VersionServer version = new VersionServer { GameServer = "127.0.0.1:" + server.Port, ResourceVersion = Setting("GAME_RESOURCE_VERSION", 1) };
			version.Start(Setting("GAME_HTTP_PORT", 10080));
			server.CloudStore = "http://127.0.0.1:" + version.Port;
			Console.WriteLine("commands: push <servlet id> <text>  (an AppRequest with that text), quit");
			string line;
			while ((line = Console.ReadLine()) != null && line != "quit")
			{
				string[] parts = line.Split(new[] { ' ' }, 3);
				if (parts.Length == 3 && parts[0] == "push")
				{
					com.ft.app.AppRequest msg = new com.ft.app.AppRequest { Text = parts[2] };
					server.Push(uint.Parse(parts[1]), server.Messages.getIndex(msg), server.Messages.serialize(msg));
				}
			}
			version.Stop();
			server.Stop();
		}

		private static int Setting(string name, int fallback)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? fallback : int.Parse(value);
		}
	}
}
