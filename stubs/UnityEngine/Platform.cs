// Stand-in for the engine's platform services: Application, PlayerPrefs (a file), Screen, Input, SystemInfo, Debug,
// and the device features this machine lacks (Android bridge, touch keyboard, social sign-in, immediate-mode GUI).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { Chinese = 6, English = 10 }
	public enum KeyCode { Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }

	public static class Application
	{
		public static string dataPath => EngineHost.dataPath;
		public static string persistentDataPath => EngineHost.persistentDataPath;
		public static string streamingAssetsPath => EngineHost.streamingAssetsPath;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static bool runInBackground { get; set; }
		// Settable by the host or a test; the engine's own are read-only.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name, false);
		public static AsyncOperation LoadLevelAsync(string name) => EngineHost.LoadLevel(name, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => EngineHost.LoadLevel(name, true);
		public static void OpenURL(string url) => Console.WriteLine("[engine] OpenURL: " + url);
		public static void Quit()
		{
			Console.WriteLine("[engine] Application.Quit: the player would exit now");
			EngineHost.Quit();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string loadedFrom;
		static string File => EngineHost.persistentDataPath + "/PlayerPrefs.json";
		// Read once per persistentDataPath, written through on every Set.
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (loadedFrom != File) { loadedFrom = File; prefs = null; }
				return prefs ??= System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JsonElement>();
			}
		}
		static void Set(string key, object value)
		{
			Prefs[key] = JsonSerializer.SerializeToElement(value);
			Directory.CreateDirectory(EngineHost.persistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(prefs));
		}
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	// No touches. Keys and the mouse are pressed by the host or a test through Press/Release; Down/Up hold for one frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), was = new HashSet<KeyCode>(), now = new HashSet<KeyCode>();
		public static void Press(KeyCode key) => held.Add(key);
		public static void Release(KeyCode key) => held.Remove(key);
		internal static void NextFrame() { was.Clear(); was.UnionWith(now); now.Clear(); now.UnionWith(held); }
		public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !was.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && was.Contains(key);
		// The mouse is the one touch: the host or a test moves it and presses KeyCode.Mouse0.
		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
	}

	public static class SystemInfo
	{
		public static string deviceModel => "PC";
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string graphicsDeviceName => "Null Device";
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
	}

	public static class LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		// The project's own layers get the free slots in the order they are first named.
		public static int NameToLayer(string layerName)
		{
			int i = layers.IndexOf(layerName);
			if (i < 0 && layers.Count < 32) { i = layers.Count; layers.Add(layerName); }
			return i;
		}
	}

	// The Android bridge: there is no device, so calls do nothing and answer defaults (a blank object where an object is asked).
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		readonly object[] args;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; this.args = args; }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) =>
			className == "java.io.File" && methodName == "getPath" ? (T)this.args[0] : Blank<T>();
		internal static T Blank<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args) { }
		// The device's external storage is a folder under the persistent data path.
		public T CallStatic<T>(string methodName, params object[] args) =>
			className == "android.os.Environment" && methodName == "getExternalStorageDirectory"
				? (T)(object)new AndroidJavaObject("java.io.File", Path.Combine(Application.persistentDataPath, "sdcard")) : Blank<T>();
		public T GetStatic<T>(string fieldName) => Blank<T>();
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}

	public delegate void AndroidJavaRunnable();

	public enum TouchScreenKeyboardType { Default }

	// No on-screen keyboard: Open answers a keyboard that holds the text and is not shown.
	public sealed class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }
		public string text { get; set; }
		public bool active { get; set; }
		public bool wasCanceled => false;
		public static Rect area => new Rect();
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) => new TouchScreenKeyboard { text = text };
	}

	// Nobody is signed in: Authenticate answers false.
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
		class LocalUser : SocialPlatforms.ILocalUser
		{
			public string id => "0";
			public void Authenticate(Action<bool> callback) => callback(false);
		}
	}

	public sealed class GUIStyle
	{
		public static GUIStyle none { get; } = new GUIStyle();
	}

	// Immediate-mode GUI draws nothing.
	public static class GUILayout
	{
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition) => scrollPosition;
		public static void EndScrollView() { }
		public static void Label(string text) { }
		public static void Box(Texture image, GUIStyle style) { }
	}
	// Local notifications: the scheduled ones are kept; there is no device to show them.
	public sealed class LocalNotification
	{
		public DateTime fireDate { get; set; }
		public string alertAction { get; set; }
		public string alertBody { get; set; }
	}

	public static class NotificationServices
	{
		public static readonly List<LocalNotification> scheduled = new List<LocalNotification>();
		public static void ScheduleLocalNotification(LocalNotification notification) => scheduled.Add(notification);
		public static void CancelLocalNotification(LocalNotification notification) => scheduled.Remove(notification);
		public static void CancelAllLocalNotifications() => scheduled.Clear();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

}
