// Stand-in for the ad network's SDK (interstitial ads and rewarded videos; the game's code names no SDK for it): an ad
// is loaded once the network is started, nothing is shown, and each ad shown and each video watched to its end is reported.
using System;
using UnityEngine;

public static class AdNetwork
{
	public static bool isAdLoaded { get; private set; }

	public static void Start()
	{
		isAdLoaded = true;
	}

	public static void ShowAd()
	{
		Debug.Log("AdNetwork: ad shown");
	}

	public static void ShowVideo(Action onWatchedToEnd)
	{
		Debug.Log("AdNetwork: video watched to its end");
		onWatchedToEnd();
	}
}
