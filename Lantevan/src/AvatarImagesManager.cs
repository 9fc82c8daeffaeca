using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Player avatars. Built-in ones are "avatar_&lt;id&gt;" of the avatar bundle. A custom one is a
/// picture named "&lt;userID&gt;_&lt;appendName&gt;": kept on disk under the avatars folder and on
/// the cloud store, whose URL ends with that name.
/// </summary>
public class AvatarImagesManager
{
	public static TextureRegion LoadDefaultAvatar(int avatarID)
	{
		return TextureAssetsManager.LoadAvatar("avatar_" + avatarID);
	}

	public static Coroutine LoadDefaultAvatarAsync(int avatarID, Action<TextureRegion> onDone)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadDefaultAvatar(avatarID, onDone));
	}

	private static IEnumerator RoutineLoadDefaultAvatar(int avatarID, Action<TextureRegion> onDone)
	{
		AssetBundleRequest request = TextureAssetsManager.LoadAvatarAsyn("avatar_" + avatarID);
		yield return request;
		onDone(request.asset as TextureRegion);
	}

	/// <summary>
	/// A unique name for a new custom avatar of this user.
	/// </summary>
	public static string GenerateUniqueAvatarFileName(int userID)
	{
		return userID + "_" + DateTime.UtcNow.Ticks + ".png";
	}

	public static string GetAppendNameFromFileName(string fileName)
	{
		return fileName.Substring(fileName.IndexOf('_') + 1);
	}

	/// <summary>
	/// 0 when the URL does not end with a custom avatar name.
	/// </summary>
	public static int GetUserIDFromAvatarURL(string url)
	{
		string fileName = Path.GetFileName(url);
		int userID;
		int.TryParse(fileName.Substring(0, Math.Max(fileName.IndexOf('_'), 0)), out userID);
		return userID;
	}

	/// <summary>
	/// The user's custom avatar from disk, else from the URL (then kept on disk); the first
	/// built-in avatar when there is neither.
	/// </summary>
	public static void LoadByUserID(int userID, string url, Action<TextureRegion> onDone)
	{
		Action<Texture2D> onLoaded = tex =>
		{
			if (tex != null)
			{
				onDone(ToRegion(tex));
			}
			else if (!string.IsNullOrEmpty(url))
			{
				DownloadFromServer(url, onDone);
			}
			else
			{
				LoadDefaultAvatarAsync(0, onDone);
			}
		};
		if (string.IsNullOrEmpty(url))
		{
			StorageManager.LoadCustomAvatar(userID, onLoaded);
		}
		else
		{
			StorageManager.LoadCustomAvatar(GetAppendNameFromFileName(Path.GetFileName(url)), onLoaded);
		}
	}

	/// <summary>
	/// Downloads a custom avatar and keeps it on disk; null when the download failed.
	/// </summary>
	public static Coroutine DownloadFromServer(string url, Action<TextureRegion> onDone)
	{
		return StorageManager.DownImageFromServer(url, tex =>
		{
			if (tex == null)
			{
				onDone(null);
				return;
			}
			string fileName = Path.GetFileName(url);
			StorageManager.SaveCustomAvatar(GetUserIDFromAvatarURL(url), GetAppendNameFromFileName(fileName), tex);
			onDone(ToRegion(tex));
		});
	}

	/// <summary>
	/// Puts the player's new custom avatar on the cloud store, then has the server record its URL
	/// and charge cost gold.
	/// </summary>
	public static void UpdateMyCustomAvatarImageOnCloud(string fileName, Texture2D tex, int cost, Action onSuccess, Action onFail)
	{
		if (tex == null)
		{
			onFail();
			return;
		}
		RackspaceHelper.Upload(fileName, tex.EncodeToPNG(), url =>
		{
			if (url == null)
			{
				onFail();
				return;
			}
			DRNetwork.RequestUploadAvatar(url, cost, (ResponseUploadAvatar rsp) =>
			{
				UserProfile.gold = rsp.CurrentGold;
				UserProfile.avatarURL = url;
				onSuccess();
			});
		});
	}

	private static TextureRegion ToRegion(Texture2D tex)
	{
		TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
		region.Init(tex, Shader.Find("Lantevan2D/TransColorZGreater"));
		return region;
	}
}
