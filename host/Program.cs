// The host example: plays the engine's part for the game's start. It points the engine stand-in at the game's data,
// starts the first scene's script, gives each level the game loads its scene objects (Levels), runs frames until the
// menu shows its first page or the tutorial starts, or the boot stops making progress, and prints each step the
// boot's loading screen shows and where the game got. The engine's and the game's own log goes
// to <persistent folder>/log.txt.
// Settings (environment): ENGINE_DATA_PATH (default Lantevan/Data), ENGINE_PERSISTENT_PATH (default
// lantevan-host in the system's temp folder), VERSION_SERVER_URL (the game's: where the server stand-in's version
// server is, default http://127.0.0.1:10080), HOST_IDLE_SECONDS (how long the boot may show no progress, default 15).
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Host
{
	public static int Main()
	{
		EngineHost.dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("ENGINE_DATA_PATH") ?? "Lantevan/Data");
		EngineHost.persistentDataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("ENGINE_PERSISTENT_PATH") ?? Path.Combine(Path.GetTempPath(), "lantevan-host"));
		double idle = double.Parse(Environment.GetEnvironmentVariable("HOST_IDLE_SECONDS") ?? "15");
		Directory.CreateDirectory(EngineHost.persistentDataPath);
		TextWriter output = Console.Out;
		using StreamWriter log = new StreamWriter(EngineHost.persistentDataPath + "/log.txt") { AutoFlush = true };
		Console.SetOut(log);
		output.WriteLine("data " + EngineHost.dataPath + ", log " + EngineHost.persistentDataPath + "/log.txt");

		new GameObject("FirstLoading").AddComponent<FirstLoading>();
		int levels = 0;
		string shown = null;
		Stopwatch clock = Stopwatch.StartNew(), sinceProgress = Stopwatch.StartNew();
		double last = 0;
		while (true)
		{
			Thread.Sleep(10);
			double now = clock.Elapsed.TotalSeconds;
			EngineHost.RunFrame((float)(now - last));
			last = now;
			string text = Description();
			if (!string.IsNullOrEmpty(text) && text != shown)
			{
				output.WriteLine("boot step: " + text.Replace("\n", " "));
				shown = text;
				sinceProgress.Restart();
			}
			for (; levels < EngineHost.levelsLoaded.Count; levels++)
			{
				string level = EngineHost.levelsLoaded[levels];
				output.WriteLine("level loaded: " + level);
				sinceProgress.Restart();
				Levels.Load(level);
			}
			if (EngineHost.levelsLoaded.Contains("menu") && MenuDirector.currentPage == MenuDirector.PageType.Main && !DialogManager.IsDialogVisible<BootstrapLoading>())
			{
				output.WriteLine("menu page shown: " + MenuDirector.currentPage);
				return 0;
			}
			if (UnityEngine.Object.FindObjectOfType(typeof(TutorialBoot)) != null)
			{
				output.WriteLine("boot done: the tutorial starts at step " + TutorialData.forceStep);
				return 0;
			}
			if (EngineHost.quitRequested || sinceProgress.Elapsed.TotalSeconds > idle)
			{
				output.WriteLine("boot stopped" + (EngineHost.quitRequested ? " (the game quit)" : " (no progress for " + idle + " s)") + " at: " + shown);
				foreach (IDialog dialog in new IDialog[] { DialogManager.GetDialog<WarningDialog>(), DialogManager.GetDialog<LongMessageDialog>(), DialogManager.GetDialog<MessageDialog>() })
				{
					if (dialog != null && !dialog.isHidden)
					{
						output.WriteLine("dialog shown: " + dialog.GetType().Name);
					}
				}
				return 1;
			}
		}
	}

	// The text on the boot's loading screen (BootstrapLoading's description).
	static string Description()
	{
		BootstrapLoading loading = DialogManager.GetDialog<BootstrapLoading>();
		if (loading == null)
		{
			return null;
		}
		return ((NativeTextSprite)typeof(BootstrapLoading).GetField("_description", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loading)).text;
	}
}
