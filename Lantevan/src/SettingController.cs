/*
 * Connects the settings panel to game services. RegisterAndShow binds each panel button to audio
 * toggles, push notifications, help pages, rating and like rewards, server change, quit, and an
 * account dialog for linking Facebook, Google Plus and Game Center. ShowSetting loads the panel
 * asynchronously and passes it to RegisterAndShow. Opening the account or server dialog unloads
 * the panel, and closing the account dialog reopens it. Gold rewards are requested only while the
 * matching profile flag is unset, and each response overwrites the stored gold and cash.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan;

public class SettingController {


	/*----------------------- link ------------------------*/
	public static void BindToFacebook(System.Action onSuccess)
	{
		LogonController.BindToFacebook(onSuccess, null);
	}
	
	public static void BindToGooglePlus(System.Action onSuccess)
	{
		LogonController.BindToGooglePlus(
			onSuccess);
	}


	public static void BindToGameCenter(System.Action onSuccess)
	{
		LogonController.BindToGameCenter(onSuccess, 
			() => {
			});
	}

	/*---------------------- settings --------------------*/
	#region RegisterAndShow
	public static void RegisterAndShow(SettingPanelView setting)
	{
		// The panel first shows the stored state; each tap flips the stored flag and then
		// refreshes the panel from it.
		setting.isPushOn = OffLineNotificationController.isEnable;
		setting.SetPushEvent(()=>{
			OffLineNotificationController.isEnable = !OffLineNotificationController.isEnable;
			setting.isPushOn = OffLineNotificationController.isEnable;
		});

		setting.SetCloseEvent(()=>{
			HideSetting();
		});

		
		// The panel takes a mute flag, the inverse of the stored on flag; taps flip only the
		// stored flag.
		setting.isMusicMute = ! GlobalAudioSetting.isMusicOn;
		setting.SetMusicEvent(()=>{
			GlobalAudioSetting.isMusicOn = !GlobalAudioSetting.isMusicOn;
		});
		
		setting.isSoundMute = ! GlobalAudioSetting.isSoundOn;
		setting.SetSoundEvent(()=>{
			GlobalAudioSetting.isSoundOn = !GlobalAudioSetting.isSoundOn;
		});

		setting.SetRateEvent(()=>{

			Application.OpenURL(URLConstant.RateGameURL);
			// The store page opens on every tap. Gold is requested only when the reward is
			// positive and the game is not yet marked rated, and that mark is set when the reply
			// arrives.
			if(EconomyData.rateGaneGoldAward > 0 && !UserProfile.isGameRated)
			{
				DRNetwork.RequestAwardAction( AwardAction.RateGame, EconomyData.rateGaneGoldAward, (rsp)=>{
					UserProfile.gold = rsp.CurrentGold;
					UserProfile.dollor = rsp.CurrentCash;
					TopNotificationController.PushToast("Thanks for your rating.Got "+EconomyData.rateGaneGoldAward+" free gold!");
					UserProfile.isGameRated = true;
				});
			}
		});

		setting.SetServiceEvent(()=>{
			HelpCenter.LoadTermsOfService();
		});
		
		setting.SetHelpEvent(()=>{
			HelpCenter.LoadIndex();
		});

		setting.SetEmailEvent(()=>{
			OpenEmail(string.Empty);
		});

		setting.SetLikeUsEvent(()=>{
			// After a successful like, the panel shows liked with a zero reward and the server
			// award is requested.
			FacebookController.Like(URLConstant.FacebookPageID, URLConstant.FacebookURL, ()=>{
				setting.isLiked = true;

				setting.SetLikeUsAward(AwardType.Gold, 0);
				ReqLikeFacebookAction();
			});
		});

		setting.SetDevelopInfoEvent(()=>{
			HelpCenter.LoadLegalPage();
		});

		setting.SetAccountButtonEvent(()=>{
			var dialog = DialogManager.LoadDialog<AccountDialog>();
			// Close and back both unload this dialog and reopen settings, which this handler
			// unloads right after showing the dialog.
			dialog.SetCloseButton(()=>{
				DialogManager.UnloadDialog<AccountDialog>();
				ShowSetting();
			});
			dialog.SetKeyBack(()=>{
				DialogManager.UnloadDialog<AccountDialog>();
				ShowSetting();});
			dialog.SetGameCenterEvent(()=>{
				// Each link button binds when unbound, and on success it shows the unbind state
				// and a zero reward. When already bound, it asks for confirmation and then
				// unbinds.
				if(!LogonController.isBindGameCenter)
				{
					LogonController.BindToGameCenter(()=>{
						dialog.gameCenterBtnStatus = AccountDialog.ButtonStatus.UnBinding;
						dialog.SetGameCenterAward(AwardType.Gold, 0);
					});
				}
				else
				{
					ShowUnlinkWarning(()=>{
						LogonController.UnbindGameCenter(()=>{
							dialog.gameCenterBtnStatus = AccountDialog.ButtonStatus.Binding; // to binding
							TopNotificationController.PushToast(StringConfig.GetString("DialogGameCenterUnlinkSuccessful"));
						});

					});
				}
			});

			dialog.SetGooglePlusEvent(()=>{
				if(!LogonController.isBindGooglePlus)
				{
					BindToGooglePlus(()=>{
						dialog.googlePlusBtnStatus = AccountDialog.ButtonStatus.UnBinding;
						dialog.SetGooglePlusAward(AwardType.Gold, 0);
					});

				}
				else
				{
					ShowUnlinkWarning(()=>{
						LogonController.UnbindGooglePlus(()=>{
							dialog.googlePlusBtnStatus = AccountDialog.ButtonStatus.Binding;
							TopNotificationController.PushToast(StringConfig.GetString("DialogGoogleUnlinkSuccessful"));
						});
					});
				}
			});
			
			dialog.SetFBEvent(()=>{
				if(!LogonController.isBindFacebook)
				{ 
					BindToFacebook(()=>{
						dialog.facebookBtnStatus = AccountDialog.ButtonStatus.UnBinding;
						dialog.SetFacebookAward(AwardType.Gold, 0);
						AudioController.Play("taskAward");
					});
				}
				else
				{
					ShowUnlinkWarning(()=>{
						LogonController.UnbindFacebook(()=>{
							dialog.facebookBtnStatus = AccountDialog.ButtonStatus.Binding;
							TopNotificationController.PushToast(StringConfig.GetString("DialogFaceBookUnlinkSuccessful"));
						});
					});
				}
			});

			// Initial button states follow the current bindings.
			dialog.facebookBtnStatus = LogonController.isBindFacebook 
				? AccountDialog.ButtonStatus.UnBinding : AccountDialog.ButtonStatus.Binding;

			dialog.googlePlusBtnStatus = LogonController.isBindGooglePlus
				? AccountDialog.ButtonStatus.UnBinding : AccountDialog.ButtonStatus.Binding;

			dialog.gameCenterBtnStatus = LogonController.isBindGameCenter ? 
				AccountDialog.ButtonStatus.UnBinding : AccountDialog.ButtonStatus.Binding;

			// A reward is shown only for a service that was never bound before; otherwise 0 is
			// shown.
			dialog.SetFacebookAward(AwardType.Gold, UserProfile.isFacebookEverBind ? 0 : EconomyData.facebookLoginGoldAward    );
			dialog.SetGooglePlusAward(AwardType.Gold, UserProfile.isGooglePlusEverBind ? 0 : EconomyData.googlePlusLoginGoldAward   );
			dialog.SetGameCenterAward(AwardType.Gold, UserProfile.isGameCenterEverBind ? 0 : EconomyData.gameCenterLoginGoldAward   );
			dialog.Show();

			HideSetting();
		});

		setting.SetQAEvent(()=>{
			HelpCenter.LoadQA();
		});

		// The like reward shows 0 once the profile is marked liked.
		setting.SetLikeUsAward(AwardType.Gold, UserProfile.isFacebookLiked ? 0 : EconomyData.facebookLikeGoldAward);
		setting.isLiked = UserProfile.isFacebookLiked;

		setting.SetQuitEvent(()=>{
			Application.Quit();
		});
		
		setting.SetChangeServerEvent(()=>{
			DialogManager.ShowChangeServerDialog();
			HideSetting();
		});
		
		// A server named North, for example, is shown as [North].
		setting.currentServerName = "[" + ServerGate.defaultServer.name + "]";
		setting.Show();
	}
	#endregion

	public static void OpenEmail(string reason = "")
	{
		// If building the body throws, the exception is logged and the mail opens with an empty
		// body.
		string body = string.Empty;
		try{
		body = 
			"\r\n\r\n\r\n\r\n\r\n"+
			"os  "+ SystemInfo.operatingSystem+"\r\n"+
				"version  "+GameApplication.version +"\r\n"+
				"device_name  "+SystemInfo.deviceModel+"\r\n"+
				"graphics_device_name  "+SystemInfo.graphicsDeviceName+"\r\n"+
				"memory_size  "+SystemInfo.systemMemorySize+"\r\n"+
				"country "+ PlatformUtil.country+"\r\n" +
				"language "+ Application.systemLanguage.ToString() + "\r\n" +
				"network "+AndroidSystem.networkState+"\r\n"+	
				"guid "+LogonController.GUID + "\r\n" +
				"serverId "+ServerGate.defaultServerID + "\r\n" + 
				"reason "+ reason +"\r\n" +
				"***********************PLEASE DO NOT DELETE ABOVE"+
				"****************************"+"\r\n"+
				"\r\n\r\n\r\n\r\n";

		} catch(System.Exception e){
			UnityEngine.Debug.LogException(e);
		}
		// EscapeURL turns spaces into plus signs, which a mailto body would show literally, so
		// they are replaced with %20.
		body = WWW.EscapeURL(body).Replace("+", "%20");
		
		string subject = "JallaBexFeedBack";
		subject = WWW.EscapeURL(subject).Replace("+", "%20");
		
		UnityEngine.Debug.Log ("mailto:feedback@support.example?subject=" + subject + "&body=" + body);
		Application.OpenURL("mailto:feedback@support.example?subject=" + subject + "&body=" + body);
	}

	private static void ReqLikeFacebookAction()
	{
		// The liked flag is set before the request is sent, so a second call returns here even
		// while the first request is still pending.
		if(UserProfile.isFacebookLiked)
		{
			return;
		}

		UserProfile.isFacebookLiked = true;
		

		// The networking indicator is hidden only in the response callback.
		DialogManager.ShowNetworking();
		
		DRNetwork.RequestAwardAction( AwardAction.FollowFacebook, EconomyData.facebookLikeGoldAward, (rsp)=>{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentCash;
		});
	}

	#region show
	public static void ShowSetting()
	{
		// Back handling is off while the panel loads and is turned on again in the load callback.
		// Hiding the panel returns to the main page.
		BackController.isEnable = false;
		DialogManager.LoadDialogAsync<SettingPanelView>((view)=>
		{
		    RegisterAndShow(view);
			view.SetOnHide(()=>{
				MenuDirector.ToPage(MenuDirector.PageType.Main);
			});
			BackController.isEnable = true;

		});
	}
	#endregion

	public static void HideSetting()
	{
		DialogManager.UnloadDialog<SettingPanelView>();
	}

	private static void ShowUnlinkWarning(System.Action action)
	{
		var dialog = DialogManager.LoadDialog<WarningDialog>();
		var setting = new WarningDialogSetting();
		setting.warning = StringConfig.GetString("DialogUnlinkTips");
		// The action runs only when OK is pressed in the warning.
		setting.onOK = ()=>{
			if(action != null ) action();};
		dialog.Setup(setting);
		dialog.Show();
	}
}
