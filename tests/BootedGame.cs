using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using com.ft.protocol.transport;
using GameServer;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

// A game booted to the menu's first page as the host boots it (the player of stubs/GameServer/player.json), against
// the server stand-in in-process, for the tests of the player's jobs. Each level the game loads gets its scene
// objects from the host's table (Levels) while frames run.
[Collection("Engine")]
public abstract class BootedGame : IDisposable
{
	protected readonly MessageServer server = new MessageServer();
	protected readonly VersionServer version = new VersionServer();
	protected readonly Lantevan.JallaBex.Messages.MessageFactory game = new Lantevan.JallaBex.Messages.MessageFactory();
	private readonly string dataPath = EngineHost.dataPath;
	private int levels = EngineHost.levelsLoaded.Count;

	protected BootedGame()
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "Lantevan", "Data"))) dir = Path.GetDirectoryName(dir);
		EngineHost.dataPath = Path.Combine(dir, "Lantevan", "Data");
		EngineHost.persistentDataPath = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid());
		server.Log = version.Log = line => { };
		server.Player = MessageServer.LoadPlayer(AppContext.BaseDirectory + "player.json");
		server.NewPlayer = NewPlayer;
		server.Start(0);
		version.GameServer = "127.0.0.1:" + server.Port;
		ListServers(version.MoreServers);
		version.Start(0);
		Environment.SetEnvironmentVariable("VERSION_SERVER_URL", "http://127.0.0.1:" + version.Port);

		new GameObject("FirstLoading").AddComponent<FirstLoading>();
		int start = levels;
		Assert.True(RunFramesUntil(() => NewPlayer ? Find<TutorialBoot>() != null : EngineHost.levelsLoaded.IndexOf("menu", start) >= 0 && SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Main && !DialogManager.IsDialogVisible<BootstrapLoading>(), 30));
		// The boot's last requests are the menu's leagues: a test's answers start once they are answered, when the
		// menu has its race cards.
		if (!NewPlayer) Card<MenuCareerEntryControl>();
	}

	// A new player (no cars) boots to the tutorial instead of the menu.
	protected virtual bool NewPlayer => false;

	// Adds the servers (host:port) that the version server lists after the game server (none by default).
	protected virtual void ListServers(List<string> more)
	{
	}

	public virtual void Dispose()
	{
		// The page stacks a new start of the game has (LogonController.Relogon clears them so).
		MenuDirector.Reset();
		GaragePageController.Clear();
		BoothDirector.Reset();
		BackController.Clear();
		if (Find<TutorialBoot>() != null) UnityEngine.Object.DestroyImmediate(Find<TutorialBoot>().gameObject);
		DRNetwork.DisConnect(() => { });
		version.Stop();
		server.Stop();
		EngineHost.dataPath = dataPath;
	}

	protected bool RunFramesUntil(Func<bool> done, int seconds = 10, float deltaTime = 1f / 60)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end) return false;
			EngineHost.RunFrame(deltaTime);
			for (; levels < EngineHost.levelsLoaded.Count; levels++) Levels.Load(EngineHost.levelsLoaded[levels]);
			Thread.Sleep(5);
		}
		return true;
	}

	// A tap on a button: the press, release and click handlers of the touchable in it (itself or the first of its
	// children shown) that has a click handler, or else a release handler (a surface that acts on the release), as the
	// touch system calls them (blank art has no size to aim at).
	protected static void Tap(Component button)
	{
		Func<TouchableObject, string, object> handlerOf = (t, name) => typeof(TouchableBase).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t);
		TouchableObject[] touchables = button.GetComponentsInChildren<TouchableObject>();
		TouchableObject touchable = touchables.FirstOrDefault(t => handlerOf(t, "clickEvent") != null) ?? touchables.First(t => handlerOf(t, "upEvent") != null);
		Assert.True(touchable.isTouchAble);
		TouchWrapper touch = new TouchWrapper();
		foreach (string handler in new[] { "Down", "Up", "Click" })
			typeof(TouchableObject).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(touchable, new object[] { touch });
	}

	// The scene's one object of type T.
	protected static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	// The menu's race card of type T, once the menu has its leagues.
	protected T Card<T>() where T : Component
	{
		Assert.True(RunFramesUntil(() => Find<T>() != null));
		return Find<T>();
	}

	// The server answers requests of type TRequest with what answer makes of them (null: nothing), and no other request.
	protected void Answer<TRequest>(Func<TRequest, TBase> answer) where TRequest : TBase
	{
		server.Answer = data =>
		{
			TBase req = game.create(data.DataType, data.Data);
			TBase rsp = req is TRequest ? answer((TRequest)req) : null;
			return rsp == null ? null : new AppData { DataType = game.getIndex(rsp), Data = game.serialize(rsp) };
		};
	}
}
