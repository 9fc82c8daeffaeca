/*
 * Logs on with a device GUID kept in PlayerPrefs, links and unlinks Facebook, Google+ and Game
 * Center identities, and runs the startup sequence that fetches and applies server game data.
 * Public entry points wrap private coroutines in MainThreadRunner so callers can yield on them,
 * and each coroutine polls a flag that a DRNetwork callback sets. A binding asks the server which
 * GUID owns a social ID. A matching GUID stores the ID and claims a one-time award, an empty one
 * shows a warning, and a different one offers to switch accounts through Relogon.
 */
using System;
using System.Collections;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Lantevan.jallabex.protocol.Logon;

public class LogonController : MonoBehaviour
{
    /// <summary>
    /// These PlayerPrefs keys hold the persisted GUID and the bound social IDs. Changing a key
    /// loses the values already saved under it.
    /// </summary>
    private const string PrefKeyOfUDID = "LS_GUID";
    private const string PrefKeyOfFacebookCode = "DR_FB_CODE";
    private const string PrefKeyOfGooglePlusCode = "DR_GOOGLE_PLUS_CODE";
    private const string PrefKeyOfGameCenter = "DR_GAMECENTER_CODE";
    /// <summary>
    /// Fired when the chat registration response arrives at the end of game data setup, which
    /// happens before isInitDataCompleted turns true.
    /// </summary>
    public static Action onGetServerDataCompleted;

    /// <summary>
    /// A static constructor runs once per app domain, so each Google+ connection result reaches
    /// OnPlusConnected or OnPlusConnectionCanceled however many times BindToGooglePlus is called.
    /// </summary>
    static LogonController()
    {
        PlusPlugin.onConnected += OnPlusConnected;
        PlusPlugin.onConnectionCanceled += OnPlusConnectionCanceled;
    }

    /// <summary>
    /// Raised by Relogon after the shared controllers are reset and before the logon scene loads.
    /// </summary>
    public static event Action onRelogon;

    #region getter setter
    public static string GUID
    {
        get
        {
            // On first use, the id from StorageManager.LoadUUID is written to PlayerPrefs. Later
            // reads come from PlayerPrefs, and RelogonTo can overwrite the value there.
            if (!PlayerPrefs.HasKey(PrefKeyOfUDID))
            {
                GUID = StorageManager.LoadUUID();
                Debug.Log("GUID initialized");
            }
            return PlayerPrefs.GetString(PrefKeyOfUDID, StorageManager.LoadUUID());
        }
        set { PlayerPrefs.SetString(PrefKeyOfUDID, value); }
    }

    public static string FacebookCode
    {
        get { return PlayerPrefs.GetString(PrefKeyOfFacebookCode, string.Empty); }
        set { PlayerPrefs.SetString(PrefKeyOfFacebookCode, value); }
    }

    public static string GameCenterCode
    {
        get { return PlayerPrefs.GetString(PrefKeyOfGameCenter, string.Empty); }
        set { PlayerPrefs.SetString(PrefKeyOfGameCenter, value); }
    }

    public static bool isEverRefuseBindGameCenter
    {
        // Stored as 1 or 0 because PlayerPrefs has no bool type. A missing key reads as false.
        get { return PlayerPrefs.GetInt("KeyRefuseBindGameCenter", 0) == 1; }
        set { PlayerPrefs.SetInt("KeyRefuseBindGameCenter", value ? 1 : 0); }
    }

    public static string GooglePlusCode
    {
        get { return PlayerPrefs.GetString(PrefKeyOfGooglePlusCode, string.Empty); }
        set { PlayerPrefs.SetString(PrefKeyOfGooglePlusCode, value); }
    }

    public static bool isBindFacebook
    {
        // These checks look only at the locally stored IDs, which logon refreshes from the server
        // and the bind and unbind flows write.
        get { return !string.IsNullOrEmpty(FacebookCode); }
    }

    public static bool isBindGooglePlus
    {
        get { return !string.IsNullOrEmpty(GooglePlusCode); }
    }

    public static bool isBindGameCenter
    {
        get { return !string.IsNullOrEmpty(GameCenterCode); }
    }

    #endregion getter setter

    #region logon

    /// <summary>
    ///     Doesn't need log out, we have guid in our mobile, fist login will get response.
    /// </summary>
    private static IEnumerator RoutineLogon(Action onSuccess)
    {
        // 0 means waiting, 1 means the server returned a uid above 0, and 2 means failure. The
        // response callback sets the value, and the loop below polls it once per frame.
        int logonStatus = 0;
        string errorMessage = string.Empty;
        ErrorCodes errorCode = ErrorCodes.None;

        DRNetwork.RequestLogon(GUID, rsp =>
        {
            if (rsp.Uid > 0)
            {
                // The server's binding state replaces whatever social IDs were stored locally.
                FacebookCode = rsp.BindDetail.FacebookCode;
                GooglePlusCode = rsp.BindDetail.GooglePlusCode;
                GameCenterCode = rsp.BindDetail.GameCenterCode;
                logonStatus = 1;
            }
            else
            {
                errorMessage = rsp.ErrMsg;
                errorCode = rsp.ErrCode;
                logonStatus = 2;
            }
        });

        while (logonStatus == 0)
        {
            yield return 0;
        }

        // onSuccess runs only when a positive uid comes back. On failure, the routine shows a
        // dialog and ends without calling it.
        if (logonStatus == 1)
        {
            onSuccess.Invoke();
        }
        else if (logonStatus == 2)
        {
            // A Killed error gets the dialog with email and quit buttons, and any other error gets
            // the generic dialog. In both cases the routine waits until the dialog is hidden.
            if (errorCode == ErrorCodes.Killed)
            {
                yield return MainThreadRunner.RunCoroutine(ShowKilledDialog(errorMessage));
            }
            else
            {
                yield return MainThreadRunner.RunCoroutine(ShowLogonFailedDialog(errorMessage));
            }
        }
    }

    private static IEnumerator ShowLogonFailedDialog(string des)
    {
        var messageDialogSetting = new MessageDialogSetting();
        // OK only closes the dialog, and No quits the application.
        messageDialogSetting.onOK = () => { };
        messageDialogSetting.onNo = () => { Application.Quit(); };
        messageDialogSetting.message = des;
        var dialog = DialogManager.LoadDialog<MessageDialog>();
        dialog.Setup(messageDialogSetting);
        dialog.Show();

        // Polled once per frame, so whatever yields on this routine resumes only after the dialog
        // closes.
        while (!dialog.isHidden)
        {
            yield return 0;
        }
    }

    private static IEnumerator ShowKilledDialog(string des)
    {
        var setting = new WarningDialogSetting();
        setting.okLabel = "FeedBack";
        setting.noLabel = "LabelQuit";
        // OK opens an email with an empty argument, and No quits the application.
        setting.onOK = () => { SettingController.OpenEmail(string.Empty); };
        setting.onNo = () => { Application.Quit(); };
        setting.warning = des;
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        dialog.Setup(setting);
        dialog.Show();

        while (!dialog.isHidden)
        {
            yield return 0;
        }
    }

    /// <summary>
    /// Returns the running Coroutine, so a caller can yield on it until logon and any failure
    /// dialog are finished.
    /// </summary>
    public static Coroutine Logon(Action onSuccess)
    {
        return MainThreadRunner.RunCoroutine(RoutineLogon(onSuccess));
    }

    #endregion logon

    #region Relogon

    private static void ShowWarningDialog(string warning)
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        // Shows a single OK button with no callbacks; the bind failure paths use it.
        setting.isOnlyOk = true;
        setting.warning = warning;
        dialog.Setup(setting);
        dialog.Show();
    }

    public static void RelogonTo(string guid)
    {
        // The GUID is stored before Relogon, so the next logon request sends the new one.
        GUID = guid;
        Relogon();
    }

    public static void Relogon()
    {
        // Restores time scale in case a routine such as StartShowReloadUserDataDialog left it at
        // 0. It also clears the init flag, so isInitDataCompleted stays false until setup runs
        // again.
        Time.timeScale = 1;
        _isInitDataCompleted = false;
        SceneController.Reset();
        EventQueue.Reset();
        MenuDirector.Reset();
        CareerDirector.Reset();
        GaragePageController.Clear();
        BackController.Clear();
        Plugins.eventCenter.BroadCast("application.logon");
        if (onRelogon != null)
        {
            onRelogon();
        }
        // The scene change comes last, so every reset and every onRelogon listener has run before
        // the logon scene starts.
        SceneController.ToScene(SceneController.Type.Logon);
    }

    public static WarningDialog ShowReloadUserDataDialog(string guid, BindType? bindType, Action onDone = null)
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        // Comparing a nullable enum with a value is false when the enum is null, so null and any
        // unlisted type fall through to the generic text.
        if (bindType == BindType.Facebook)
        {
            setting.warning = StringConfig.GetString("DialogFacebookOwned");
        }
        else if (bindType == BindType.GooglePlus)
        {
            setting.warning = StringConfig.GetString("DialogGoogleOwned");
        }
        else if (bindType == BindType.GameCenter)
        {
            setting.warning = StringConfig.GetString("DialogAppleIDOwned");
        }
        else
        {
            setting.warning = "Try to load another account data?";
        }
        // Confirming switches this device to the account that already owns the social ID.
        setting.onOK = () => RelogonTo(guid);

        dialog.Setup(setting);
        // The dialog is marked to survive scene loads because its OK action loads the logon scene.
        DontDestroyOnLoad(dialog.gameObject);
        dialog.Show();
        // Returned so callers can watch its state, as StartShowReloadUserDataDialog does.
        return dialog;
    }

    public static void ReqLoginFacebookAction()
    {
        // The flag is set before the request is sent, so the award is requested at most once while
        // the flag stays set. The response replaces local gold and cash with the server's totals.
        if (UserProfile.isFacebookEverBind)
        {
            return;
        }
        UserProfile.isFacebookEverBind = true;
        DialogManager.ShowNetworking();
        DRNetwork.RequestAwardAction(AwardAction.BindFacebook, EconomyData.facebookLoginGoldAward, rsp =>
        {
            DialogManager.HideNetworking();
            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentCash;
        });
    }

    /// <summary>
    /// Follows the same one-time award pattern as ReqLoginFacebookAction, applied to Game Center.
    /// </summary>
    public static void ReqLoginGameCenter()
    {
        if (UserProfile.isGameCenterEverBind)
        {
            return;
        }
        UserProfile.isGameCenterEverBind = true;
        DialogManager.ShowNetworking();
        DRNetwork.RequestAwardAction(AwardAction.BindGameCenter, EconomyData.gameCenterLoginGoldAward, rsp =>
        {
            DialogManager.HideNetworking();
            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentCash;
        });
    }

    /// <summary>
    /// Follows the same one-time award pattern, applied to Google+.
    /// </summary>
    public static void ReqLoginGooglePlusAction()
    {
        if (UserProfile.isGooglePlusEverBind)
        {
            return;
        }
        UserProfile.isGooglePlusEverBind = true;
        DialogManager.ShowNetworking();
        DRNetwork.RequestAwardAction(AwardAction.BindGooglePlus, EconomyData.googlePlusLoginGoldAward, rsp =>
        {
            DialogManager.HideNetworking();
            UserProfile.gold = rsp.CurrentGold;
            UserProfile.dollor = rsp.CurrentCash;
        });
    }

    /// <summary>
    /// Runs in two stages: the FacebookController login, then a binding request for FB.UserId.
    /// onSuccess runs only when the returned GUID equals ours. onError runs only when the login
    /// stage fails, not when the server refuses the binding.
    /// </summary>
    public static void BindToFacebook(Action onSuccess = null, Action onError = null)
    {
        FacebookController.LoginFacebook(() =>
        {
            DialogManager.ShowNetworking();
            DRNetwork.RequestBinding(GUID, BindType.Facebook, FB.UserId, rsp =>
            {
                DialogManager.HideNetworking();
                // Equal GUIDs mean the Facebook ID now belongs to this account, so the code stores
                // it, claims the award and shows a toast.
                if (GUID == rsp.Guid)
                {
                    FacebookCode = FB.UserId;
                    ReqLoginFacebookAction();
                    TopNotificationController.PushToast(StringConfig.GetString("DialogFaceBookLinkSuccessful"));
                    if (onSuccess != null)
                    {
                        onSuccess.Invoke();
                    }
                }
                else
                {
                    // An empty GUID means the binding was refused. A different GUID means another
                    // account owns this Facebook ID, so the user is offered a switch to that
                    // account.
                    if (string.IsNullOrEmpty(rsp.Guid))
                    {
                        ShowWarningDialog(StringConfig.GetString("DialogFaceBookLinkFailed"));
                    }
                    else
                    {
                        ShowReloadUserDataDialog(rsp.Guid, BindType.Facebook);
                    }
                }
            });
        }, result =>
        {
            ShowWarningDialog(StringConfig.GetString("DialogFaceBookLinkFailed"));
            if (onError != null)
            {
                onError();
            }
        });
    }

    public static void UnbindFacebook(Action onDone)
    {
        DialogManager.ShowNetworking();
        // The stored code is cleared as soon as the response arrives, whatever the response
        // contains.
        DRNetwork.RequestUnBind(GUID, BindType.Facebook, FacebookCode, rsp =>
        {
            DialogManager.HideNetworking();
            FacebookCode = null;
            onDone();
        });
    }

    /// <summary>
    /// The result arrives through PlusPlugin events, so onSuccess is kept in a static field for
    /// OnPlusConnected. A later call replaces any earlier callback.
    /// </summary>
    public static void BindToGooglePlus(Action onSuccess = null)
    {
        DialogManager.ShowNetworking();
        _onGooglePlusBindSuccess = onSuccess;

        try
        {
            // An existing connection raises no new connect event, so OnPlusConnected is called
            // directly.
            if (PlusPlugin.isConnected)
            {
                Debug.LogError("Google+ has been connected!");
                OnPlusConnected();
            }
            else
            {
                PlusPlugin.Setup();
                PlusPlugin.Login();
            }
        }
        catch (Exception e)
        {
            // If setup or login throws, the spinner is hidden and the failure warning is shown;
            // onSuccess is not called.
            Debug.LogException(e);
            DialogManager.HideNetworking();
            ShowWarningDialog(StringConfig.GetString("DialogGoogleLinkFailed"));
        }
    }

    private static Action _onGooglePlusBindSuccess;


    /// <summary>
    /// Reached through the onConnected event or directly from BindToGooglePlus. An empty player ID
    /// goes to the failure path before any request is sent.
    /// </summary>
    private static void OnPlusConnected()
    {
        if (string.IsNullOrEmpty(PlusPlugin.playerID))
        {
            Debug.LogError("Google+ id is null");
            OnPlusConnectedFailed();
            return;
        }
        DialogManager.ShowNetworking();
        DRNetwork.RequestBinding(GUID, BindType.GooglePlus, PlusPlugin.playerID, rsp =>
        {
            DialogManager.HideNetworking();
            if (GUID == rsp.Guid)
            {
                GooglePlusCode = PlusPlugin.playerID;
                ReqLoginGooglePlusAction();
                TopNotificationController.PushToast(StringConfig.GetString("DialogGoogleLinkSuccessful"));
                if (_onGooglePlusBindSuccess != null)
                {
                    _onGooglePlusBindSuccess();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(rsp.Guid))
                {
                    ShowWarningDialog(StringConfig.GetString("DialogGoogleLinkFailed"));
                }
                else
                {
                    ShowReloadUserDataDialog(rsp.Guid, BindType.GooglePlus);
                }
            }
        });
    }

    private static void OnPlusConnectedFailed()
    {
        // The UI work is queued through MainThreadRunner.Run instead of running inside the plugin
        // callback.
        MainThreadRunner.Run(() =>
        {
            Debug.Log("OnPlusConnectedFailed");
            DialogManager.HideNetworking();
            ShowWarningDialog(StringConfig.GetString("DialogGoogleLinkFailed"));
        });
    }

    private static void OnPlusConnectionCanceled()
    {
        MainThreadRunner.Run(() =>
        {
            Debug.Log("OnPlusConnectionCanceled");
            DialogManager.HideNetworking();
        });
    }

    public static void UnbindGooglePlus(Action onDone)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestUnBind(GUID, BindType.GooglePlus, GooglePlusCode, rsp =>
        {
            DialogManager.HideNetworking();
            GooglePlusCode = null;
            // After the stored ID is cleared, the plugin's access is also revoked if it is still
            // connected.
            if (PlusPlugin.isConnected)
            {
                PlusPlugin.RevokeAccessAndDisconnect();
            }
            if (onDone != null)
            {
                onDone();
            }
        });
    }


	public static void TryAutoBindToGameCenter()
	{
	}

    /// <summary>
    /// Shows the Game Center reload dialog and waits while an iTween component is on it. It then
    /// pauses the game with time scale 0 until the dialog hides, and restores the previous scale.
    /// Waiting for the tween first lets a scaled-time show animation finish before time stops.
    /// </summary>
    private static IEnumerator StartShowReloadUserDataDialog(string guid)
    {
        WarningDialog dialog = ShowReloadUserDataDialog(guid, BindType.GameCenter);
        while (dialog.gameObject.GetComponent<iTween>() != null)
        {
            yield return null;
        }
        float bkTime = Time.timeScale;
        Time.timeScale = 0;
        while (!dialog.isHidden)
        {
            yield return null;
        }
        Time.timeScale = bkTime;
    }

    public static void BindToGameCenter(Action onSuccess, Action onFailed = null)
    {
        Social.localUser.Authenticate((bool success) => 
        {
            // Returns early when a Game Center ID is already stored, and calls neither onSuccess
            // nor onFailed.
            if(isBindGameCenter)
            {
                return;
            }
            if(success)
            {
                DialogManager.ShowNetworking();
                DRNetwork.RequestBinding(GUID, BindType.GameCenter, Social.localUser.id, rsp => 
                {
                    DialogManager.HideNetworking();
                    if(GUID == rsp.Guid)
                    {
                        GameCenterCode = Social.localUser.id;
                        ReqLoginGameCenter();
                        TopNotificationController.PushToast(StringConfig.GetString("DialogGameCenterLinkSuccessful"));
                        if (onSuccess != null)
                        {
                            onSuccess.Invoke();
                        }
                    }
                    else
                    {
                        if(string.IsNullOrEmpty(rsp.Guid))
                        {
                            ShowWarningDialog(StringConfig.GetString("DialogGameCenterLinkFailed"));
                        }
                        else
                        {
                            ShowReloadUserDataDialog(rsp.Guid, BindType.GameCenter);
                        }
                    }
                });
                // This call runs right after the request is sent, before any response. The
                // response handler calls onSuccess again when the returned GUID matches.
                if (onSuccess != null)
                {
                    onSuccess();
                }
			}
			else {
                ShowWarningDialog(StringConfig.GetString("DialogGameCenterLinkFailed"));
                if (onFailed != null)
                {
                    onFailed.Invoke();
                }
            }
        });
    }
    
    public static void UnbindGameCenter(Action onDone)
    {
        DialogManager.ShowNetworking();
        DRNetwork.RequestUnBind(GUID, BindType.GameCenter, GameCenterCode, rsp => 
        {
            DialogManager.HideNetworking();
            GameCenterCode = null;
            onDone();
        });
    }

    public static IEnumerator RoutineRequestServerData(Action<ResponseInit> onDone)
    {
        // Resets the timer, event queue and booths before requesting init data. onDone receives
        // the response first, then the flag lets the loop end on the next frame.
        GameTimer.INSTANCE.Reset();
        EventQueue.Reset();
        BoothController.Reset();

        bool isSuccess = false;
        
        DRNetwork.RequestGameInit(serverData =>
        {
            onDone.Invoke(serverData);
            isSuccess = true;
        });

        while (!isSuccess)
        {
            yield return 0;
        }
    }

    public static Coroutine RequestServerData(Action<ResponseInit> onDone)
    {
        return MainThreadRunner.RunCoroutine(RoutineRequestServerData(onDone));
    }

    /// <summary>
    /// Takes the ResponseInit delivered by RequestServerData's callback and returns a Coroutine
    /// that ends when setup completes.
    /// </summary>
    public static Coroutine SetupGameData(ResponseInit initData)
    {
        return MainThreadRunner.RunCoroutine(RoutineSetupGameData(initData));
    }

    #endregion

    #region flags

    private static IEnumerator RoutineSetupGameData(ResponseInit initData)
    {
        // Set only by the RequestRegMessage response. That request is sent from inside the
        // QueryIAPItems callback, so the wait below covers both requests.
        bool done = false;

        // social 
        SocialController.RequestPendingFriends(requestList => { });
        // These requests start without being awaited; their callbacks are empty or missing.
        SocialController.RequestFirendList(() => { });

        // config 
        RackspaceHelper.LoadConfigFromServer(() => { }); // don't have to wait here.

        // tutorial 
        TutorialController.LoadStepFromServer(() => { });
        TutorialController.LoadTriggerFromServer(()=>{});

        // bag 
        BagController.RequestBag();

        //league
        LeagueData.Instance.ReqFromServer(null);

        GarageProfile.ReqServerData();

        IAPCardsController.Setup(() => { });

        // Every initializer that reads initData runs only after the IAP item query completes, in
        // the order written.
        ShopController.QueryIAPItems(() =>
        {
            RateController.Setup(initData);
            EconomyData.Init(initData);
            LevelAndGloryData.Init(initData.ServerGameData);

            PVPData.InitFrom(initData);

            // Upgrade
            UpgradeMasterData.Init(initData.ServerGameData);
            RacingPropsData.Init(initData.ServerGameData);

            GarageProfile.Init(initData.Garage);

            UserProfile.Init(initData);


            DeliverController.Setup(initData);
            UpgradeController.Init(initData);

            DiscountController.Init(initData.DiscountInfo);
            GiftPackageController.Setup(initData.GiftPackages);

            ClubController.Init(initData);
            ClubFavorController.Setup(initData);

            RankingController.Setup(initData);

            OfferWallController.Setup();
            MessageController.Setup();
            ChatController.LoadCache();
            AwardsController.Setup(initData);

            URLConstant.Init(initData.ServerGameData);

            FetchDialogs(initData);
            PackagePopController.Setup(initData);
            ADController.LoadConfig(initData.ServerGameData);
            PVPController.Setup(initData);
            BagController.Setup(initData);
            CareerData.Setup(initData);
            TaskData.Setup(initData);
            ClubData.Setup(initData);
            CityRankData.Setup(initData);

            TutorialTriggerControl.Setup();
            AchievementManager.Setup(initData);

			CarUpgradeDialogController.Setup(initData);

            WatchVideoData.SetUp();

            // The registration response finishes setup: it sets up global chat, sets done and
            // fires onGetServerDataCompleted.
            DRNetwork.RequestRegMessage(rsp => 
            {
                GlobalChatController.Setup(rsp);
                done = true;
                if (onGetServerDataCompleted != null)
                {
                    onGetServerDataCompleted();
                }
            });
            // Runs right after the registration request is sent, not after its response arrives.
            OffLineNotificationController.Clear();
        });

        while(!done)
        {
            yield return 0;
        }
        // Set on the frame after done, so handlers of onGetServerDataCompleted still see
        // isInitDataCompleted as false.
        _isInitDataCompleted = true;
    }

    /// <summary>
    /// Cleared by Relogon and set only at the end of RoutineSetupGameData.
    /// </summary>
    private static bool _isInitDataCompleted;

    public static bool isInitDataCompleted
    {
        get { return _isInitDataCompleted; }
    }

    private static void FetchDialogs(ResponseInit initData)
    {
        PushClaimController.Setup(initData);
    }

    #endregion
}
