// Stand-in for the game's servers: starts the message server and the version server, and reads commands from the console.
// Settings (environment): GAME_SERVER_PORT, the TCP port (default 10011); GAME_HTTP_PORT, the version server's HTTP
// port (default 10080); GAME_RESOURCE_VERSION, the resource version it names (default 1); GAME_PLAYER, the JSON file
// of the player every account plays (default player.json beside the server: has a car, the tutorial done);
// GAME_NEW_PLAYER=1 plays that player as a new one (no cars); GAME_SERVER_STATUS, the version server's status code
// (default 1: open; another, e.g. 2, says the server is down for maintenance, with the text GAME_SERVER_INFO).
using System;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			MessageServer server = new MessageServer();
			server.Messages = new com.ft.app.MessageFactory();
			server.Player = MessageServer.LoadPlayer(Environment.GetEnvironmentVariable("GAME_PLAYER") ?? AppContext.BaseDirectory + "player.json");
			server.NewPlayer = Setting("GAME_NEW_PLAYER", 0) == 1;
			server.Start(Setting("GAME_SERVER_PORT", 10011));
			VersionServer version = new VersionServer { GameServer = "127.0.0.1:" + server.Port, ResourceVersion = Setting("GAME_RESOURCE_VERSION", 1), StatusCode = Setting("GAME_SERVER_STATUS", 1) };
			version.ServerInfo = Environment.GetEnvironmentVariable("GAME_SERVER_INFO") ?? "The server is down for maintenance.";
			version.Start(Setting("GAME_HTTP_PORT", 10080));
			server.CloudStore = "http://127.0.0.1:" + version.Port;
			Console.WriteLine("commands: push <servlet id> <text>  (an AppRequest with that text), quit");
			string line;
			while ((line = Console.ReadLine()) != "quit")
			{
				// Without a console (stdin closed) the server runs until it is stopped.
				if (line == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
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
