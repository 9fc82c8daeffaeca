/*
 * Runs app startup as one coroutine, from clearing old loading dialogs to handing off to the
 * tutorial or the menu scene. Start loads strings, then checks the network and the version,
 * connects, logs on, fetches server data, downloads assets and loads config. Awake creates the
 * loading dialog first, and each step writes its status text into it. Several steps wait for the
 * user to act on a dialog. A failed version check or connection loops through retries instead of
 * ending the boot.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Empire.Util;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class LogonBoot : MonoBehaviour
{
	private int _assetVersion;

	BootstrapLoading loadingDialog;
	
	private void ShowCheckVersionFailedDialog(System.Action onDone)
	{
		WarningDialog checkVersionFailed = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.warning = StringConfig.GetString("DialogCheckVersionFailed");
		setting.onOK = () =>
		{
			CheckVersion(onDone);
		};
		setting.isOnlyOk = true;
		checkVersionFailed.Setup(setting);
		checkVersionFailed.isImplementKeyBack = false;
		checkVersionFailed.Show();
	}
	
	private void ShowNeedUpdateDialog(HttpClient.VersionResponse versionInfo)
	{
		LongMessageDialog needUpdateDialog = DialogManager.LoadDialog<LongMessageDialog>();
		LongMessageDialog.LongMessageDialogSetting setting = new LongMessageDialog.LongMessageDialogSetting();
		setting.description = versionInfo.notes;
		setting.isOnlyOK = false;
		setting.okLabel = StringConfig.GetString("DialogUpgrade");
		setting.noLabel = StringConfig.GetString("DialogLater");
		setting.onOK = () =>
		{
			Application.OpenURL(versionInfo.url);
		};
		// isOnlyOK is set twice, and Setup receives the later true. autoClose false keeps the
		// dialog open after OK.
		setting.isOnlyOK = true;
		setting.autoClose = false;
		setting.title = "DialogTitleGetUpdates";
		needUpdateDialog.Setup(setting);
		needUpdateDialog.isImplementKeyBack = false;
		needUpdateDialog.Show();
	}
	
	/// <summary>
	/// A null message falls back to "Server Error"; pressing OK quits the application.
	/// </summary>
	private void ShowGameServerError(string error)
	{
		if(error == null)
		{
			error = "Server Error";
		}
		LongMessageDialog gameServerError = DialogManager.LoadDialog<LongMessageDialog>();
		LongMessageDialog.LongMessageDialogSetting setting = new LongMessageDialog.LongMessageDialogSetting();
		setting.description = error;
		setting.isOnlyOK = false;
		setting.okLabel = StringConfig.GetString("LabelOK");
		setting.onOK = () =>
		{
			Application.Quit();
		};
		setting.isOnlyOK = true;
		setting.title = "DialogTitleServerMaintenance";
		gameServerError.Setup(setting);
		gameServerError.isImplementKeyBack = false;
		gameServerError.Show();
	}
	
	/// <summary>
	/// A missing reply or status shows a dialog that retries with the same onDone. A status code
	/// other than 1 shows the server message. A required update offers the reply's URL. Only the
	/// remaining case stores the server asset version and calls onDone.
	/// </summary>
	void CheckVersion(System.Action onDone)
	{
		loadingDialog.description = StringConfig.GetString("LodeCheckVersion");

		DRNetwork.CheckVersion((HttpClient.VersionResponse versionInfo) =>
		{
			if(versionInfo == null || versionInfo.serverStatus == null)
			{
				loadingDialog.description = StringConfig.GetString("LodeCheckVersionFailed");
				ShowCheckVersionFailedDialog(onDone);
			}
			else
			if(versionInfo.serverStatus.statusCode != 1)
			{
				ShowGameServerError(versionInfo.serverInfo);
			}
			else
			if(versionInfo.needUpdate)
			{
				ShowNeedUpdateDialog(versionInfo);
			}
			else
			{
				Debug.Log("GameResVersion : " + versionInfo.resourceVersion);
				DynamicResources.serverAssetVersion = versionInfo.resourceVersion;

				onDone();
			}
		});
	}

	/// <summary>
	/// Waits until CheckVersion calls onDone, so the boot stays here across retries and never
	/// passes on the server-error or update outcomes.
	/// </summary>
	IEnumerator RoutineKeepCheckVersion()
	{
		bool isGotRet = false;

		CheckVersion(()=>{
			isGotRet = true;
		});

		while(!isGotRet)
			yield return 0;
	}

	/// <summary>
	/// Truncates to int before integer division: 2047.9 KB gives 2047 / 1024 = 1, and anything
	/// under 1024 KB gives 0.
	/// </summary>
	int KBToMB(float kb)
	{
		return (int)(kb)/1024;
	}
	
	IEnumerator DownLoadAsset()
	{
		bool gotRet = false;
		string assetName = string.Empty;
		int totalAssetKB = 0;

		loadingDialog.isPercentVisible = true;
		loadingDialog.percent = 0;

		bool hasGameConfig = false;
		bool hasLocalize = false;

		// The first callback runs as each asset starts and records its name and size; GameConfig
		// and Localize also match with a leading '-'. Progress reads in KB below 1 MB downloaded.
		// For example, 800 of 5000 reads "800KB/5000KB", and 3072 of 5000 reads "3MB/4MB".
		DynamicResources.StartDownload((name, totalKB) =>
		{
			assetName = name;
			totalAssetKB = totalKB;

			if(assetName == "GameConfig" || assetName == "-GameConfig")
			{
				hasGameConfig = true;
			}
			else
			if(assetName == "Localize" || assetName == "-Localize")
			{
				hasLocalize = true;
			}
		}, (kb)=>
		{
			if(KBToMB(kb) > 0)
			{
				loadingDialog.description = StringConfig.GetString("LodeDownload") +  " " + assetName + " \n " + KBToMB(kb) + "MB/" + KBToMB(totalAssetKB) + "MB";
			}
			else
			{
				loadingDialog.description = StringConfig.GetString("LodeDownload") +  " " + assetName + " \n " + (int)kb + "KB/" + totalAssetKB + "KB";
			}
			loadingDialog.percent = (kb*1.0f/totalAssetKB);
		}, () =>
		{
			// The asset version is saved before gotRet releases the wait loop below.
			DynamicResources.SaveAssetVersion();
			gotRet = true;
		}
		);

		while(!gotRet)
			yield return 0;

		// Strings are reloaded only when a Localize asset came down, so later status texts use the
		// new strings.
		if(hasLocalize)
		{
			yield return StringConfig.Load(false);
		}
		
		loadingDialog.isPercentVisible = false;
	}

	IEnumerator ConnectServer()
	{
		Debug.Log("start connect");
		
		float startTime = Time.realtimeSinceStartup;

		// Any existing connection is dropped first, so the loop starts from a disconnected state.
		yield return DRNetwork.DisConnect(() => {});

		while(!DRNetwork.hasConnected())
		{
			bool tryAgain = false;
			
			// Each pass makes one attempt. A failure shows a timeout dialog: OK sets tryAgain and
			// No quits. The inner loop ends the coroutine once connected and starts a new pass
			// after OK.
			DRNetwork.Connect((bool connected) =>
			{
				if(!connected)
				{
					WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
					WarningDialogSetting setting = new WarningDialogSetting();
					setting.isOnlyOk = false;
					setting.warning = StringConfig.GetString("DialogTimeout");
					setting.title = "DialogTitleTimeOut";
					setting.onOK = () =>
					{
						tryAgain = true;
					};
					setting.onNo = () =>
					{
						Application.Quit();
					};
					dialog.Setup(setting);
					dialog.Show();
				}
			});
			
			while(!tryAgain)
			{
				if(DRNetwork.hasConnected())
				{
					yield break;
				}

				yield return 0;
			}
			
			yield return null;
		}
	}

	IEnumerator CheckNetwork()
	{
		// Reachability is tested again after each dialog closes, so the dialog repeats until the
		// device reports a network.
		while(Application.internetReachability == NetworkReachability.NotReachable)
		{
			WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
			WarningDialogSetting setting = new WarningDialogSetting();
			setting.isOnlyOk = true;
			setting.warning = StringConfig.GetString("DialogNetworkUnavailable");
			setting.title = "DialogTitleInfo";
			dialog.Setup(setting);
			dialog.isImplementKeyBack = false;
			dialog.Show();

			while(!dialog.isHidden)
			{
				yield return 0;
			}
		}
	}
	
	void Awake()
	{
		loadingDialog = DialogManager.LoadDialog<BootstrapLoading>();
		loadingDialog.Show();
		loadingDialog.isPercentVisible = false;
	}
	
	IEnumerator Start()
	{
		MainThreadRunner.StopAllCoroutine();
		DialogManager.UnloadDialog<SceneLoadingDialog>();

		DialogManager.UnloadDialog<BlackLoading>();

		yield return DRNetwork.DisConnect(() => {});

		FTCountlyUtil.DeviceInformation.UDID = LogonController.GUID;
		// From this moment, we can use the dialogs in resource directory.
		// Wait the language loaded. Do not hide the loading dialog, because the font isn't loaded.
		yield return StringConfig.Load(false);
		loadingDialog.feedbackMenu.Show();

		loadingDialog.description = StringConfig.GetString("LodeCheckNetwork");

		yield return StartCoroutine(FMOD_Listener.UnPackBanks(this));

		// check if the network is availables.

		yield return StartCoroutine(CheckNetwork());

		// start download version

		yield return StartCoroutine(RoutineKeepCheckVersion());

		loadingDialog.description = StringConfig.GetString("LodeConnectToServer");

		yield return StartCoroutine(ConnectServer());

		loadingDialog.description = StringConfig.GetString("LodeLogon");

		yield return LogonController.Logon(()=>{});

		yield return DynamicResources.CheckAssetVersion(()=>{});
		yield return DecalManager.CheckAssetVersions();

		bool isNewUser = false;
		ResponseInit serverData = null;
		// The response is kept in serverData and applied by SetupGameData only after assets and
		// config load below; TutorialData is set up from it at once.
		yield return LogonController.RequestServerData((ResponseInit rsp) =>
       {
			serverData = rsp;
			isNewUser = (rsp.Garage.EquipedCarId < 0);
			TutorialData.Setup(rsp);
		});

		AppsFlyer.setCustomerUserID(DRNetwork.userID.ToString()); 
		AppsFlyer.setAppsFlyerKey("APPSFLYER_DEV_KEY"); 
		AppsFlyer.setUserEmail(AndroidSystem.email); 
		AppsFlyer.trackAppLaunch(); 
		AppsFlyer.trackEvent("launch", "");

		loadingDialog.description = StringConfig.GetString("LodeDownloadAssets");
		loadingDialog.isPercentVisible = true;
		// The download finishes before GameConfig.LoadConfig, so a config that was just downloaded
		// is the one loaded.
		yield return StartCoroutine(DownLoadAsset());

		loadingDialog.description = StringConfig.GetString("LodeLoadConfig");
		yield return GameConfig.LoadConfig(null);
		
		loadingDialog.description = StringConfig.GetString("LodeLoadCommonAssets");

		yield return SceneController.LoadCommonAssets();

		loadingDialog.description = StringConfig.GetString("LodeGetGameData");
		loadingDialog.isPercentVisible = false;
		yield return LogonController.SetupGameData(serverData);

		if(!TutorialData.IsTutorialOver)
		{
			loadingDialog.Hide();
			DataAnalysis.LogNewUser();

			TutorialBoot.Load();
		}
		else
		{
			loadingDialog.isPercentVisible = true;
			loadingDialog.description = StringConfig.GetString("LodeLoading");
			OnGetServerDataDone();
		}

		if (!TaskData.hasMainTask) {
			// hack: no task, complete task trigger
			TutorialData.CompleteTrigger(TutorialTriggerStep.MainTask);
		}
	}
	
	/// <summary>
	/// Adds one to the play count, consumes cached purchases, and marks the tutorial ended from
	/// level 3 up. It then resets SceneController and loads the menu scene as a boot load.
	/// </summary>
	static void OnGetServerDataDone()
	{
		ADController.gamePlayCount++;
		DRIAPHelper.ConsumeCachedItems();

		if(UserProfile.level >= 3)
		{
			TutorialController.step = TutorialController.TutorialStep.End;
		}

		SceneController.Reset();
		SceneController.ToScene(SceneController.Type.Menu, null, true, SceneLoadType.Boot);
	}
}
