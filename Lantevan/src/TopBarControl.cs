/*
 * Keeps the top bar's widgets in step with the player's profile, notices, chat and current scene.
 * Awake fills each widget from UserProfile, routes clicks to the page controller of the active
 * scene, and subscribes to static events that OnDestroy removes again. Currency changes go to both
 * the shop item and the resource view, held back by the shared _delay so a number only rolls after
 * an animation ends. Chat lines arrive either as a tab's history, replayed when the bar is shown,
 * or as live events filtered by tab and sequence number.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;
using ChatMessage = Lantevan.Jallabex.Protocol.RaceBasic.ChatMessage;

    public class TopBarControl : MonoBehaviour
    {
        /// <summary>
        /// Chat tab whose history is currently in the chat widget. It starts at -1, which matches
        /// none of the tabs handled below, so until the first RefreshChatItem the world and club
        /// handlers drop every live message.
        /// </summary>
        private int _currentChatTabIndex = -1;
        /// <summary>
        /// Seconds that currency rolls wait before starting. It is set to 6 for the RaceNight scene
        /// and to 0 when leaving it, and to 1.3 or 1 by the reward and card animations below.
        /// </summary>
        private float _delay;

        /// <summary>
        /// Looked up with GetComponent on every access, so this control needs a TopBarNew on the
        /// same GameObject.
        /// </summary>
        public TopBarNew topBar
        {
            get { return GetComponent<TopBarNew>(); }
        }

        /// <summary>
        /// All these handlers go on static events, so each += here has a matching -= in OnDestroy;
        /// without it the static delegates would keep calling into a destroyed component.
        /// </summary>
        void Awake()
        {
            NoticeMessageControl.onShowNotice += ShowNoticeMsg;
            NoticeMessageControl.onHideNotice += HideNoticeMsg;
            UserProfile.delegateGoldUpdated += OnGoldUpdate;
            UserProfile.delegateDollorUpdated += OnDollorUpdate;
            UserProfile.delegateOnBlackCoinUpdate += OnBlackCoinUpdate;
            UserProfile.onReputationLevelUpdate += OnReputationLevelUpdate;
            UserProfile.delegateOnLevelInit += OnLevelInit;
            UserProfile.delegateOnPhysicalStrengthChanged += OnPhysicalStrengthChanged;
            UserProfile.delegateOnVIPLevelUpdate += OnVIPLevelUpdate;
            UserProfile.delegateOnFuelCapacityInit += OnFuelCapacityInit;
            UserProfile.delegateOnAvatarChange += OnAvatarChange;
            UserProfile.delegateOnNameChange += OnNameChange;
            GlobalChatController.onMessageReceived += OnWorldMessageReceived;
            UserProfile.delegateOnExpUpdate += OnExpUpdate;
            UserProfile.delegateOnExpInit += OnExpInit;
            topBar.onShow += OnShow;
            ClubController.delegateOnMessageReceived += OnClubMessageReceived;
            ChatController.delegateOnMessageReceivedInCurrentChat +=
                OnCurrentFriendMessageReceived;
            ChatController.delegateOnMessageReceivedInOtherChat += OnOtherFriendMessageReceived;

            // 玩家信息图标点击
            var playerInfoItem = topBar.playerInfoItem;
            // Seeds the player widget with the current profile values; later changes come through
            // the name, avatar and VIP handlers.
            playerInfoItem.playerName = UserProfile.displayName;
            playerInfoItem.avatar.SetAvatarID(UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL);
            playerInfoItem.avatar.vipLevel = UserProfile.vipLevel;
            // The profile view is loaded with true only from the Menu scene and with false from
            // every other scene.
            playerInfoItem.SetOpenEvent(delegate
                {
                    if (SceneController.current == SceneController.Type.Menu)
                    {
                        ProfileViewController.LoadMyProfileView(true);
                    }
                    else
                    {
                        ProfileViewController.LoadMyProfileView(false);
                    }
                });
            playerInfoItem.Setup();

            // 聊天图标点击
            var chatItem = topBar.chatItem;
            // Opens the chat page of whichever controller owns the current scene; in any scene
            // other than Menu, Garage or Booth the click does nothing.
            chatItem.SetOpenEvent(delegate
                {
                    if (SceneController.current == SceneController.Type.Menu)
                    {
                        MenuDirector.ToPage(MenuDirector.PageType.Chat);
                    }
                    else if (SceneController.current == SceneController.Type.Garage)
                    {
                        GaragePageController.ToPage(GaragePageController.PageType.Chat);
                    }
                    else if (SceneController.current == SceneController.Type.Booth)
                    {
                        BoothDirector.ToPage(BoothDirector.PageType.Chat);
                    }
                });

            var oilItem = topBar.oilItem;
            // Fuel is shown against capacity; the fuel, VIP and capacity handlers below redraw it
            // by re-reading both values from UserProfile.
            oilItem.SetOilValue(UserProfile.fuel, UserProfile.fuelCapacity);
            oilItem.SetOpenEvent(() =>
                {
                    DialogManager.LoadGasDialog();
                });

            var resourceAddView = topBar.resourceAddView;
            // Initial values are written directly with no animation; only later updates go through
            // ChangeCurrencyValue and _delay.
            resourceAddView.gold.currencyValue = UserProfile.gold;
            resourceAddView.dollar.currencyValue = UserProfile.dollor;
            resourceAddView.blackCoin.currencyValue = UserProfile.blackCoin;

            // 商店图标点击
            var shopItem = topBar.shopItem;
            shopItem.gold.currencyValue = UserProfile.gold;
            shopItem.dollar.currencyValue = UserProfile.dollor;
            shopItem.blackCoin.currencyValue = UserProfile.blackCoin;
            shopItem.SetShopEvent(()=>{
                        ShopController.Load();
                    });

            var openBag = topBar.bagItem;
            // Friend homes and league garages reuse the garage's bag page; scenes not listed
            // ignore the click.
            openBag.SetOpenEvent(delegate
            {
                if (SceneController.current == SceneController.Type.Menu)
                {
                    MenuDirector.ToPage(MenuDirector.PageType.Bag);
                }
                else if (SceneController.current == SceneController.Type.Garage)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.Bag);
                }
                else if (SceneController.current == SceneController.Type.Booth)
                {
                    BoothDirector.ToPage(BoothDirector.PageType.Bag);
                }
                else if (SceneController.current == SceneController.Type.FriendHome)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.Bag);
                }
                else if (SceneController.current == SceneController.Type.LeagueGarage)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.Bag);
                }
            });

            topBar.settingBackItem.SetBackEvent(delegate { BackController.Excute(); });
            topBar.settingBackItem.SetSettingEvent(SettingController.ShowSetting);

            // The initial _delay must match the scene the bar is created in, since this handler
            // only receives transitions that complete after it is subscribed.
            SceneController.delegateOnCompleteSceneChange += OnScenecChange;
            if (SceneController.current == SceneController.Type.RaceNight)
            {
                _delay = 6;
            }
            else
            {
                _delay = 0;
            }

            // The notice component is added here, and a notice that was already showing before
            // this bar existed is displayed at once, since its show event has already passed.
            gameObject.AddComponent<NoticeMessageControl>();
            if (NoticeMessageControl.isShowing)
            {
                ShowNoticeMsg();
            }
        }

        /// <summary>
        /// Must stay the mirror of Awake's subscriptions, including the scene change handler added
        /// near the end of Awake.
        /// </summary>
        void OnDestroy()
        {
            NoticeMessageControl.onShowNotice -= ShowNoticeMsg;
            NoticeMessageControl.onHideNotice -= HideNoticeMsg;
            UserProfile.delegateGoldUpdated -= OnGoldUpdate;
            UserProfile.delegateDollorUpdated -= OnDollorUpdate;
            UserProfile.delegateOnBlackCoinUpdate -= OnBlackCoinUpdate;
            UserProfile.onReputationLevelUpdate -= OnReputationLevelUpdate;

            UserProfile.delegateOnLevelInit -= OnLevelInit;
            UserProfile.delegateOnPhysicalStrengthChanged -= OnPhysicalStrengthChanged;
            UserProfile.delegateOnVIPLevelUpdate -= OnVIPLevelUpdate;
            UserProfile.delegateOnFuelCapacityInit -= OnFuelCapacityInit;
            UserProfile.delegateOnAvatarChange -= OnAvatarChange;
            UserProfile.delegateOnNameChange -= OnNameChange;
            GlobalChatController.onMessageReceived -= OnWorldMessageReceived;
            UserProfile.delegateOnExpUpdate -= OnExpUpdate;
            UserProfile.delegateOnExpInit -= OnExpInit;
            topBar.onShow -= OnShow;
            ClubController.delegateOnMessageReceived -= OnClubMessageReceived;
            ChatController.delegateOnMessageReceivedInCurrentChat -= OnCurrentFriendMessageReceived;
            ChatController.delegateOnMessageReceivedInOtherChat -= OnOtherFriendMessageReceived;
            SceneController.delegateOnCompleteSceneChange -= OnScenecChange;
        }

        /// <summary>
        /// Each time TopBarNew.Show raises onShow, the chat widget is brought up to date with the
        /// selected tab.
        /// </summary>
        void OnShow()
        {
            RefreshChatItem();
        }

        /// <summary>
        /// Shows the current message only when both the notice view and
        /// MessageController.currentInfo exist; when the message ends it reports back through
        /// MessageEndEvent.
        /// </summary>
        private void ShowNoticeMsg()
        {
            if (topBar.noticeView != null && MessageController.currentInfo != null)
            {
                topBar.noticeView.Show(MessageController.currentInfo.message);
                topBar.noticeView.SetMsgEndEvent(delegate()
                    {
                        MessageController.MessageEndEvent();
                    });
            }
        }

        private void HideNoticeMsg()
        {
            if (topBar.noticeView != null)
            {
                topBar.noticeView.Hide();
            }
        }

        /// <summary>
        /// Highest sequence numbers already shown for the world and club feeds; a live message is
        /// shown only if its number is greater. History replayed by RefreshChatItem does not
        /// advance them.
        /// </summary>
        private long _globalSeqNumber = 0, _clubSeqNumber = 0;

        /// <summary>
        /// Rebuilds the chat widget only when the selected tab differs from the one last shown, so
        /// showing the bar again with the same tab keeps the existing lines. Afterwards the unread
        /// tip is cleared in every case.
        /// </summary>
        private void RefreshChatItem()
        {
            if (_currentChatTabIndex != ChatControlPanelView.currentTabIndex)
            {
                // reset chat item
                var chatItem = topBar.chatItem;
                chatItem.AddMessage("----", "--------");
                chatItem.AddMessage("----", "--------");
                
                if (!ClubData.myClub.hasClub)
                {
                    // This writes back to the shared ChatControlPanelView.currentTabIndex, not
                    // only to the local copy.
                    if (ChatControlPanelView.currentTabIndex == 1)
                    {
                        //if doesn't have club,set global view as default view
                        ChatControlPanelView.currentTabIndex = 0;
                    }
                }

                _currentChatTabIndex = ChatControlPanelView.currentTabIndex;

                // Example: with currentTabIndex 1 and a club, the club history is replayed and
                // icon 1 chosen; without a club the same call ends up on tab 0 with the global
                // history.
                switch (_currentChatTabIndex)
                {
                    case 0: // global
                        GlobalChatController.chatManager.Foreach(msg => AddMessage(msg));
                        chatItem.iconIndex = 0;
                        break;
                    case 1: // club
                        ClubController.chatManager.Foreach(msg => AddMessage(msg));
                        chatItem.iconIndex = 1;
                        break;
                    case 2: // Private
                        // Private history is replayed only if the chat target is a known friend;
                        // otherwise no lines are added but the private icon is still set. The
                        // player's own messages are labelled with the display name.
                        var friend = SocialController.FindFriendByUserID(ChatController.ChattingTarget);
                        if (friend != null)
                        {
                            var iter = ChatController.GetCurrentChatMessageIterator();
                            while (iter.MoveNext())
                                {
                                    if (!iter.Current.self)
                                    {
                                        chatItem.AddMessage(friend.Name, iter.Current.content);
                                    }
                                    else
                                    {
                                        chatItem.AddMessage(UserProfile.displayName, iter.Current.content);
                                    }
                                }
                        }

                        chatItem.iconIndex = 2;
                        break;
                }
            }
            // Every branch clears the unread tip that the friend message handlers set.
            switch (_currentChatTabIndex)
            {
                case 0:
                    topBar.chatItem.hasTip = false;
                    break;
                case 1:
                    topBar.chatItem.hasTip = false;
                    break;
                case 2:
                    topBar.chatItem.hasTip = false;
                    break;
                default:
                    topBar.chatItem.hasTip = false;
                    break;
            }
        }

        /// <summary>
        /// Leaving RaceNight resets _delay to 0 and entering it sets 6; the target check runs
        /// second, so a RaceNight to RaceNight change ends at 6.
        /// </summary>
        void OnScenecChange(SceneController.Type from, SceneController.Type to, object attached)
        {
            switch (from)
            {
                case SceneController.Type.RaceNight:
                    _delay = 0;
                    break;
            }

            switch (to)
            {
                case SceneController.Type.RaceNight:
                    _delay = 6f;
                    break;
            }
        }

        public float delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        /// <summary>
        /// Both branches set delay to 1.3, so currency updates that arrive during the reward
        /// animation roll 1.3 seconds later; with a mask the resource view is also shown.
        /// </summary>
        public void ShowGetAnimation(RewardAnimtionSetting setting)
        {
            if (setting.hasMask)
            {
                topBar.resourceAddView.Show();
                delay = 1.3f;
            }
            else
            {
                delay = 1.3f;
            }
            CommonRewardAnimationView.instance.ShowRewardAnimation(setting);
        }

        /// <summary>
        /// Sets the delay to 1 before the bag bounce, since ShowBoxAnimation reads _delay to time
        /// its scaling.
        /// </summary>
        public void ShowCardGetAnimation()
        {
            delay = 1f;
            ShowBoxAnimation();
        }

        /// <summary>
        /// Both gold displays start their roll after the current _delay.
        /// </summary>
        private void OnGoldUpdate(int value)
        {
            var shopItem = topBar.shopItem;
            (shopItem.gold).ChangeCurrencyValue(value, _delay);
            topBar.resourceAddView.gold.ChangeCurrencyValue(value, _delay);
        }

        /// <summary>
        /// Grows the bag to 1.2 over 0.2 seconds after _delay, then shrinks it back starting 0.2
        /// seconds later; with a delay of 1 it grows from 1.0 to 1.2 s and shrinks from 1.2 to 1.4
        /// s.
        /// </summary>
        private void ShowBoxAnimation()
        {
            iTween.ScaleTo(
                topBar.bagItem.gameObject,
                iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1), "delay", _delay, "time", 0.2f));

            iTween.ScaleTo(
                topBar.bagItem.gameObject,
                iTween.Hash("scale", new Vector3(1, 1, 1), "delay", (_delay + 0.2f), "time", 0.2f));
        }

        private void OnDollorUpdate(int value)
        {
            var shopItem = topBar.shopItem;
            shopItem.dollar.ChangeCurrencyValue(value, _delay);
            topBar.resourceAddView.dollar.ChangeCurrencyValue(value, _delay);
        }

        private void OnBlackCoinUpdate(int value)
        {
            var shopItem = topBar.shopItem;
            shopItem.blackCoin.ChangeCurrencyValue(value, _delay);
            topBar.resourceAddView.blackCoin.ChangeCurrencyValue(value, _delay);
        }

        private void OnReputationLevelUpdate(ReputationLevel level)
        {
            var playerItem = topBar.playerInfoItem;
        }

        private void OnLevelInit(int value)
        {
            var playerItem = topBar.playerInfoItem;
            playerItem.level = value;
        }

        /// <summary>
        /// The argument is not used; fuel and capacity are both read from UserProfile.
        /// </summary>
        private void OnPhysicalStrengthChanged(int value)
        {
            var oilItem = topBar.oilItem;
            oilItem.SetOilValue(UserProfile.fuel, UserProfile.fuelCapacity);
        }

        /// <summary>
        /// Refreshes the avatar's VIP badge and the fuel display, both from UserProfile rather than
        /// from value.
        /// </summary>
        private void OnVIPLevelUpdate(int value)
        {
            var playItem = topBar.playerInfoItem;
            playItem.avatar.vipLevel = UserProfile.vipLevel;

            var oilItem = topBar.oilItem;
            oilItem.SetOilValue(UserProfile.fuel, UserProfile.fuelCapacity);
        }

        private void OnFuelCapacityInit(int value)
        {
            var oilItem = topBar.oilItem;
            oilItem.SetOilValue(UserProfile.fuel, UserProfile.fuelCapacity);
        }

        private void OnAvatarChange(int value)
        {
            var playItem = topBar.playerInfoItem;
            playItem.avatar.SetAvatarID(UserProfile.avatarId, UserProfile.userId, UserProfile.avatarURL);
        }

        private void OnNameChange(string name)
        {
            var playItem = topBar.playerInfoItem;
            playItem.playerName = UserProfile.displayName;
        }

        /// <summary>
        /// Only shown while the world tab (0) is active. Example: after seqNum 41, a repeat of 41
        /// is dropped, while 42 is shown and stored; messages with seqNum 0 or less are never
        /// shown.
        /// </summary>
        void OnWorldMessageReceived(ChatMessage msg)
        {
            if (_currentChatTabIndex != 0)
            {
                return;
            }
            if (msg.seqNum <= _globalSeqNumber)
            {
                return;
            }
            _globalSeqNumber = msg.seqNum;
            AddMessage(msg);
        }

        /// <summary>
        /// Same filtering as the world feed, for the club tab (1) with its own counter.
        /// </summary>
        void OnClubMessageReceived(ChatMessage msg)
        {
            if (_currentChatTabIndex != 1)
            {
                return;
            }
            if (msg.seqNum <= _clubSeqNumber)
            {
                return;
            }
            _clubSeqNumber = msg.seqNum;
            AddMessage(msg);
        }

        /// <summary>
        /// Shared formatter for world and club messages: a missing sender becomes UNKNOWN, and a
        /// message carrying replay info shows the localized VideoShareDes string instead of its
        /// text.
        /// </summary>
        private void AddMessage(ChatMessage msg)
        {
            string name = "UNKNOWN";
            if (msg.senderInfo != null)
            {
                name = msg.senderInfo.Name;
            }
            if (msg.replayInfo != null)
            {
                topBar.chatItem.AddMessage(name, StringConfig.GetString("VideoShareDes"));
            }
            else
            {
                topBar.chatItem.AddMessage(name, msg.text);
            }
        }

        /// <summary>
        /// Appended whatever tab is selected. Messages from the friend set the unread tip and the
        /// player's own do not; if the friend cannot be found the message is dropped.
        /// </summary>
        void OnCurrentFriendMessageReceived(ChatController.ChatMessage msg)
        {
            if (!msg.self)
            {
                var friend = SocialController.FindFriendByUserID(ChatController.ChattingTarget);
                if (friend != null)
                {
                    topBar.chatItem.AddMessage(friend.Name, msg.content);
                    topBar.chatItem.hasTip = true;
                }
            }
            else
            {
                topBar.chatItem.AddMessage(UserProfile.displayName, msg.content);
            }
        }

        /// <summary>
        /// Messages from friends outside the current conversation are shown, and raise the tip,
        /// only if the friend ID resolves.
        /// </summary>
        void OnOtherFriendMessageReceived(int friendID, string message)
        {
            var friend = SocialController.FindFriendByUserID(friendID);
            if (friend != null)
            {
                topBar.chatItem.AddMessage(friend.Name, message);
                topBar.chatItem.hasTip = true;
            }
        }

        /// <summary>
        /// Experience changes redraw the player widget through Setup rather than by setting a
        /// field.
        /// </summary>
        void OnExpUpdate(int exp)
        {
            var playerItem = topBar.playerInfoItem;
            playerItem.Setup();
        }

        void OnExpInit(int exp)
        {
            var playerItem = topBar.playerInfoItem;
            playerItem.Setup();
        }
    }
