// Stand-in for the engine's asset loading: Resources (a folder), AssetBundle (a folder or a zip per bundle), WWW, async requests.
// Files are found by path without extension; .png/.jpg load as Texture2D, other files as TextAsset; any other asset
// type, and any asset that is not there, loads as a blank placeholder (a missing TextAsset is null, as it is data).
// A .json file loads as the ScriptableObject type asked for: its serialized fields (public or [SerializeField]) take
// the JSON values of their names, nested objects, lists and arrays likewise, a ScriptableObject reference inline.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public byte[] bytes => data;
		public string text => Encoding.UTF8.GetString(data);
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Requests in this file are finished when they are made, so isDone starts true and
		/// progress is only 0 or 1. In Unity a request stays unfinished over later frames while its
		/// progress climbs.
		/// </summary>
		public bool isDone { get; internal set; } = true;
		public float progress => isDone ? 1 : 0;
	}
	public sealed class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }
	public sealed class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
	public sealed class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type type)
		{
			var file = AssetBundle.Find(EngineHost.resourcesPath, path);
			// Unity's Resources.Load returns null for a missing path, but this returns the
			// placeholder instead. So a null check after loading does not detect a missing asset,
			// except for a TextAsset.
			return file != null ? AssetBundle.Make(File.ReadAllBytes(file), Path.GetExtension(file), type, "Resources/" + path) : Cloner.Placeholder("Resources/" + path, type);
		}
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load(path, typeof(T)) };
		/// <summary>
		/// Nothing is unloaded here, and the returned operation is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	public sealed class AssetBundle : Object
	{
		// asset name (path inside the bundle, without extension) -> (extension, reader)
		readonly Dictionary<string, (string ext, Func<byte[]> read)> entries = new Dictionary<string, (string, Func<byte[]>)>();

		internal static AssetBundle Open(string path)
		{
			var b = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
			if (Directory.Exists(path))
				foreach (var f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
					b.Add(Path.GetRelativePath(path, f).Replace('\\', '/'), () => File.ReadAllBytes(f));
			else if (File.Exists(path)) b.AddZip(File.ReadAllBytes(path));
			return b;
		}

		void AddZip(byte[] zip)
		{
			try
			{
				using var archive = new ZipArchive(new MemoryStream(zip));
				foreach (var e in archive.Entries.Where(e => e.Name != ""))
				{
					var ms = new MemoryStream();
					using (var s = e.Open()) s.CopyTo(ms);
					Add(e.FullName, ms.ToArray);
				}
			}
			catch (InvalidDataException) { Debug.LogWarning("AssetBundle " + name + ": not a bundle archive, loaded empty"); }
		}

		void Add(string rel, Func<byte[]> read)
		{
			var ext = Path.GetExtension(rel);
			entries[rel.Substring(0, rel.Length - ext.Length)] = (ext, read);
		}

		internal static string Find(string dir, string name)
		{
			var full = Path.Combine(dir, name);
			var sub = Path.GetDirectoryName(full);
			if (File.Exists(full)) return full;
			return Directory.Exists(sub) ? Directory.GetFiles(sub, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
		}

		internal static Object Make(byte[] data, string ext, Type type, string key)
		{
			bool image = ext == ".png" || ext == ".jpg" || ext == ".jpeg";
			Object o;
			if (type == typeof(TextAsset) || type == typeof(Object) && !image) o = new TextAsset { data = data };
			else if (type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D)) o = Texture2D.Decode(data);
			else if (ext == ".json" && typeof(ScriptableObject).IsAssignableFrom(type)) o = (Object)FromJson(JsonDocument.Parse(data).RootElement, type);
			else return Cloner.Placeholder(key, type);
			o.name = key.Substring(key.LastIndexOf('/') + 1);
			return o;
		}

		static readonly JsonSerializerOptions plain = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
		static object FromJson(JsonElement e, Type t)
		{
			if (e.ValueKind == JsonValueKind.Null) return null;
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				foreach (var x in e.EnumerateArray()) list.Add(FromJson(x, et));
				if (!t.IsArray) return list;
				var arr = Array.CreateInstance(et, list.Count);
				list.CopyTo(arr, 0);
				return arr;
			}
			if (e.ValueKind != JsonValueKind.Object || t.IsValueType) return e.Deserialize(t, plain);
			var o = Activator.CreateInstance(t, true);
			for (var bt = t; bt != typeof(Object) && bt != typeof(object); bt = bt.BaseType)
				foreach (var f in bt.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && e.TryGetProperty(f.Name, out var v))
						f.SetValue(o, FromJson(v, f.FieldType));
			return o;
		}

		public bool Contains(string name) => !destroyed && entries.ContainsKey(name);
		public Object Load(string name, Type type) =>
			entries.TryGetValue(name, out var e) ? Make(e.read(), e.ext, type, this.name + "/" + name) : Cloner.Placeholder(this.name + "/" + name, type);
		public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest { asset = Load(name, type) };
		public Object[] LoadAll() => entries.Keys.ToArray().Select(k => Load(k, typeof(Object))).ToArray();
		/// <summary>
		/// The argument is ignored and nothing is freed, so objects already loaded stay usable;
		/// Unity destroys them when unloadAllLoadedObjects is true. Load still works after this
		/// call; only Contains turns false.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
		/// <summary>
		/// The bytes are read as a zip archive, not in Unity's bundle format. Data that is not a
		/// zip gives an empty bundle and a warning, and the request is already done.
		/// </summary>
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			var b = new AssetBundle { name = "memory" };
			b.AddZip(binary);
			return new AssetBundleCreateRequest { assetBundle = b };
		}
	}

	// file:// reads the file system (a folder path serves as a bundle); http(s) goes through HttpClient on a worker.
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly string url, path;
		byte[] data;
		string err;
		volatile bool done;
		AssetBundle bundle;

		// No cache here: the bundle is fetched each time, whatever the version and crc.
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://"))
			{
				path = Uri.UnescapeDataString(url.Substring(7));
				if (File.Exists(path)) data = File.ReadAllBytes(path);
				else if (Directory.Exists(path)) data = new byte[0];
				else err = "Couldn't open file " + path;
				done = true;
			}
			else Task.Run(async () =>
			{
				try
				{
					using var r = await http.GetAsync(url);
					data = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { err = e.Message; }
				done = true;
			});
		}

		public bool isDone => done;
		public float progress => done ? 1 : 0;
		public string error => done ? err : null;
		public byte[] bytes => done && data != null ? data : new byte[0];
		public Texture2D texture => done && data != null ? Texture2D.Decode(data) : null;
		// A bundle that is not there loads as an empty bundle (error is still set).
		public AssetBundle assetBundle
		{
			get
			{
				if (!done) return null;
				if (bundle == null)
				{
					if (path != null) bundle = AssetBundle.Open(path);
					else { bundle = AssetBundle.CreateFromMemory(bytes).assetBundle; bundle.name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath); }
				}
				return bundle;
			}
		}
		public void Dispose() { }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
	}
}
