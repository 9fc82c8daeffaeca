using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.GameData;

/// <summary>
/// Interstitial and rewarded-video ads. No ad network is linked into this build, so no ad is ever
/// available: nothing is shown or recorded, and a rewarded video is never approved.
/// </summary>
public class ADController
{
	/// <summary>
	/// Games played since start-up (counted at each logon).
	/// </summary>
	public static int gamePlayCount;

	/// <summary>
	/// Runs once when a rewarded video has been watched to the end.
	/// </summary>
	public static Action onVideoApproved;

	public static bool isAvaliable
	{
		get { return false; }
	}

	public static bool isVideoAdAvaliable
	{
		get { return false; }
	}

	/// <summary>
	/// The server's ad settings have no network to configure here.
	/// </summary>
	public static void LoadConfig(ServerGameData data)
	{
	}

	public static void Show()
	{
		Debug.Log("No ad available");
	}

	/// <summary>
	/// No video plays, so the pending approval is dropped unrun.
	/// </summary>
	public static void DisplayVideoAd()
	{
		Debug.Log("No video ad available");
		onVideoApproved = null;
	}
}
