/*
 * Queues top-of-screen notifications (friend requests, chat messages, challenges, league news,
 * finished tasks and toasts) in static lists and shows them one at a time through four banner
 * views that are created on first use. Push methods build an entry whose callbacks capture their
 * arguments and append it to a list; the CheckAndPop methods do nothing while any banner is
 * visible, and otherwise show the head of one list and remove it. The static constructor
 * subscribes to social and chat events, so friend requests and messages are queued with no
 * explicit call. All state is static and shared, and the lists have no length limit.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using Lantevan.Jallabex.Protocol.RaceApproach;
using Lantevan.Jallabex.Protocol.RaceRank;

public class TopNotificationController
{
    /// <summary>
    /// Pending friend request: the sender's display name plus the accept and decline callbacks
    /// handed to the request banner when it is popped.
    /// </summary>
    public class FriendRequest
    {
        public readonly string name;
        public readonly Action delegateOnAccept;
        public readonly Action delegateOnDecline;

        public FriendRequest(string name, Action delegateOnAccept, Action delegateOnDecline)
        {
            this.name = name;
            this.delegateOnAccept = delegateOnAccept;
            this.delegateOnDecline = delegateOnDecline;
        }
    }

    /// <summary>
    /// Pending chat message; reply holds the onReply callback, which opens the chat with the
    /// sender.
    /// </summary>
    public class FriendMessage
    {
        public readonly string name;
        public readonly string message;
        public readonly Action reply;

        public FriendMessage(string name, string message, Action onReply)
        {
            this.name = name;
            this.message = message;
            this.reply = onReply;
        }
    }

    /// <summary>
    /// Pending challenge: the challenger's name and the callback run when details are requested.
    /// </summary>
    public class Challenge
    {
        public readonly string name;
        public readonly Action onDetail;

        public Challenge(string name, Action onDetail)
        {
            this.name = name;
            this.onDetail = onDetail;
        }
    }

    /// <summary>
    /// Generic entry for league, task and toast lists, all shown through the claim banner;
    /// iconIndex is passed straight to that view (toasts 0, ranking 1, elimination rounds 2, tasks
    /// 3).
    /// </summary>
    public class Common
    {
        public readonly int iconIndex;
        public readonly string description;
        public readonly Action onSure;
        /// <summary>
        /// Not readonly because callers set it after construction; league entries use it to replace
        /// or clear the entry for a race, and toasts keep null unless a uuid is supplied.
        /// </summary>
        public string uuid;

        public Common(string description, Action onSure, int iconIndex = 0)
        {
            this.description = description;
            this.onSure = onSure;
            this.iconIndex = iconIndex;
        }
    }

    /// <summary>
    /// Each list is first-in, first-out: pushes append and pops take index 0.
    /// </summary>
    static List<FriendRequest> _friendRequestList = new List<FriendRequest>();
    static List<FriendMessage> _friendMessageList = new List<FriendMessage>();
    static List<Challenge> _challengeRequestList = new List<Challenge>();
    static List<Common> _leagueNotificationsList = new List<Common>();
    static List<Common> _taskList = new List<Common>();
    static List<Common> _actTaskList = new List<Common>();
    static List<Common> _toastList = new List<Common>();

    /// <summary>
    /// Cached banner instances, null until their first show; isVisible treats a null view as
    /// hidden.
    /// </summary>
    static NotiFriendRequestView _notiFriendRequest;
    static NotiMessageView _notiMessage;
    static NotiChallengeRequestView _notiChallengeView;
    static NotiClaimView _notiCommonView;

    #region Init
    /// <summary>
    /// Runs once, before the class is first used, so the event handlers are attached before any
    /// notification can be pushed.
    /// </summary>
    static TopNotificationController()
    {
        SocialController.delegateOnFriendPending += info =>
             {
                 PushFriendRequest(info);
             };

        ChatController.delegateOnMessageReceivedInOtherChat += (friendID, message) =>
        {
            // PushMessage ignores a null friend, so a message from a sender that the lookup cannot
            // resolve is dropped.
            var friend = SocialController.FindFriendByUserID(friendID);
            PushMessage(friend, message);
        };

        ChatController.delegateOnMessageReceivedInCurrentChat += (msg) =>
        {
            // For the open chat the sender is taken to be ChattingTarget, since this event carries
            // only the message.
            var friend = SocialController.FindFriendByUserID(ChatController.ChattingTarget);
            PushMessage(friend, msg.content);
        };

    }
    #endregion

    #region Visual
    /// <summary>
    /// The instance is reused; a destroyed Unity object compares equal to null, so a destroyed
    /// banner is instantiated again from the prefab.
    /// </summary>
    static void ShowFriendRequest(string name, Action onAccept, Action onDecline)
    {
        if (_notiFriendRequest == null)
        {
            _notiFriendRequest = (GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarFriendRequest")) as GameObject).GetComponent<NotiFriendRequestView>();
        }

        _notiFriendRequest.Show(name, onAccept, onDecline);
    }

    static void ShowFriendMessage(string name, string message, Action onReply)
    {
        if (_notiMessage == null)
        {
            _notiMessage = (GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarMessage")) as GameObject).GetComponent<NotiMessageView>();
        }

        _notiMessage.Show(name, message, onReply);
    }

    static void ShowChallengeRequest(string name, Action onDetail)
    {
        if (_notiChallengeView == null)
        {
            _notiChallengeView = (GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarChallenge")) as GameObject).GetComponent<NotiChallengeRequestView>();
        }

        _notiChallengeView.Show(name, onDetail);
    }

    static void ShowCommonView(string description, Action onClick, int iconIndex)
    {
        if (_notiCommonView == null)
        {
            _notiCommonView = (GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarClaim")) as GameObject).GetComponent<NotiClaimView>();
        }

        _notiCommonView.Show(description, onClick, iconIndex);
    }
    #endregion

    #region Push Notification
    /// <summary>
    /// The accept and decline callbacks capture friendInfo itself; repeated events for the same
    /// friend queue repeated requests, as nothing is deduplicated.
    /// </summary>
    public static void PushFriendRequest(FriendInfo friendInfo)
    {
        if (friendInfo == null)
        {
            return;
        }

        var request = new FriendRequest(friendInfo.Name, () =>
            {
                SocialController.AcceptFriendPending(friendInfo);

            }, () =>
            {
                SocialController.DeclineFriendPending(friendInfo);
            });

        _friendRequestList.Add(request);
    }

    public static void PushMessage(FriendInfo friendInfo, string message)
    {
        if (friendInfo == null)
        {
            return;
        }

        // Messages are dropped rather than queued while the chat page is open in the Garage, Menu
        // or Booth scene.
        if (SceneController.current == SceneController.Type.Garage && GaragePageController.currentPage == GaragePageController.PageType.Chat)
        {
            return;
        }
        
        if (SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage == MenuDirector.PageType.Chat)
        {
            return;
        }

        if (SceneController.current == SceneController.Type.Booth && BoothDirector.currentPage == BoothDirector.PageType.Chat)
        {
            return;
        }

        // On reply: open the chat with the sender, select tab 2, and switch to the chat page only
        // if the current scene is one of those three and its chat page is not already open; in
        // other scenes only the chat target and tab index change.
        var noti = new FriendMessage(friendInfo.Name, message, () =>
        {
            ChatController.ChatTo(friendInfo.UserId);

            ChatControlPanelView.currentTabIndex = 2;

            if (SceneController.current == SceneController.Type.Garage && GaragePageController.currentPage != GaragePageController.PageType.Chat)
            {
                GaragePageController.ToPage(GaragePageController.PageType.Chat);
            }
            else if (SceneController.current == SceneController.Type.Menu && MenuDirector.currentPage != MenuDirector.PageType.Chat)
            {
                MenuDirector.ToPage(MenuDirector.PageType.Chat);
            }
            else if (SceneController.current == SceneController.Type.Booth && BoothDirector.currentPage != BoothDirector.PageType.Chat)
            {
                BoothDirector.ToPage(BoothDirector.PageType.Chat);
            }
        });

        _friendMessageList.Add(noti);
    }

    public static void PushChallenge(string from)
    {

    }

    /// <summary>
    /// Every add to the league list removes an entry with the same race uuid first, so at most one
    /// notification per race stays queued and a newer one replaces the older.
    /// </summary>
    public static void PushRankDownForRanking(PublishRankDown rankDown)
    {
        for (int i = 0; i < _leagueNotificationsList.Count; i++)
        {
            if (_leagueNotificationsList[i].uuid == rankDown.RacingUuid)
            {
                _leagueNotificationsList.RemoveAt(i);
                break;
            }
        }

        // The league is looked up when the banner is tapped, not when it is pushed; if it no
        // longer exists the tap does nothing. Otherwise the app goes to the Menu scene with a
        // reset stack, or back to the Main page if already in Menu, then rebuilds the page stack
        // on Main and opens the league.
        var common = new Common(StringConfig.GetString("NoticeRanking"), () =>
        {
            RacingInfoWarper league = LeagueData.Instance.SearchLeague(rankDown.RacingUuid);

            if (league == null)
            {
                return;
            }

            if (SceneController.current != SceneController.Type.Menu)
            {
                SceneController.ToScene(SceneController.Type.Menu);
                SceneController.ResetStack(SceneController.Type.Menu);
            }
            else
            {
                MenuDirector.ToPage(MenuDirector.PageType.Main);
            }

            MenuDirector.ResetStack(MenuDirector.PageType.Main);
            MenuControl.SimulateClickLeague(league);
        }, 1);
        common.uuid = rankDown.RacingUuid;
        _leagueNotificationsList.Add(common);
    }

    public static void PushEliminationNextRoundSoon(string raceUUID)
    {
        for (int i = 0; i < _leagueNotificationsList.Count; i++)
        {
            if (_leagueNotificationsList[i].uuid == raceUUID)
            {
                _leagueNotificationsList.RemoveAt(i);
                break;
            }
        }
        // Its callback does nothing; the entry only informs, with icon 2.
        var common = new Common(StringConfig.GetString("NoticeEndRound"), () =>
            {
            }, 2);
        common.uuid = raceUUID;
        _leagueNotificationsList.Add(common);
    }

    /// <summary>
    /// Removes only the first match, which is enough because the league pushes keep at most one
    /// entry per uuid.
    /// </summary>
    public static void ClearLeagueNotification(string raceUUID)
    {
        for (int i = 0; i < _leagueNotificationsList.Count; i++)
        {
            if (_leagueNotificationsList[i].uuid == raceUUID)
            {
                _leagueNotificationsList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Walks backward so RemoveAt does not shift unvisited items, and removes every toast with this
    /// uuid; toasts may share one, and a null uuid removes every toast pushed without one.
    /// </summary>
    public static void ClearToast(string uuid)
    {
        for (int i = _toastList.Count - 1; i >= 0; i--)
        {
            if (_toastList[i].uuid == uuid)
            {
                _toastList.RemoveAt(i);
            }
        }
    }

    public static void PushEliminationNextRoundAlready(string raceUUID, int retCode)
    {
        ClearLeagueNotification(raceUUID);

        // retCode 1 picks "NoticeNextRound", 2 picks "NoticeKonckout", and any other value, such
        // as 0 or 3, picks "NoticeMissRound".
        string key = retCode == 1 ?
            "NoticeNextRound" :
            retCode == 2 ? 
            "NoticeKonckout" : "NoticeMissRound";

        var common = new Common(StringConfig.GetString(key), () =>
           {
           }, 2);
        common.uuid = raceUUID;
        _leagueNotificationsList.Add(common);
    }

    /// <summary>
    /// Tapping the banner leaves the stack as Main then DailyTask and clears the whole task list,
    /// so one tap dismisses every pending task notice, not just this one.
    /// </summary>
    public static void PushTaskDone(PublishFinishTask task)
    {
        var common = new Common(StringConfig.GetString("NoticeTaskDone"), () =>
        {
            if (SceneController.current != SceneController.Type.Menu)
            {
                SceneController.ToScene(SceneController.Type.Menu);
                SceneController.ResetStack(SceneController.Type.Menu);
            }
            else
            {
                MenuDirector.ToPage(MenuDirector.PageType.DailyTask);
            }

            // Runs in both branches, so after a scene change the Menu page stack also ends on
            // DailyTask over Main.
            MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.DailyTask);
            _taskList.Clear();

        }, 3);
        _taskList.Add(common);
    }

    /// <summary>
    /// Same flow as PushTaskDone but for the Activity page and the activity-task list.
    /// </summary>
    public static void PushActTaskDone(PublishFinishActTask task)
    {
        var common = new Common(StringConfig.GetString("NoticeTaskDone"), () =>
        {
            if (SceneController.current != SceneController.Type.Menu)
            {
                SceneController.ToScene(SceneController.Type.Menu);
                SceneController.ResetStack(SceneController.Type.Menu);
            }
            else
            {
                MenuDirector.ToPage(MenuDirector.PageType.Activity);
            }

            MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Activity);
            // Clears the remaining activity-task notices, since the page they point to is now
            // open.
            _actTaskList.Clear();
        }, 3);
        _actTaskList.Add(common);
    }

    /// <summary>
    /// The wrapper lets action be null; the icon uses the Common default of 0.
    /// </summary>
    public static void PushToast(string message, Action action = null, string uuid = null)
    {
        var common = new Common(message, () =>
        {
            if (action != null) action();
        });
        common.uuid = uuid;

        _toastList.Add(common);
    }
    #endregion

    #region Pop Notification
    /// <summary>
    /// Each CheckAndPop method returns true only when it showed a banner, and false when one is
    /// already visible or its list is empty, leaving the entry queued.
    /// </summary>
    public static bool CheckAndPopFriendRequestNotification()
    {
        // 如果在显示推送就不能重复显示
        if (isVisible)
        {
            return false;
        }

        if (_friendRequestList.Count > 0)
        {
            FriendRequest request = _friendRequestList[0];
            ShowFriendRequest(request.name, request.delegateOnAccept, request.delegateOnDecline);
            // Removed only after Show is called, so the entry leaves the queue once it has been
            // handed to the view.
            _friendRequestList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool CheckAndPopChallenge()
    {
        if (isVisible)
        {
            return false;
        }

        if (_challengeRequestList.Count > 0)
        {
            Challenge challenge = _challengeRequestList[0];
            ShowChallengeRequest(challenge.name, challenge.onDetail);
            _challengeRequestList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool CheckAndPopLeagueNotifications()
    {
        if (isVisible)
        {
            return false;
        }

        if (_leagueNotificationsList.Count > 0)
        {
            var common = _leagueNotificationsList[0];
            ShowCommonView(common.description, common.onSure, common.iconIndex);
            _leagueNotificationsList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool CheckAndPopFriendMessage()
    {
        if (isVisible)
        {
            return false;
        }

        if (_friendMessageList.Count > 0)
        {
            FriendMessage notification = _friendMessageList[0];
            ShowFriendMessage(notification.name, notification.message, notification.reply);
            _friendMessageList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool CheckAndPopTask()
    {
        if (isVisible)
        {
            return false;
        }

        if (_taskList.Count > 0)
        {
            var common = _taskList[0];
            ShowCommonView(common.description, common.onSure, common.iconIndex);
            _taskList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool CheckAndPopActTask()
    {
        if (isVisible)
        {
            return false;
        }

        if (_actTaskList.Count > 0)
        {
            var common = _actTaskList[0];
            ShowCommonView(common.description, common.onSure, common.iconIndex);
            _actTaskList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool CheckAndPopToast()
    {
        if (isVisible) 
        {
            return false;
        }

        if (_toastList.Count > 0) 
        {
            var common = _toastList[0];
            ShowCommonView(common.description, common.onSure, common.iconIndex);
            _toastList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Reads TaskData.mainTask directly instead of a queue; nothing is removed here, and the only
    /// state changed is TopNotificationChecker.checkTask, cleared before the banner is shown.
    /// </summary>
    public static bool CheckMainTaskFinish()
    {
        if (isVisible)
        {
            return false;
        }

        if (TaskData.mainTask == null)
        {
            return false;
        }

        if (!TaskData.mainTask.isCompleted)
        {
            return false;
        }

        TopNotificationChecker.checkTask = false;
        ShowCommonView(StringConfig.GetString("NoticeTaskDone"), () =>
        {
            // Tapping the banner requests the main task detail.
            TaskController.GetMainTaskDetail();
        }, 0);

        return true;
    }

    /// <summary>
    /// Only deliveries for the equipped car produce a banner; a null delivery, no equipped car or
    /// another car's uuid returns false without showing anything.
    /// </summary>
    public static bool CheckAndPopUpgradeDone(UpgradeController.Deliver deliver)
    {
        if (isVisible)
        {
            return false;
        }

        if (deliver == null || UserProfile.equipedCar == null)
        {
            return false;
        }

        if (deliver.uuid == UserProfile.equipedCar.uuid)
        {
            string assemblyStr = string.Empty;
            // A part with no case here leaves assemblyStr empty, so the formatted text has a blank
            // part name. Intake uses the "LabelExhaust" key.
            switch (deliver.assembly)
            {
                case CarAssembly.Body:
                    assemblyStr = StringConfig.GetString("LabelBody");
                    break;
                case CarAssembly.Engine:
                    assemblyStr = StringConfig.GetString("LabelEngine");
                    break;
                case CarAssembly.GearBox:
                    assemblyStr = StringConfig.GetString("LabelGearbox");
                    break;
                case CarAssembly.Intake:
                    assemblyStr = StringConfig.GetString("LabelExhaust");
                    break;
                case CarAssembly.Nitro:
                    assemblyStr = StringConfig.GetString("LabelNitrous");;
                    break;
                case CarAssembly.Tires:
                    assemblyStr = StringConfig.GetString("LabelTires");
                    break;
                case CarAssembly.Turbo:
                    assemblyStr = StringConfig.GetString("LabelTurbo");
                    break;
            }

            AudioController.PlayMessage();
            // "TipsUpgradeDoneDes" is a format string whose {0} receives the part label chosen
            // above.
            ShowCommonView(string.Format(StringConfig.GetString("TipsUpgradeDoneDes"), assemblyStr), () =>
            {
                // In the Garage the equipped car becomes the displayed car and the Upgrade page
                // opens; from any other scene the garage pages are reset to Entry then Upgrade and
                // the Garage scene loads with the equipped car as its display car.
                if (SceneController.current == SceneController.Type.Garage)
                {
                    GarageController.myCar = UserProfile.equipedCar;

                    GaragePageController.ToPage(GaragePageController.PageType.Upgrade);
                }
                else
                {
                    GaragePageController.LoadSetting p = new GaragePageController.LoadSetting();
                    p.displayCar = UserProfile.equipedCar;

                     GaragePageController.ResetPages(GaragePageController.PageType.Entry, GaragePageController.PageType.Upgrade);
                     SceneController.ToScene(SceneController.Type.Garage, p);
                }
                // Runs after either branch so the upgraded part is selected on the Upgrade page.
                GarageController.SelectAssembly(deliver.assembly);
            }, 0);

            // Reset to 0 when the banner is shown.
            UpgradeController.upgradeDoneDialogPopLastTime = 0;
            return true;
        }

        return false;
    }
    #endregion

    #region Properties
    /// <summary>
    /// True if any of the four banners exists and reports itself visible. Every Show call in this
    /// class comes after this check, so at most one banner is up at a time across all notification
    /// types.
    /// </summary>
    public static bool isVisible
    {
        get
        {
            if (_notiFriendRequest != null && _notiFriendRequest.isVisible)
            {
                return true;
            }

            if (_notiMessage != null && _notiMessage.isVisible)
            {
                return true;
            }

            if (_notiChallengeView != null && _notiChallengeView.isVisible)
            {
                return true;
            }

            if (_notiCommonView != null && _notiCommonView.isVisible)
            {
                return true;
            }

            return false;
        }
    }
    #endregion
}
