/*
 * Boots the game from its first script against local message and version servers to check where
 * three kinds of start end: the menu, the story tutorial, or the maintenance dialog. The
 * constructor finds the shipped data folder by walking up from the test binary, starts the message
 * server, points the version server at it and puts the version server's address in
 * VERSION_SERVER_URL; each test sets server flags before calling Boot. Boot runs frames and gives
 * each newly listed level its scene objects, and Dispose removes the tutorial object, disconnects,
 * stops both servers and restores the data path.
 */
using System;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// The game's start as the host runs it: the first scene's script, then each level's scene objects (LogonBoot in the
// "logon" level), against the server stand-in in-process and the data the game ships (Lantevan/Data).
[Collection("Engine")]
public class BootTests : IDisposable
{
	private readonly MessageServer server = new MessageServer();
	private readonly VersionServer version = new VersionServer();
	private readonly string dataPath = EngineHost.dataPath;
	/// <summary>
	/// Levels loaded by earlier tests in the shared engine are skipped, so Boot and MenuLoaded look
	/// only at this test's loads.
	/// </summary>
	private readonly int levelsBefore = EngineHost.levelsLoaded.Count;

	public BootTests()
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "Lantevan", "Data"))) dir = Path.GetDirectoryName(dir);
		EngineHost.dataPath = Path.Combine(dir, "Lantevan", "Data");
		// A fresh persistent folder per run keeps saved state from other runs out of the boot.
		EngineHost.persistentDataPath = Path.Combine(Path.GetTempPath(), "BootTests-" + Guid.NewGuid());
		server.Log = version.Log = line => { };
		server.Player = MessageServer.LoadPlayer(AppContext.BaseDirectory + "player.json");
		server.Start(0);
		version.GameServer = "127.0.0.1:" + server.Port;
		version.Start(0);
		Environment.SetEnvironmentVariable("VERSION_SERVER_URL", "http://127.0.0.1:" + version.Port);
	}

	public void Dispose()
	{
		TutorialBoot tutorial = (TutorialBoot)UnityEngine.Object.FindObjectOfType(typeof(TutorialBoot));
		if (tutorial != null) UnityEngine.Object.DestroyImmediate(tutorial.gameObject);
		DRNetwork.DisConnect(() => { });
		version.Stop();
		server.Stop();
		EngineHost.dataPath = dataPath;
	}

	// Runs frames as the host does, giving each level its scene objects, until done or the time is up.
	private bool Boot(Func<bool> done, int seconds = 30)
	{
		new GameObject("FirstLoading").AddComponent<FirstLoading>();
		int levels = levelsBefore;
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end) return false;
			EngineHost.RunFrame();
			Thread.Sleep(5);
			// Each level listed since the last frame gets its scene objects once; the counter
			// keeps one from being loaded twice.
			for (; levels < EngineHost.levelsLoaded.Count; levels++)
			{
				Levels.Load(EngineHost.levelsLoaded[levels]);
			}
		}
		return true;
	}

	private bool MenuLoaded()
	{
		return EngineHost.levelsLoaded.IndexOf("menu", levelsBefore) >= 0;
	}

	[Fact]
	public void APlayerWithACarBootsToTheMenu()
	{
		Assert.True(Boot(() => MenuLoaded() && MenuDirector.currentPage == MenuDirector.PageType.Main && !DialogManager.IsDialogVisible<BootstrapLoading>()));
		Assert.True(TutorialData.IsTutorialOver);
		Assert.Equal(1, GarageProfile.TotalCarCount);
		Assert.Equal(SceneController.Type.Menu, SceneController.current);
	}

	[Fact]
	public void ANewPlayerBootsToTheStoryTutorial()
	{
		server.NewPlayer = true;
		Assert.True(Boot(() => UnityEngine.Object.FindObjectOfType(typeof(TutorialBoot)) != null));
		Assert.Equal(TutorialForceStep.Story, TutorialData.forceStep);
		Assert.True(TutorialData.isNewUser);
		Assert.False(MenuLoaded());
	}

	[Fact]
	public void TheBootStopsAtTheMaintenanceDialogWhenTheServerIsDown()
	{
		version.StatusCode = 2;
		Assert.True(Boot(DialogManager.IsDialogVisible<LongMessageDialog>));
		// A hundred more frames show the dialog stays up and no connection is made after it.
		for (int i = 0; i < 100; i++)
		{
			EngineHost.RunFrame();
		}
		Assert.False(DRNetwork.hasConnected());
		Assert.False(MenuLoaded());
		Assert.True(DialogManager.IsDialogVisible<LongMessageDialog>());
	}
}
