/*
 * Persists and loads the game's local files under a root folder that defaults to Unity's
 * persistent data path: custom avatars, an image cache, car screenshots, downloaded asset bundles
 * with a stored version number, a Thrift-serialized private chat cache and a device UUID. Texture,
 * bundle and binary reads run as coroutines through MainThreadRunner, mostly via WWW, and report
 * through callbacks. Most writes are synchronous, but JPEG saves finish later, once encoding
 * completes. Asset bundles are looked up first in the root's package folder and fall back to
 * streaming assets. The version and CRC for that fallback come from versionInfo.txt, so
 * LoadInternalAssetVersions must finish before any fallback load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lantevan.JallaBex.Protocol.Client;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

public static class StorageManager
{
	private const string AvatarDir = "avatars";

	private const string AssetVersionInfoDir = "package";

	private const string ImageCache = "imageCache";

	private const string ChatCacheFileName = "privateChatCache";

	/// <summary>
	/// Base for every relative path below; replacing it through Root redirects avatars, caches,
	/// packages and the chat cache at once.
	/// </summary>
	private static string _root = Application.persistentDataPath;

	/// <summary>
	/// Absolute folder tried first for the uuid file; GetExternalStoragePath gives the second
	/// location.
	/// </summary>
	private static string UUIDPATH = "/sdcard/.com.lantevan.jallabex";

	/// <summary>
	/// Null until the callback of LoadInternalAssetVersions runs, and LoadAssetBundleInternal
	/// dereferences it.
	/// </summary>
	private static AssetVersionConfigs _versionConfigs = null;

	/// <summary>
	/// Cache for LoadAssetsVersion, where 0 means not yet read, so a stored version of 0 or less is
	/// read from disk again on every call.
	/// </summary>
	private static int _assetVersion = 0;

	public static string absAvatarDir
	{
		get
		{
			return Root + "/" + "avatars";
		}
	}

	/// <summary>
	/// Reads versionInfo.txt from streaming assets as UTF-8 JSON and replaces _versionConfigs only
	/// when the returned coroutine reaches its callback.
	/// </summary>
	public static Coroutine LoadInternalAssetVersions()
	{
		string path = Application.streamingAssetsPath + "/versionInfo.txt";
		return LoadBinaryFile(path, delegate(byte[] bytes)
		{
			string json = Encoding.UTF8.GetString(bytes);
			_versionConfigs = new AssetVersionConfigs(json);
		});
	}

	public static bool ExistOrCreateDirAbsolutely(string path)
	{
		if (Directory.Exists(path))
		{
			return true;
		}
		try
		{
			Directory.CreateDirectory(path);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
			return false;
		}
		return false;
	}

	public static bool ExistOrCreateAvatarDir()
	{
		return ExistOrCreateDir("avatars");
	}

	public static bool ExistOrCreateDir(string relativePath)
	{
		return ExistOrCreateDirAbsolutely(_root + "/" + relativePath);
	}

	public static bool ExistFile(string relativePath)
	{
		return File.Exists(_root + "/" + relativePath);
	}

	public static void WriteAllBytes(string relativePath, byte[] data)
	{
		File.WriteAllBytes(_root + "/" + relativePath, data);
	}

	public static string GetFullPath(string relativePath)
	{
		return _root + "/" + relativePath;
	}

	public static string GetNameFromURL(string url)
	{
		if (url == null)
		{
			return string.Empty;
		}
		int slashIndex = url.LastIndexOf('/');
		if (slashIndex == -1)
		{
			return url;
		}
		if (slashIndex == url.Length - 1)
		{
			return string.Empty;
		}
		return url.Substring(slashIndex + 1);
	}

	public static string Root
	{
		get
		{
			return _root;
		}
		set
		{
			_root = value;
		}
	}

	public static bool ExistOrCreateRoot()
	{
		return ExistOrCreateDirAbsolutely(_root);
	}

	private static IEnumerator RoutineLoadTextureFromDiskAbs(string absPath, Action<Texture2D> onDone)
	{
		if (!File.Exists(absPath))
		{
			Debug.Log("!File.Exists");
			onDone(null);
			yield break;
		}
		string url = Uri.EscapeUriString("file://" + absPath);
		WWW www = new WWW(url);
		yield return www;
		onDone(www.texture);
		www.Dispose();
		www = null;
	}

	public static Coroutine LoadTextureFromDiskAbs(string absPath, Action<Texture2D> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadTextureFromDiskAbs(absPath, onDone));
	}

	public static Coroutine LoadTextureFromDisk(string relativePath, Action<Texture2D> onDone)
	{
		return LoadTextureFromDiskAbs(GetFullPath(relativePath), onDone);
	}

	/// <summary>
	/// Builds a new texture of the target size by bilinear sampling of the source at normalized
	/// coordinates, one target pixel at a time.
	/// </summary>
	public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
	{
		// Created with mipmaps; GetPixels(0) supplies a buffer of targetWidth × targetHeight
		// colors in row order, which the loop overwrites.
		Texture2D texture2D = new Texture2D(targetWidth, targetHeight, source.format, true);
		Color[] pixels = texture2D.GetPixels(0);
		// u simplifies to 1 / targetWidth and v to 1 / targetHeight. With targetWidth 4, index 5
		// lands at column 1, row 1 and samples the source at (0.25, 1 / targetHeight).
		float u = 1f / (float)source.width * ((float)source.width / (float)targetWidth);
		float v = 1f / (float)source.height * ((float)source.height / (float)targetHeight);
		for (int i = 0; i < pixels.Length; i++)
		{
			pixels[i] = source.GetPixelBilinear(u * ((float)i % (float)targetWidth), v * Mathf.Floor(i / targetWidth));
		}
		texture2D.SetPixels(pixels, 0);
		texture2D.Apply();
		return texture2D;
	}

	/// <summary>
	/// Writes PNG when hasAlpha is set, otherwise JPEG at quality 100. The JPEG file appears only
	/// after the encoding coroutine ends, while the texture is returned at once. relativePath must
	/// contain a '/', since the folder part is cut before the last slash. Other texture types
	/// return null and write nothing.
	/// </summary>
	public static Texture2D SaveTextureToDisk(Texture tex, string relativePath, bool hasAlpha = false)
	{
		if (tex == null)
		{
			Debug.LogError("texture for save is null");
			return null;
		}
		string directory = relativePath.Substring(0, relativePath.LastIndexOf('/'));
		ExistOrCreateDir(directory);
		int width = tex.width;
		int height = tex.height;
		if (tex is RenderTexture)
		{
			RenderTexture renderTexture = tex as RenderTexture;
			// ReadPixels copies from the active render target, so the render texture is made
			// active for the copy and unset afterwards.
			RenderTexture.active = renderTexture;
			Texture2D texture2D = new Texture2D(width, height, TextureFormat.ARGB32, false, true);
			texture2D.ReadPixels(new Rect(0f, 0f, (int)tex.width, (int)tex.height), 0, 0, false);
			texture2D.Apply();
			RenderTexture.active = null;
			if (hasAlpha)
			{
				byte[] data = texture2D.EncodeToPNG();
				WriteAllBytes(relativePath, data);
			}
			else
			{
				EncodePngToJpg(texture2D, delegate(JPGEncoder encoder)
				{
					WriteAllBytes(relativePath, encoder.GetBytes());
				});
			}
			return texture2D;
		}
		if (tex is Texture2D)
		{
			Texture2D texture2D = tex as Texture2D;
			if (hasAlpha)
			{
				byte[] data = texture2D.EncodeToPNG();
				WriteAllBytes(relativePath, data);
			}
			else
			{
				EncodePngToJpg(texture2D, delegate(JPGEncoder encoder)
				{
					WriteAllBytes(relativePath, encoder.GetBytes());
				});
			}
			return texture2D;
		}
		return null;
	}

	/// <summary>
	/// Deletes every file saved for this user, whatever its suffix, then saves
	/// avatars/&lt;userID&gt;_&lt;appendName&gt; as JPEG once encoding finishes. The avatars folder
	/// must already exist, since listing a missing folder throws.
	/// </summary>
	public static void SaveCustomAvatar(int userID, string appendName, Texture2D tex)
	{
		string[] avatarFilePathsByUserID = GetAvatarFilePathsByUserID(userID);
		foreach (string path in avatarFilePathsByUserID)
		{
			File.Delete(path);
		}
		SaveTextureToDisk(tex, "avatars/" + userID + "_" + appendName);
	}

	/// <summary>
	/// Loads the first file whose name ends with _&lt;appendName&gt;; with no match the callback
	/// gets null synchronously.
	/// </summary>
	public static void LoadCustomAvatar(string appendName, Action<Texture2D> onDone)
	{
		string[] avatarFilePathsByAppendName = GetAvatarFilePathsByAppendName(appendName);
		if (avatarFilePathsByAppendName.Length == 0)
		{
			onDone(null);
		}
		else
		{
			MainThreadRunner.RunCoroutine(RoutineLoadTextureFromDiskAbs(avatarFilePathsByAppendName[0], delegate(Texture2D tex)
			{
				onDone(tex);
			}));
		}
	}

	public static void LoadCustomAvatar(int userID, Action<Texture2D> onDone)
	{
		string[] avatarFilePathsByUserID = GetAvatarFilePathsByUserID(userID);
		if (avatarFilePathsByUserID.Length == 0)
		{
			onDone(null);
			return;
		}
		MainThreadRunner.RunCoroutine(RoutineLoadTextureFromDiskAbs(avatarFilePathsByUserID[0], delegate(Texture2D tex)
		{
			onDone(tex);
		}));
	}

	/// <summary>
	/// The pattern starts at the file name, so user 5 matches 5_a but not 15_a.
	/// </summary>
	private static string[] GetAvatarFilePathsByUserID(int userID)
	{
		return Directory.GetFiles(absAvatarDir, userID + "_*");
	}

	private static string[] GetAvatarFilePathsByAppendName(string appendName)
	{
		return Directory.GetFiles(absAvatarDir, "*" + "_" + appendName);
	}

	/// <summary>
	/// Returns at most ten avatar file paths drawn at random, visiting files from least to most
	/// recently accessed.
	/// </summary>
	public static List<string> GetOldAvatarFilePaths()
	{
		string[] files = Directory.GetFiles(absAvatarDir);
		List<string> list = new List<string>(files);
		// Sorts by last access time from oldest to newest.
		list.Sort((string x, string y) => File.GetLastAccessTime(x).CompareTo(File.GetLastAccessTime(y)));
		List<string> picked = new List<string>();
		foreach (string item in list)
		{
			// Each file is picked with probability 10 / count until ten are taken. With 10 or
			// fewer files every file is returned, and with 40 files each has a 0.25 chance. An
			// empty folder skips the loop, so the division never runs.
			if (UnityEngine.Random.value < 10f / (float)list.Count && picked.Count < 10)
			{
				picked.Add(item);
			}
		}
		return picked;
	}

	/// <summary>
	/// Deletes avatar files not accessed for over seven days. Any exception, a missing avatars
	/// folder included, is logged and stops the remaining deletions.
	/// </summary>
	public static void ClearOldAvatarFiles()
	{
		try
		{
			string[] files = Directory.GetFiles(absAvatarDir);
			for (int i = 0; i < files.Length; i++)
			{
				DateTime lastAccessTime = File.GetLastAccessTime(files[i]);
				if (DateTime.Now - lastAccessTime > TimeSpan.FromDays(7.0))
				{
					File.Delete(files[i]);
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Keeps only files whose full path ends with exceptAppendName, so an empty exceptAppendName
	/// keeps them all.
	/// </summary>
	public static void ClearAvatarFilesByUserID(int userID, string exceptAppendName)
	{
		string[] avatarFilePathsByUserID = GetAvatarFilePathsByUserID(userID);
		for (int i = 0; i < avatarFilePathsByUserID.Length; i++)
		{
			if (!avatarFilePathsByUserID[i].EndsWith(exceptAppendName))
			{
				File.Delete(avatarFilePathsByUserID[i]);
			}
		}
	}

	public static void LoadMyCustomAvatar(Action<Texture2D> onSuccess)
	{
		LoadCustomAvatar(UserProfile.userId, onSuccess);
	}

	public static bool ExistImage(string name)
	{
		return ExistFile("imageCache/" + name);
	}

	public static Coroutine LoadImageFromCache(string name, Action<Texture2D> onDone)
	{
		return LoadTextureFromDisk("imageCache/" + name, onDone);
	}

	public static void SaveImageToCache(Texture2D tex, string fileName)
	{
		ExistOrCreateDir("imageCache");
		byte[] data = tex.EncodeToPNG();
		WriteAllBytes("imageCache/" + fileName, data);
	}

	public static Coroutine DownImageFromServer(string url, Action<Texture2D> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineDownloadImage(url, onDone));
	}

	private static IEnumerator RoutineDownloadImage(string url, Action<Texture2D> onDone)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError(www.error);
		}
		Texture2D tex = null;
		// A texture 10 pixels wide or narrower is reported as null and not cached. A wider one is
		// cached under the URL's last segment, so URLs that share that segment write the same
		// cache file.
		if (www.texture != null && www.texture.width > 10)
		{
			tex = www.texture;
			SaveImageToCache(tex, GetNameFromURL(url));
		}
		onDone(tex);
		www.Dispose();
		www = null;
	}

	public static Coroutine LoadCarShot(string fileName, Action<Texture2D> onDone)
	{
		return LoadTextureFromDisk(URLConstant.RelativeCarGarageShotCache + fileName, onDone);
	}

	public static bool HasCarShot(string fileName)
	{
		return File.Exists(GetFullPath(URLConstant.RelativeCarGarageShotCache + fileName));
	}

	/// <summary>
	/// Big-endian: 258 becomes {0, 0, 1, 2}.
	/// </summary>
	private static byte[] IntToBytes(int value)
	{
		byte[] bytes = new byte[4];
		bytes[0] = (byte)(value >> 24);
		bytes[1] = (byte)(value >> 16);
		bytes[2] = (byte)(value >> 8);
		bytes[3] = (byte)value;
		return bytes;
	}

	public static int BytesToInt(byte[] bytes)
	{
		// Reads only the first four bytes, in the order IntToBytes writes them, so {0, 0, 1, 2}
		// gives 258.
		return (bytes[0] << 24) + (bytes[1] << 16) + (bytes[2] << 8) + bytes[3];
	}

	/// <summary>
	/// Writes into UUIDPATH when ExistOrCreateDirAbsolutely returns true for it, and otherwise into
	/// the external storage folder.
	/// </summary>
	public static void SaveUUID(string uuid)
	{
		if (ExistOrCreateDirAbsolutely(UUIDPATH))
		{
			Debug.Log("save to :" + UUIDPATH);
			File.WriteAllText(UUIDPATH + "/uuid", uuid);
		}
		else
		{
			Debug.Log("save to :" + GetExternalStoragePath());
			ExistOrCreateDirAbsolutely(GetExternalStoragePath());
			File.WriteAllText(GetExternalStoragePath() + "/uuid", uuid);
		}
	}

	/// <summary>
	/// Checks UUIDPATH, then the external storage folder. Only when neither holds a uuid file is a
	/// new GUID generated and saved.
	/// </summary>
	public static string LoadUUID()
	{
		if (File.Exists(UUIDPATH + "/uuid"))
		{
			Debug.Log(UUIDPATH);
			return File.ReadAllText(UUIDPATH + "/uuid");
		}
		if (File.Exists(GetExternalStoragePath() + "/uuid"))
		{
			Debug.Log(GetExternalStoragePath());
			return File.ReadAllText(GetExternalStoragePath() + "/uuid");
		}
		string uuid = Guid.NewGuid().ToString();
		SaveUUID(uuid);
		return uuid;
	}

	/// <summary>
	/// Stores four big-endian bytes in package/version and updates the cache, so LoadAssetsVersion
	/// returns the value without reading the file.
	/// </summary>
	public static void SaveAssetsVersion(int version)
	{
		ExistOrCreateDirAbsolutely(Root + "/" + "package");
		File.WriteAllBytes(Root + "/" + "package" + "/" + "version", IntToBytes(version));
		_assetVersion = version;
	}

	/// <summary>
	/// A missing or unreadable file, or one not exactly four bytes long, gives 0.
	/// </summary>
	public static int LoadAssetsVersion()
	{
		if (_assetVersion > 0)
		{
			return _assetVersion;
		}
		try
		{
			byte[] bytes = File.ReadAllBytes(Root + "/" + "package" + "/" + "version");
			if (bytes != null && bytes.Length == 4)
			{
				_assetVersion = BytesToInt(bytes);
				return _assetVersion;
			}
			return 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	/// <summary>
	/// "cars/a.unity3d" creates package/cars before writing. A name with no slash, or a slash only
	/// at index 0, leaves the folder part empty, so only package itself is ensured.
	/// </summary>
	public static void SaveAssetBundle(byte[] binary, string fileName)
	{
		int slashIndex = fileName.LastIndexOf('/');
		string directory = string.Empty;
		if (slashIndex > 0)
		{
			directory = fileName.Substring(0, fileName.LastIndexOf('/'));
		}
		ExistOrCreateDirAbsolutely(Root + "/" + "package" + "/" + directory);
		File.WriteAllBytes(Root + "/" + "package" + "/" + fileName, binary);
	}

	public static void SaveCarAssetBundle(byte[] binary, string fileName)
	{
		SaveAssetBundle(binary, fileName);
	}

	/// <summary>
	/// Deletes only files directly inside package, the version file included; subfolders and their
	/// files stay.
	/// </summary>
	public static void TryDeleteAllExternalPackages()
	{
		string packageDir = Root + "/" + "package";
		if (Directory.Exists(packageDir))
		{
			string[] files = Directory.GetFiles(packageDir);
			foreach (string path in files)
			{
				File.Delete(path);
			}
		}
	}

	public static Coroutine LoadGameConfigBundle(Action<AssetBundle> onDone)
	{
		return LoadAssetBundle("GameConfig.unity3d", onDone);
	}

	public static void LoadCubeMapBundle(Action<AssetBundle> onDone)
	{
		LoadAssetBundle("CubeMap.unity3d", onDone);
	}

	/// <summary>
	/// The version and CRC come from _versionConfigs, so LoadInternalAssetVersions must have
	/// completed.
	/// </summary>
	public static Coroutine LoadAssetBundleInternal(string fileName, Action<AssetBundle> onDone, Action<float> onProgress = null)
	{
		string internalAssetBundlePath = GetInternalAssetBundlePath(fileName);
		int version = _versionConfigs.GetVersion(fileName);
		uint crc = _versionConfigs.GetCRC(fileName);
		return AssetBundleManager.LoadAssetBundle(internalAssetBundlePath, onDone, onProgress, version, crc);
	}

	public static string GetInternalAssetBundlePath(string fileName)
	{
		string path = Application.streamingAssetsPath + "/" + fileName;
		if (!path.Contains("://"))
		{
			path = "file://" + path;
		}
		return path;
	}

	public static string GetExternalAssetBundlePath(string fileName)
	{
		return Root + "/" + "package" + "/" + fileName;
	}

	public static Coroutine LoadAssetBundle(string fileName, Action<AssetBundle> onDone, Action<float> onProgress = null)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadAssetBundle(fileName, onDone, onProgress));
	}

	public static void DeleteAssetBundle(string fileName)
	{
		string externalAssetBundlePath = GetExternalAssetBundlePath(fileName);
		File.Delete(externalAssetBundlePath);
	}

	/// <summary>
	/// Tries the downloaded copy under package first, passing the stored asset version and a CRC of
	/// 0. That attempt calls onDone only with a non-null bundle. The copy in streaming assets is
	/// loaded when no file exists or that attempt yields a null bundle.
	/// </summary>
	public static IEnumerator RoutineLoadAssetBundle(string fileName, Action<AssetBundle> onDone, Action<float> onProgress = null)
	{
		string path = GetExternalAssetBundlePath(fileName);
		bool needLoadFromInternal = true;
		if (File.Exists(path))
		{
			needLoadFromInternal = false;
			yield return AssetBundleManager.LoadAssetBundle("file://" + path, delegate(AssetBundle bundle)
			{
				if (bundle == null)
				{
					needLoadFromInternal = true;
				}
				else
				{
					onDone(bundle);
				}
			}, onProgress, LoadAssetsVersion(), 0u);
		}
		// needLoadFromInternal is set inside the callback, so this check depends on the yield
		// above having waited for that callback.
		if (needLoadFromInternal)
		{
			yield return LoadAssetBundleInternal(fileName, onDone, onProgress);
		}
	}

	public static Coroutine LoadCarAssetBundle(string fileName, Action<AssetBundle> onDone)
	{
		return LoadAssetBundle(fileName, onDone);
	}

	public static Coroutine LoadCarAssetBundle(int carTypeID, Action<AssetBundle> onDone)
	{
		return LoadCarAssetBundle(DynamicResources.GetCarAssetBundleName(carTypeID), onDone);
	}

	public static bool ExistAssetBundle(string fileName)
	{
		return File.Exists(Root + "/" + "package" + "/" + fileName);
	}

	/// <summary>
	/// Serialized with Thrift's compact protocol to privateChatCache under the root, replacing any
	/// earlier file.
	/// </summary>
	public static void SaveChatCache(PrivateChatCache cache)
	{
		byte[] data = TBaseToBinary(cache);
		WriteAllBytes("privateChatCache", data);
	}

	public static Coroutine LoadChatCache(Action<PrivateChatCache> onDone)
	{
		string absPath = Root + "/" + "privateChatCache";
		return LoadBinaryFile(absPath, delegate(byte[] binary)
		{
			PrivateChatCache privateChatCache = null;
			// A failed read gives null bytes and an empty cache instead of an error, and Chats is
			// never null when onDone runs.
			if (binary == null)
			{
				privateChatCache = new PrivateChatCache();
			}
			else
			{
				privateChatCache = StorageManager.binaryToTBase<PrivateChatCache>(binary);
			}
			if (privateChatCache.Chats == null)
			{
				privateChatCache.Chats = new Dictionary<int, List<PrivateChatMsg>>();
			}
			onDone(privateChatCache);
		});
	}

	public static Coroutine LoadBinaryFile(string absPath, Action<byte[]> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadBinaryFile(absPath, onDone));
	}

	private static IEnumerator RoutineLoadBinaryFile(string absPath, Action<byte[]> onDone)
	{
		if (!absPath.Contains("://"))
		{
			absPath = "file://" + absPath;
		}
		WWW www = new WWW(absPath);
		yield return www;
		try
		{
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError(www.error);
				onDone(null);
			}
			else
			{
				onDone(www.bytes);
			}
			www.Dispose();
			www = null;
		}
		catch (Exception e)
		{
			Debug.LogError(e);
			onDone(null);
		}
	}

	/// <summary>
	/// Copies the bytes into a memory stream and reads one compact-protocol object. On null input
	/// or a parse error the error is logged and the new, possibly partly filled object is returned,
	/// never null.
	/// </summary>
	public static T binaryToTBase<T>(byte[] binary) where T : TBase, new()
	{
		T result = new T();
		try
		{
			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(binary, 0, binary.Length);
			memoryStream.Position = 0L;
			TTransport trans = new TStreamTransport(memoryStream, memoryStream);
			TProtocol prot = new TCompactProtocol(trans);
			result.Read(prot);
			return result;
		}
		catch (Exception e)
		{
			Debug.LogError(e);
			return result;
		}
	}

	/// <summary>
	/// Null input gives null; otherwise the result is the object's compact-protocol encoding.
	/// </summary>
	public static byte[] TBaseToBinary(TBase obj)
	{
		if (obj == null)
		{
			return null;
		}
		MemoryStream memoryStream = new MemoryStream();
		TTransport trans = new TStreamTransport(memoryStream, memoryStream);
		TProtocol prot = new TCompactProtocol(trans);
		obj.Write(prot);
		return memoryStream.ToArray();
	}

	public static Coroutine EncodePngToJpg(Texture2D tex, Action<JPGEncoder> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineEncodeJPEG(tex, onDone));
	}

	/// <summary>
	/// Polls the encoder once per frame and calls onDone only when isDone is true.
	/// </summary>
	private static IEnumerator RoutineEncodeJPEG(Texture2D tex, Action<JPGEncoder> onDone)
	{
		JPGEncoder encoder = new JPGEncoder(tex, 100f);
		while (!encoder.isDone)
		{
			yield return 0;
		}
		onDone(encoder);
	}

	private static string GetExternalStoragePath()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("android.os.Environment"))
		{
			// Builds "<external storage>/.com.lantevan.jallabex" through the Android Environment
			// class, which only works on Android.
			return androidJavaClass.CallStatic<AndroidJavaObject>("getExternalStorageDirectory", new object[0]).Call<string>("getPath", new object[0]) + "/" + ".com.lantevan.jallabex";
		}
	}
}
