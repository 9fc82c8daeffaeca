/*
 * Drives the main menu's bottom bar: it binds each bar icon to a page change or feature action and
 * keeps icon visibility and tip markers in line with game state. Awake positions the bar,
 * registers the click handlers, sets initial state, then subscribes to static events from the
 * menu, tutorial, chat, task, card and video controllers. OnDestroy removes the same
 * subscriptions. Page changes drive the bar: leaving Main hides it, and entering Main calls Show,
 * which refreshes tips and may start the video tip bubble. Icon lookups go through view.icons,
 * which creates the icon items on first access, so it works even before the panel's own Awake
 * runs.
 */
using UnityEngine;
using System.Collections;
using Protocol = Lantevan.Jallabex.Protocol;
	
public class MenuBottomControl : MonoBehaviour
{
    /// <summary>
    /// Looked up with GetComponent on each access, so MenuBottomPanelView must sit on the same
    /// GameObject as this control.
    /// </summary>
    private MenuBottomPanelView view
    {
        get { return GetComponent<MenuBottomPanelView>(); }	
    }

    void Awake()
    {
		// The y of -150 matches the value the panel's Hide tween moves to, so the bar starts where
		// a hidden bar rests.
		transform.localPosition = new Vector3(96, -150, -5);
		// Called once before subscribing so the month card entry is correct before any refresh
		// event arrives.
		RefreshCardState();
		IAPCardsController.eventOnRefreshCard += RefreshCardState;
		//交友
        view.icons[MenuBottomPanelItemView.IconType.FriendIcon].SetClickEvent(() =>
        {
            // The tab index is set before the page switch so the chat page can read it when it
            // opens.
            ChatControlPanelView.currentTabIndex = 2;
            MenuDirector.ToPage(MenuDirector.PageType.Chat);
        });

		//每日任务
        view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].SetClickEvent(() =>
        {
            MenuDirector.ToPage(MenuDirector.PageType.DailyTask);
        });

		//活动
        view.icons[MenuBottomPanelItemView.IconType.ActivityIcon].SetClickEvent(() =>
        {
            MenuDirector.ToPage(MenuDirector.PageType.Activity);
        });

		//主线任务
        view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].SetClickEvent(() =>
        {
            TaskController.GetMainTaskDetail();
        });

		//仅限广告
        view.icons[MenuBottomPanelItemView.IconType.ADIcon].SetClickEvent(() =>
        {
			ADController.Show();
			// Setting isVisible on an item also triggers the panel's Layout through
			// delegateOnSetVisible, so hiding the AD icon re-spreads the remaining icons.
			view.icons[MenuBottomPanelItemView.IconType.ADIcon].hasTip = false;
			view.icons[MenuBottomPanelItemView.IconType.ADIcon].isVisible = false;
        });

		//看视频
		view.icons[MenuBottomPanelItemView.IconType.VideoIcon].SetClickEvent(() => {
			WatchVideoDialogControl.ShowFirstPageVideo();
			// Hides the bubble that ShowVideoTipsAnimation attached to the video icon.
			WatchVideoTipsView.Load().Hide();
		});

		//免费获取金币
		view.icons[MenuBottomPanelItemView.IconType.FreeGoldIcon].SetClickEvent(() => {
			// The same isGold flag also picks the gold or cash Spine animation in UpdateTipPoints,
			// so the icon's look matches what a click opens.
			var isGold = OfferWallController.isGold;
			if(isGold) {
				OfferWallController.OpenFreeGold();
			}
			else {
				OfferWallController.OpenFreeCash();
			}
		});

        //更多活动
		var eventIcon = view.icons[MenuBottomPanelItemView.IconType.EventIcon];
		// The event sub-panel is re-parented under the event icon, and its z of -10 places it in
		// front of the icon; the click clears the tip and toggles the panel.
		view.eventView.transform.parent = eventIcon.transform;
		view.eventView.transform.localPosition = new Vector3(0, 0, -10);
        eventIcon.SetClickEvent(() =>
        {
            view.icons[MenuBottomPanelItemView.IconType.EventIcon].hasTip = false;
            view.eventView.ChangeState();
        });
        //Facebook
        view.eventView.SetFacebookClickEvent(() =>
        {
            FacebookLoginEnsureDialog.Load();
        });
        //WeekReward
        view.eventView.SetWeekClickEvent(() =>
        {
            // Passes the consecutive-login day count, whose sign also decides in InitialIconsState
            // whether this entry is shown.
            LoginRewardDialog.ShowLoginReward(UserProfile.keepLoginDay);
        });
        //Notice
        view.eventView.SetNoticeClickEvent(() =>
        {
            // These three proclaim types match the three flags that make the notice entry visible
            // in InitialIconsState.
            PushClaimController.ShowPushDialog(new Protocol.RaceBasic.ProclaimType[]{
                Protocol.RaceBasic.ProclaimType.Text,
                Protocol.RaceBasic.ProclaimType.CarDiscount,
                Protocol.RaceBasic.ProclaimType.NewCar});
        });
        //Blackshop
        view.SetBlackShopEvent(() =>
        {
            MenuDirector.ToPage(MenuDirector.PageType.BlackShop);
        });

        InitialIconsState();

        // Each subscription below targets a static event, so each must be paired with a removal in
        // OnDestroy or the event would keep calling into this destroyed component.
        MenuDirector.onPageChanged += OnMenuPageChanged;
        TutorialData.onTriggerActive += OnTriggerActive;
        TutorialData.onTriggerCompleted += OnTriggerDeactive;
        PrivateChatController.eventOnFriendEvent += UpdateFriendTipPoint;
        TaskController.onMainTaskDialogOpen += UpdateMainTaskTipPoint;
        TaskController.onMainTaskDisappeared += OnMainTaskDisappeared;
        WatchVideoDialogControl.eventOnShowFirstPageVideo += UpdateVideoTipPoint;
    }

	//显示视频的气泡
	IEnumerator ShowVideoTipsAnimation() {
		var videoIcon = view.icons[MenuBottomPanelItemView.IconType.VideoIcon];
		var tipsView = WatchVideoTipsView.Load();
		tipsView.gameObject.SetActive(true);
		tipsView.transform.parent = videoIcon.transform;
		tipsView.transform.localPosition = new Vector3(0, 70, -20);
		tipsView.transform.localScale = new Vector3(1, 1, 1);
		if (WatchVideoData.currentVideo!= null){
			tipsView.tips = WatchVideoData.currentVideo.TxtPop;
		}else {
			tipsView.tips = "Don't Click Me";
		}
		iTween.ScaleFrom(tipsView.gameObject, iTween.Hash("scale",new Vector3(1.15f,1.15f,1f),"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds(7);
		// The bubble may be destroyed during the 7-second wait, and Unity's null check catches
		// that.
		if (tipsView != null) {
			tipsView.Hide();
		}
	}

	//主线任务完成
    private void OnMainTaskDisappeared()
    {
        view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].isVisible = false;
    }
    /// <summary>
    /// Sets the black shop button and the three entries of the event sub-panel; the week reward
    /// entry is hidden only when keepLoginDay is negative.
    /// </summary>
    private void InitialIconsState()
    {
        view.isBlackShopUnlock = CareerUnlockData.isBlackShopOpen;

        view.eventView.isFacebookVisiable = !UserProfile.isFacebookEverBind;
        view.eventView.isWeekRewardVisiable = UserProfile.keepLoginDay >= 0;
        view.eventView.isNoticeVisiable = PushClaimController.textClaimCount > 0 ||
                                          PushClaimController.hasCarDiscount ||
                                          PushClaimController.hasNewCar;
    }

	//月卡点显示免费的状态
	private void RefreshCardState (){
		// Animates the entry unless the month card is bought and today's reward is already taken;
		// for example, a bought card with today's reward unclaimed still animates.
		view.monthCardEntry.needAnimation = !(IAPCardsController.hasBuyMonthCard && IAPCardsController.ownCard.TodayHasGot);
	}

    private void OnEnable()
    {

    }

    void OnDestroy()
    {
        MenuDirector.onPageChanged -= OnMenuPageChanged;

        TutorialData.onTriggerActive -= OnTriggerActive;
        TutorialData.onTriggerCompleted -= OnTriggerDeactive;
        PrivateChatController.eventOnFriendEvent -= UpdateFriendTipPoint;
		IAPCardsController.eventOnRefreshCard -= RefreshCardState;

        TaskController.onMainTaskDialogOpen -= UpdateMainTaskTipPoint;
        TaskController.onMainTaskDisappeared -= OnMainTaskDisappeared;
        WatchVideoDialogControl.eventOnShowFirstPageVideo -= UpdateVideoTipPoint;
    }
    /// <summary>
    /// Refreshes icon state first so the target icon is visible before a flashing TutorialBehaviour
    /// and a pointer view are attached. The daily task pointer is only shown while on the Main
    /// page. The pointers sit 180 units above the task icons and at (-50, 150) from the black shop.
    /// </summary>
    void OnTriggerActive(TutorialTriggerStep step)
    {
        UpdateTipPoints();
        if (step == TutorialTriggerStep.DailyTask && MenuDirector.currentPage == MenuDirector.PageType.Main)
        {
            view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
            TuTriggerDailyTaskView.Load().Show(false, view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].Position + new Vector2(0, 180));
        }
        else if (step == TutorialTriggerStep.BlackShop)
        {
            view.blackShop.gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
            TutriggerBlackShopView.Load().Show(view.blackShop.Position + new Vector2(-50, 150));
        }
        else if (step == TutorialTriggerStep.MainTask)
        {
            view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
            TuTriggerDailyTaskView.Load().Show(true, view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].Position + new Vector2(0, 180));
        }
    }
    /// <summary>
    /// Each branch checks for null because the behaviour may never have been added, for example
    /// when the daily task step fired away from the Main page.
    /// </summary>
    void OnTriggerDeactive(TutorialTriggerStep step)
    {
        if (step == TutorialTriggerStep.DailyTask)
        {
            var behaviour = view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].GetComponent<TutorialBehaviour>();
            if (behaviour != null)
                behaviour.DestroySelf();
        }
        else if (step == TutorialTriggerStep.BlackShop)
        {
            var behaviour = view.blackShop.GetComponent<TutorialBehaviour>();
            if (behaviour != null)
                behaviour.DestroySelf();
        }
        else if (step == TutorialTriggerStep.MainTask)
        {
            var behaviour = view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].GetComponent<TutorialBehaviour>();
            if (behaviour != null)
                behaviour.DestroySelf();
        }
    }
    /// <summary>
    /// The from and to branches are independent, so Main to BlackShop both hides the bar and loads
    /// the shop, and BlackShop to Main unloads the shop and shows the bar.
    /// </summary>
    void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        switch (from)
        {
            case MenuDirector.PageType.Main:
                view.Hide();
                break;
            case MenuDirector.PageType.BlackShop:
                BlackShopController.Unload();
                break;
        }
        switch (to)
        {
            case MenuDirector.PageType.Main:
                Show();
                break;
            case MenuDirector.PageType.BlackShop:
                BlackShopController.Load();
                break;
        }
    }

    /// <summary>
    /// Tips and icon visibility are refreshed around view.Show so the bar slides in with current
    /// data; the video bubble starts last, only when the video icon is visible.
    /// </summary>
    void Show()
    {
        UpdateTipPoints();
        view.Show();
        InitialIconsState();
		if (WatchVideoDialogControl.isVideoIconVisiable) {
			StartCoroutine(ShowVideoTipsAnimation());
		}
    }
    void UpdateTipPoints()
    {
		var isGold = OfferWallController.isGold;
		view.icons[MenuBottomPanelItemView.IconType.FreeGoldIcon].isVisible = OfferWallController.isAvaliable;
		view.icons[MenuBottomPanelItemView.IconType.FreeGoldIcon].isSpineFreeGold = isGold;
        view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].isVisible = TaskData.isDailyTaskOpen;
        view.icons[MenuBottomPanelItemView.IconType.DailyTaskIcon].hasTip = TaskData.hasCompleted;
        view.icons[MenuBottomPanelItemView.IconType.ActivityIcon].isVisible = ActivityData.isActivityOpen;
        view.icons[MenuBottomPanelItemView.IconType.ActivityIcon].hasTip = ActivityData.hasCompleted;
        // The event icon shows when any of its sub-entries could show, and its tip stays on until
        // the Facebook entry has been clicked.
        view.icons[MenuBottomPanelItemView.IconType.EventIcon].isVisible = UserProfile.keepLoginDay >= 0 ||
                                                                           !UserProfile.isFacebookEverBind ||
                                                                           PushClaimController.hasNewTextClaim ||
                                                                           PushClaimController.hasCarDiscount ||
                                                                           PushClaimController.hasNewCar;
        view.icons[MenuBottomPanelItemView.IconType.EventIcon].hasTip = !MenuEventIconView.hasFacebookClick;
        UpdateVideoTipPoint();
        UpdateMainTaskTipPoint();
        UpdateFriendTipPoint();
    }

    /// <summary>
    /// hasTip is only updated while a main task exists; otherwise the previous tip value is left as
    /// is.
    /// </summary>
    void UpdateMainTaskTipPoint()
    {
        view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].isVisible = TaskData.hasMainTask && TaskData.isMainTaskOpen;
        if (TaskData.hasMainTask)
            view.icons[MenuBottomPanelItemView.IconType.MainTaskIcon].hasTip = TaskData.mainTask.isCompleted;
    }

    void UpdateVideoTipPoint()
    {
        var videoIcon = view.icons[MenuBottomPanelItemView.IconType.VideoIcon];
        videoIcon.isVisible = WatchVideoDialogControl.isVideoIconVisiable;
        videoIcon.hasTip = WatchVideoDialogControl.isVideoIconVisiable;
        var adIcon = view.icons[MenuBottomPanelItemView.IconType.ADIcon];
        // The AD and video icons are mutually exclusive: when the video icon is visible, the AD
        // icon is hidden even if ads are available.
        var isADAvailbale = ADController.isAvaliable && !videoIcon.isVisible;
        adIcon.isVisible = isADAvailbale;
        adIcon.hasTip = isADAvailbale;
    }
    void UpdateFriendTipPoint()
    {
        // The friend tip shows for unread private messages or for one or more pending friend
        // requests.
        view.icons[MenuBottomPanelItemView.IconType.FriendIcon].hasTip = PrivateChatController.hasMsgUnRead || SocialController.friendRequestCount > 0;
    }
}
