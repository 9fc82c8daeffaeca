using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.GameData;

/// <summary>
/// Interstitial and rewarded-video ads over the ad network. An ad is available once the server's
/// game data is loaded and the network has an ad loaded; a rewarded video is approved when the
/// network reports it watched to its end.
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

	private static ServerGameData _config;

	public static bool isAvaliable
	{
		get { return _config != null && AdNetwork.isAdLoaded; }
	}

	public static bool isVideoAdAvaliable
	{
		get { return isAvaliable; }
	}

	/// <summary>
	/// Keeps the server's game data (its video settings) and starts the ad network.
	/// </summary>
	public static void LoadConfig(ServerGameData data)
	{
		_config = data;
		AdNetwork.Start();
	}

	public static void Show()
	{
		if (isAvaliable)
			AdNetwork.ShowAd();
		else
			Debug.Log("No ad available");
	}

	/// <summary>
	/// Without a video the pending approval is dropped unrun; with one it runs once, when the video
	/// has been watched to its end.
	/// </summary>
	public static void DisplayVideoAd()
	{
		if (!isVideoAdAvaliable)
		{
			Debug.Log("No video ad available");
			onVideoApproved = null;
			return;
		}
		AdNetwork.ShowVideo(() =>
		{
			Action approved = onVideoApproved;
			onVideoApproved = null;
			if (approved != null)
				approved();
		});
	}
}
