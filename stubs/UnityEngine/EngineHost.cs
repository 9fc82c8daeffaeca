// Stand-in for the engine's player loop. EngineHost.RunFrame(dt) runs one frame: Start, Update, Invoke, coroutines, LateUpdate, level loads, Destroy.
// Settings for the host (environment variables, read at start; the static fields may also be set before use):
//   ENGINE_DATA_PATH        Application.dataPath (default ./Data); streamingAssetsPath = <it>/StreamingAssets, Resources.Load reads <it>/Resources
//   ENGINE_PERSISTENT_PATH  Application.persistentDataPath (default ./Persistent); PlayerPrefs live in <it>/PlayerPrefs.json
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static string dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("ENGINE_DATA_PATH") ?? "Data");
		public static string persistentDataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("ENGINE_PERSISTENT_PATH") ?? "Persistent");
		public static string streamingAssetsPath => dataPath + "/StreamingAssets";
		public static string resourcesPath => dataPath + "/Resources";
		// Levels loaded so far, in order (scenes themselves are not written: a load only clears the objects not kept).
		public static readonly List<string> levelsLoaded = new List<string>();
		public static bool quitRequested;
		// The controls the game's prefabs hold, which the host names: by the field a blank prefab is made for (its owner's type
		// and the field, "ClubPanelView.PrefabClubSocialRankPanel"), the component each object made from it gets.
		public static Dictionary<string, string> prefabControls = new Dictionary<string, string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
		internal static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static int frame;
		internal static float levelTime;
		static string pendingLevel;
		static bool pendingAdditive;
		static AsyncOperation pendingOp;

		internal class Invocation { public MonoBehaviour target; public string method; public float due; }

		public static void RunFrame(float deltaTime = 1f / 60)
		{
			frame++;
			Time.unscaledDelta = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (var b in behaviours.ToArray())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
				}
			foreach (var b in behaviours.ToArray()) if (Runs(b) && b.started) Call(b, "Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(i);
				// An Invoke whose method name matches nothing is dropped silently here, while
				// Unity logs an error that the method couldn't be called.
				if (i.target) Call(i.target, i.method);
			}
			foreach (var c in coroutines.ToArray()) if (!c.done && c.frame != frame && c.Ready()) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var b in behaviours.ToArray()) if (Runs(b) && b.started) Call(b, "LateUpdate");
			if (pendingLevel != null) LoadPendingLevel();
			foreach (var d in destroyQueue.Where(d => d.due <= Time.time).ToArray()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.go.activeInHierarchy;

		internal static AsyncOperation LoadLevel(string name, bool additive)
		{
			pendingLevel = name;
			pendingAdditive = additive;
			return pendingOp = new AsyncOperation { isDone = false };
		}

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			if (!pendingAdditive)
				foreach (var g in objects.ToArray()) if (!g.destroyed && g.transform.parentT == null && !g.keep) DestroyNow(g);
			levelsLoaded.Add(name);
			levelTime = Time.time;
			pendingOp.isDone = true;
			// OnLevelWasLoaded gets the place in levelsLoaded where this name was first loaded;
			// Unity passes the scene's build index instead.
			int index = levelsLoaded.IndexOf(name);
			foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.awoken) Call(b, "OnLevelWasLoaded", index);
		}

		internal static void Quit()
		{
			foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.awoken) Call(b, "OnApplicationQuit");
			quitRequested = true;
		}

		// Engine messages are found by name, private ones and those of base classes included.
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition);
			return methods[(type, name, argc)] = m;
		}

		// The one-argument message whose parameter takes the argument's type (an overload chosen as the engine chooses it).
		static MethodInfo FindMethod(Type type, string name, Type arg)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var x in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (x.Name == name && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsAssignableFrom(arg)) return x;
			return null;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			var m = FindMethod(b.GetType(), name, args.Length);
			return m == null ? null : Invoke(m, b, args);
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			catch (ArgumentException e) { Debug.LogError("Failed to call " + m.Name + " of " + target.GetType().Name + ": " + e.Message); return null; }
		}

		internal static bool Send(GameObject g, string name, object arg)
		{
			bool found = false;
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToArray())
			{
				var m = (arg != null ? FindMethod(b.GetType(), name, arg.GetType()) : null) ?? FindMethod(b.GetType(), name, 0) ?? FindMethod(b.GetType(), name, 1);
				if (m == null) continue;
				found = true;
				Invoke(m, b, m.GetParameters().Length == 1 ? new[] { arg } : new object[0]);
			}
			return found;
		}

		// Runs Awake/OnEnable or OnDisable for objects whose activeInHierarchy changed under root.
		internal static void Refresh(GameObject root)
		{
			var changed = new List<GameObject>();
			void Walk(GameObject g)
			{
				bool now = g.activeInHierarchy;
				if (now != g.activeH) { g.activeH = now; changed.Add(g); }
				foreach (var c in g.transform.children) Walk(c.go);
			}
			Walk(root);
			foreach (var g in changed)
				if (g.scene && !g.destroyed)
					foreach (var b in g.comps.OfType<MonoBehaviour>().ToArray())
						if (g.activeH) Wake(b);
						else { SetEnabledState(b, false); StopAll(b); }
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed && b.go.activeInHierarchy) SetEnabledState(b, true);
		}

		internal static void SetEnabledState(MonoBehaviour b, bool on)
		{
			if (b.onEnabled == on) return;
			b.onEnabled = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		static void StopAll(MonoBehaviour b) { foreach (var c in coroutines) if (c.owner == b) c.done = true; }

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				var all = new List<GameObject>();
				void Walk(GameObject x) { all.Add(x); foreach (var c in x.transform.children) Walk(c.go); }
				Walk(g);
				foreach (var x in all) foreach (var b in x.comps.OfType<MonoBehaviour>().ToArray()) SetEnabledState(b, false);
				// As in the engine, the object's components are all still there during each OnDestroy.
				foreach (var x in all) foreach (var c in x.comps.ToArray()) Kill(c, false);
				foreach (var x in all) { foreach (var c in x.comps) c.destroyed = true; x.destroyed = true; }
				g.transform.parentT?.children.Remove(g.transform);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) SetEnabledState(b, false);
				Kill(c);
				c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(Component c, bool mark = true)
		{
			if (c is MonoBehaviour b)
			{
				StopAll(b);
				invokes.RemoveAll(i => i.target == b);
				if (b.awoken) Call(b, "OnDestroy");
			}
			if (mark) c.destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		internal static float unscaledDelta;
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad => time - EngineHost.levelTime;
		public static float realtimeSinceStartup => (float)EngineHost.clock.Elapsed.TotalSeconds;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: resumes after `yield return` null, a number, WaitForSeconds, another Coroutine, WWW or an AsyncOperation.
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		internal int frame;
		object wait;
		float until;

		internal bool Ready() => wait switch
		{
			Coroutine c => c.done,
			WWW w => w.isDone,
			AsyncOperation a => a.isDone,
			WaitForSeconds _ => Time.time >= until,
			_ => true
		};

		internal void Step()
		{
			frame = EngineHost.frame;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more)
			{
				done = true;
				foreach (var c in EngineHost.coroutines.ToArray()) if (c.wait == this && !c.done) c.Step();
				return;
			}
			wait = routine.Current;
			if (wait is WaitForSeconds s) until = Time.time + s.seconds;
		}
	}
}
