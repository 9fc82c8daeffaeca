/*
 * Opens the player profile dialog for either the local player or another user and wires its
 * buttons. The local view is filled from UserProfile, ClubData and economy data and allows avatar
 * upload and paid renaming. The other-user view is filled from a FriendInfo that is either passed
 * in or fetched by id. It wires visiting, reporting and adding a friend, and a FriendInfo for the
 * local user is redirected to the local view. Both views load the dialog asynchronously through
 * DialogManager and fill it in the load callback. Every network request is bracketed by the
 * networking indicator, which is hidden in the response callback.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Manage;

public class ProfileViewController
{
	/// <summary>
	/// Returns the coroutine from DialogManager's async load; the dialog is filled only once it has
	/// loaded.
	/// </summary>
	public static Coroutine LoadMyProfileView(bool isProfileEditor = true)
	{
		return DialogManager.LoadDialogAsync<PlayerProfileDialog>( dialog =>
		{
			isProfileEditor = true;
            dialog.isMe = true;
            dialog.SetTitleBar( UserProfile.glory );

			dialog.userID = UserProfile.userId;
			dialog.avatarView.SetAvatarID((int)UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL, false);
			dialog.avatarView.vipLevel = UserProfile.vipLevel;
			dialog.playerName = UserProfile.displayName;
			dialog.level = UserProfile.level;
			dialog.rank = -1;
			dialog.SetFriendsInfo( SocialController.friendCount, UserProfile.friendCapacity );
			dialog.SetCarsInfo(GarageProfile.TotalCarCount, GameConfig.Instance.CarCollection.Count());
			dialog.country = UserProfile.country;
			if(ClubData.myClub.hasClub)
			{
				dialog.SetClubInfo(ClubData.myClub.logoID, ClubData.myClub.clubName);
			}
			else
			{
				dialog.SetClubInfo(0, string.Empty);
			}

			// set avatar editable and uploadable.
			dialog.isAvatarEditable = true;
			dialog.isVisitable = false;

			dialog.isEditBtnVisiable = isProfileEditor;

			dialog.SetAvatarClickEvent(() =>
				{
					// Players below VIP level 1 go through a gold-purchase prompt before
					// uploading, at customAvatarCost; VIP players upload for free.
					if(isProfileEditor)
					{
						AudioController.PlayButtonClick();

						// upload avatar
						if(UserProfile.vipLevel < 1)
							DialogManager.LoadCustomAvatarByGold(() => {
							UploadAvatar(EconomyData.customAvatarCost);
						});
						else
							UploadAvatar(0);
					}
				});

			dialog.SetEditNameSavePrice(AwardType.Gold, EconomyData.updateNameGoldCost);

			dialog.SetEditNameSaveEvent(delegate(){
				string name = dialog.editNameText;
				// An empty name brings up a warning, a name equal to the current one is ignored,
				// and a short gold check stops the save before any request is sent.
				if(string.IsNullOrEmpty(name))
				{
					WarningDialog wgDlg = DialogManager.LoadDialog<WarningDialog>();
					WarningDialogSetting setting = new WarningDialogSetting();
					setting.warning = StringConfig.GetString("textPlayerName");
					wgDlg.Setup(setting);
					wgDlg.Show();
				}
				else 
				{
					if(name != UserProfile.displayName) {
						if(UserProfile.CheckGoldShortOrPopDialog(EconomyData.updateNameGoldCost))
							return;

						DialogManager.ShowNetworking();
						DRNetwork.RequestUpdatePlayerName(name, EconomyData.updateNameGoldCost, delegate(RspUpdateName rsp) {
							DialogManager.HideNetworking();

							// Local name, gold and the next rename price are updated only from the
							// response, so each rename can raise the displayed cost.
							UserProfile.displayName = name;
							UserProfile.gold = rsp.CurrentGold;

							EconomyData.updateNameGoldCost = rsp.NextGoldCost;
							dialog.SetEditNameSavePrice(AwardType.Gold, EconomyData.updateNameGoldCost);

							dialog.editNameDefaultText = UserProfile.displayName;
						});

					}
				}

			});
			dialog.SetEditNameCancelEvent(delegate(){

			});

			// Achievement times are divided by 1000 for display, so 12345 becomes 12.345.
			dialog.halfMileTime = UserProfile.achievement.HalfMileTime/1000f;
			dialog.forthMileTime = UserProfile.achievement.ForthMileTime/1000f;
			dialog.timeTo60 = UserProfile.achievement.TimeTo60/1000f;
			dialog.timeTo100= UserProfile.achievement.TimeTo100/1000f;
			dialog.winRatio = UserProfile.winRation;
			dialog.totalRace = UserProfile.achievement.RaceCnt;
			dialog.championWin = UserProfile.achievement.ChampionCnt;
			dialog.isVIPFull = UserProfile.vipLevel >= GameConstant.MaxVIPLevel;	
			dialog.isVIP = UserProfile.isVIP;
			dialog.vipLevel = UserProfile.vipLevel;
			float vipExpEnd = LevelAndGloryData.GetVipExpEnd(UserProfile.vipLevel);
			float vipExpStart = LevelAndGloryData.GetVipExpStart(UserProfile.vipLevel);
			// Remaining VIP experience to the end of the level, converted at vipExp2USD and
			// rounded up: with an end of 500, experience 321 and a rate of 0.1, 179 × 0.1 = 17.9
			// becomes 18.
			int vipConsume = Mathf.CeilToInt((vipExpEnd - UserProfile.vipExp)*LevelAndGloryData.vipExp2USD);
		
			dialog.SetVIPPayDes(vipConsume, UserProfile.vipLevel + 1);

			dialog.SetShopEvent(()=>{
				ShopController.Load(0);
				dialog.Hide();
			});

			dialog.SetVIPProgress( (int)vipExpStart, (int)vipExpEnd, UserProfile.vipExp);

			dialog.SetVIPHelpEvent(delegate(){
				HelpCenter.LoadVIP();
			});

			dialog.SetCloseEvent(delegate() {
				dialog.Hide();
			});

			dialog.avatarView.showOnlineBar = false;

			dialog.Show();
			// Set after Show; the shop button is disabled only on the menu scene's elimination
			// page.
			if(SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Elimination)
				dialog.isShopBtnEnable = false;
			else
				dialog.isShopBtnEnable = true;
		});
	}

	private static void UploadAvatar(int	costGold)
	{
		// The picked image is resized to 109 × 109 and saved under a unique file name in the
		// avatar directory.
		ImagePicker.SetResultImageSize(109, 109);

		string fileName = AvatarImagesManager.GenerateUniqueAvatarFileName(UserProfile.userId);

		ImagePicker.Open(StorageManager.absAvatarDir, fileName, delegate(string filePath ) {

			DialogManager.ShowNetworking();
			
			// Other avatar files stored for this user are cleared, passing the new file's appended
			// name, before the new image is loaded and uploaded.
			StorageManager.ClearAvatarFilesByUserID(UserProfile.userId, AvatarImagesManager.GetAppendNameFromFileName(fileName));

			// Try to update cloud avatar format.
			StorageManager.LoadMyCustomAvatar(delegate(Texture2D _tex)
			                                  {

				AvatarImagesManager.UpdateMyCustomAvatarImageOnCloud(fileName, _tex, costGold,
			                                                     delegate()
			                                                     {
					// After the cloud upload succeeds the server is told the avatar id is -1, and
					// the same value is stored locally before the indicator is hidden.
					DRNetwork.RequestUpdateAvatar(-1, delegate(ResponseUpdateAvatar obj) {
						UserProfile.avatarId = -1;

						DialogManager.HideNetworking();
					});
				},
			                                                     delegate()
			                                                     {
					DialogManager.HideNetworking();

					WarningDialog wgDlg = DialogManager.LoadDialog<WarningDialog>();
					WarningDialogSetting setting = new WarningDialogSetting();
					setting.warning = StringConfig.GetString("DialogUploadAvatarFailed");
					wgDlg.Setup(setting);
					wgDlg.Show();
				}
				);
			});

		});

	}

	public static void UnloadMyProfileView()
	{
		DialogManager.UnloadDialog<PlayerProfileDialog>();
	}

	public static void LoadPlayerProfileDialog(int userID, bool isVisitable = true, Action<FriendInfo> onDone = null, ReportInfo reportInfo = null)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestFriendInfo(userID, rsp => {
			// Visiting is turned off when the id is the local player's own. onDone receives the
			// fetched info after the dialog load has been started.
			LoadPlayerProfileDialog(rsp.FriendInfo, isVisitable && userID != UserProfile.userId, reportInfo);

			if(onDone != null){
				onDone(rsp.FriendInfo);
			}

			DialogManager.HideNetworking();
		});
	}

	public static Coroutine LoadPlayerProfileDialog(FriendInfo friendInfo, bool isVisitable = true, ReportInfo reportInfo = null)
	{
		if(friendInfo == null) return null;

		// The local user's own info is routed to the local view, so callers get null instead of a
		// coroutine here, as they do for a null friendInfo.
		if(friendInfo.UserId == UserProfile.userId){
			LoadMyProfileView(false);
			return null;
		}

		DialogManager.ShowNetworking();
		
		return DialogManager.LoadDialogAsync<PlayerProfileDialog>( dialog =>
		{
			DialogManager.HideNetworking();
			
			dialog.isMe = false;
			dialog.SetTitleBar( friendInfo.Glory );
			
			dialog.userID = friendInfo.UserId;
			dialog.avatarView.SetAvatarID((int)friendInfo.AvatarId, friendInfo.UserId, friendInfo.AvatarUrl, false);
			dialog.avatarView.vipLevel = friendInfo.VipLevel;
			
			// A logon span of zero seconds counts as online; otherwise the span is shown as
			// offline time.
			dialog.avatarView.isOnline = friendInfo.LastLogonSpanSecond == 0;
			dialog.avatarView.showOnlineBar = true;
			
			
			dialog.isOnline = friendInfo.LastLogonSpanSecond == 0;
			dialog.offlineTime = TimeSpan.FromSeconds(friendInfo.LastLogonSpanSecond);
			
			dialog.playerName = friendInfo.Name;
			dialog.level = friendInfo.Level;
			dialog.rank = -1;
			dialog.SetFriendsInfo( friendInfo.FriendNum, friendInfo.MaxFriendNum );
			dialog.SetCarsInfo(friendInfo.CarNum, GameConfig.Instance.CarCollection.Count());
			
			dialog.SetClubInfo(friendInfo.GuildLogoId, friendInfo.GuildName);
			dialog.country = friendInfo.Country;
			
            // set avatar editable and uploadable.
            dialog.isAvatarEditable = false;
            dialog.isVisitable = isVisitable;
			
			dialog.forthMileTime = friendInfo.Achievement.ForthMileTime / 1000f;
			dialog.halfMileTime = friendInfo.Achievement.HalfMileTime / 1000f;
			dialog.timeTo60 = friendInfo.Achievement.TimeTo60 / 1000f;
			dialog.timeTo100= friendInfo.Achievement.TimeTo100 / 1000f;
			// With no races the ratio is shown as 1, which also avoids dividing by zero; otherwise
			// 3 wins in 12 races gives 0.25.
			if(friendInfo.Achievement.RaceCnt == 0)
			{
				dialog.winRatio = 1;
			}
			else
			{
				dialog.winRatio = (float)friendInfo.Achievement.WinCnt * 1.0f  / (float)friendInfo.Achievement.RaceCnt;
			}
			dialog.totalRace = friendInfo.Achievement.RaceCnt;
			dialog.championWin = friendInfo.Achievement.ChampionCnt;
			
			dialog.SetVisitEvent(delegate(){
				SceneController.ToOtherGarage(friendInfo.UserId);
				UnloadMyProfileView();
			});

			dialog.SetReportEvent(delegate(){
				ReportDialog report = DialogManager.LoadDialog<ReportDialog>();
				// Report items 0 and 1 report the name and the avatar URL. Item 2 uses the
				// caller's ReportInfo, or Unknown with empty content when none was passed.
				report.GetReportDialogItemAt(0).SetReportEvent(()=>{
					report.Hide();
					DRNetwork.RequestReport(ImpeachType.UserName, friendInfo.UserId, friendInfo.Name, delegate() {
						TopNotificationController.PushToast("Report has been sent.");
					});
				});
				report.GetReportDialogItemAt(1).SetReportEvent(()=>{
					report.Hide();
					DRNetwork.RequestReport(ImpeachType.Avatar, friendInfo.UserId, friendInfo.AvatarUrl, delegate() {
						TopNotificationController.PushToast("Report has been sent.");
					});
				});
				report.GetReportDialogItemAt(2).SetReportEvent(()=>{
					report.Hide();
					ImpeachType type = ImpeachType.Unknown;
					string content = string.Empty;
					if(reportInfo != null)
					{
						type = reportInfo.type;
						content = reportInfo.content;
					}
					DRNetwork.RequestReport(type, friendInfo.UserId, content, delegate() {
						TopNotificationController.PushToast("Report has been sent.");
					});
				});
				report.Show();
			});

            dialog.SetCloseEvent(delegate() {
				dialog.Hide();
			});

            dialog.isFriend = SocialController.IsFriend( friendInfo.UserId );
            dialog.SetAddFriendEvent( delegate() {
            	SocialController.RequestAddFriend(friendInfo.UserId);
            });

			dialog.Show();

		});

	}
}
/// <summary>
/// Carries the impeach type and content used by the third report option in the other-user profile
/// dialog.
/// </summary>
public class ReportInfo
{
	public ImpeachType type;
	public string content;
	public ReportInfo(ImpeachType pType, string pContent)
	{
		type = pType;
		content = pContent;
	}
}
