using System;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Offers the rewarded videos the server attaches to race results. The offer of the last PVP race
/// is made once when the race is lost; declined, it stays as the menu's video button (the first
/// page video) until watched. Watching needs a video ad to be available; the reward is claimed
/// from the server once the ad reports the video as watched.
/// </summary>
public static class WatchVideoDialogControl
{
	public static event Action eventOnShowFirstPageVideo;

	public static bool isVideoAvailable
	{
		get { return ADController.isVideoAdAvaliable; }
	}

	public static bool isVideoIconVisiable
	{
		get { return isVideoAvailable && WatchVideoData.currentVideo != null; }
	}

	/// <summary>
	/// OK runs onShowVideo (which arms the approval handler) and then plays the video; No runs
	/// onNoThanks.
	/// </summary>
	public static void ShowWatchVideoDialog(StoreAdvertiseInfo adsInfo, Action onShowVideo, Action onNoThanks)
	{
		MessageDialog dialog = DialogManager.LoadDialog<MessageDialog>();
		MessageDialogSetting setting = new MessageDialogSetting();
		setting.message = StringConfig.GetString("WatchVideoDes");
		setting.onOK = () =>
		{
			if (onShowVideo != null)
				onShowVideo();
			DataAnalysis.LogWatchVideoAD();
			ADController.DisplayVideoAd();
		};
		setting.onNo = onNoThanks;
		dialog.Setup(setting);
		dialog.Show();
	}

	public static void SubmitPVPResultWithAds()
	{
		if (!isVideoAvailable || WatchVideoData.pvpAdsInfo == null)
			return;
		ShowWatchVideoDialog(WatchVideoData.pvpAdsInfo, ArmPVPReward, null);
	}

	public static void ShowFirstPageVideo()
	{
		if (!isVideoIconVisiable)
			return;
		ShowWatchVideoDialog(WatchVideoData.currentVideo, ArmPVPReward, null);
	}

	/// <summary>
	/// Once the video is watched the offer is used up, the server is told, and the menu's video
	/// button is refreshed.
	/// </summary>
	private static void ArmPVPReward()
	{
		ADController.onVideoApproved = () =>
		{
			WatchVideoData.pvpAdsInfo = null;
			DialogManager.ShowNetworking();
			DRNetwork.ReqPVPAdvertiseComplete(rsp =>
			{
				DialogManager.HideNetworking();
			});
			if (eventOnShowFirstPageVideo != null)
				eventOnShowFirstPageVideo();
		};
	}
}
