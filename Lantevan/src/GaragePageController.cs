/*
 * Keeps the garage's navigation as a static stack of pages. The top of the stack is the current
 * page, and an empty stack reads as Empty. ToPage pushes a page, ToPageWithoutPushCurrent replaces
 * the top page and Back pops it; each announces (from, to) through delegateOnPageChange. The
 * static constructor subscribes OnPageChanged first. That handler discards or records unsaved
 * design state in CustomizeOrderRecoder and runs a timer that moves from Main to CameraTravel.
 * Once RegisterSceneDelegate has run, the scene hooks copy a LoadSetting into GarageController
 * before a garage-type scene loads.
 */
using System;
using System.Collections.Generic;

public static class GaragePageController
{
	public enum PageType
    {
        Empty,
        NotifyDialogs,
        Entry,
        Main,
        Upgrade,
        DesignColorAndDecal,
        DesignLicense,
        CameraTravel,
        Friend,
        TakePhoto,
        ProfileEditor,
        ProfileView,
        Chat,
        Task,
        Master,
        ClubFavor,
        Adjust,
        Material,
        Bag,
        BlackShop,
        Shop,
        Social,
        ClubRank,
        ClubCreate,
        ClubEditor,
        Remodel
	}
	
	public class LoadSetting
	{
		public PageType firstShowPage;
		public CarProfile displayCar;
        public Lantevan.Jallabex.Protocol.RaceBasic.ResponseOtherGarage otherGarageInfo;
        /// <summary>
        /// Copied into IsEnableNotification only when entering the Garage scene. FriendHome and
        /// LeagueGarage always turn notifications off.
        /// </summary>
        public bool isEnableNotification = true;
	}
	
	private static Stack<PageType> _pageStack = new Stack<PageType>();
    /// <summary>
    /// Identifies the single Main-to-CameraTravel timer to GameTimer for ExecuteDelay, Stop and
    /// Restart.
    /// </summary>
    private static object autoCameraKey = new object();
    /// <summary>
    /// Holds the attached object of the last completed change into a garage-type scene. It is null
    /// when that object is not a LoadSetting.
    /// </summary>
    private static LoadSetting loadSetting = null;
	
	public static event Action delegateOnLoadDone;
	public static event Action<PageType,PageType> delegateOnPageChange;
	
	/// <summary>
	/// Subscribing here guarantees the event has at least this handler. Back,
	/// ToPageWithoutPushCurrent and ToPage invoke it without a null check.
	/// </summary>
	static GaragePageController ()
	{
		delegateOnPageChange += OnPageChanged;
	}
	
	/// <summary>
	/// Scene hooks are registered only through this call, not in the static constructor.
	/// </summary>
	public static void RegisterSceneDelegate()
	{
		SceneController.delegatePreSceneChange += PreSceneChange;
        SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChange;
	}
	
	public static bool IsEnableNotification { get; private set; }

    public static PageType currentPage
	{
		get 
		{
			if (_pageStack.Count == 0)
				return PageType.Empty;
			
			return _pageStack.Peek();
		}
	}
	
	/// <summary>
	/// Leaving the Garage stops the camera timer and restores any unsaved colour, decal and licence
	/// text. Entering the Garage sets myCar, and records the old colour and decal when the first
	/// page is the design page. FriendHome and LeagueGarage set their own car, and FriendHome also
	/// initialises OtherGarageController.
	/// </summary>
	private static void PreSceneChange(SceneController.Type from, SceneController.Type to, object attachedObject)
	{
		if (from == SceneController.Type.Garage)
		{
            GameTimer.INSTANCE.Stop(autoCameraKey);
            CustomizeOrderRecoder.RestoreColorAndDecal();
            CustomizeOrderRecoder.RestoreLicenseText();
		}
		
		if (to == SceneController.Type.Garage)
		{
			IsEnableNotification = true;
			
			if (attachedObject != null)
			{
				var loadSetting = attachedObject as LoadSetting;
                GarageController.myCar = loadSetting.displayCar;

                if (loadSetting.firstShowPage == PageType.DesignColorAndDecal)
                {
                    var myCar = GarageController.displayCar;
                    CustomizeOrderRecoder.RecordOlderStatus(myCar.color, myCar.decalId);
                }

                IsEnableNotification = loadSetting.isEnableNotification;
			}
		}
		else if (to == SceneController.Type.FriendHome)
        {
			IsEnableNotification = false;
			
			if (attachedObject != null)
			{
				var loadSetting = attachedObject as LoadSetting;
				GarageController.friendCar = loadSetting.displayCar;
                OtherGarageController.InitFrom(loadSetting.otherGarageInfo);
			}
		}
        else if (to == SceneController.Type.LeagueGarage)
        {
			IsEnableNotification = false;
			if (attachedObject != null)
			{
				var loadSetting = attachedObject as LoadSetting;
				GarageController.leagueCar = loadSetting.displayCar;
			}
        }
	}
    
    private static void OnCompleteSceneChange(SceneController.Type from, SceneController.Type to, object attachedObject)
    {        
        if (to == SceneController.Type.Garage || to == SceneController.Type.FriendHome || to == SceneController.Type.LeagueGarage)
            loadSetting = attachedObject as LoadSetting;
    }
	
	/// <summary>
	/// With an empty stack, this opens Entry in the Garage or LeagueGarage and Friend in
	/// FriendHome; other scenes get nothing. Otherwise it re-announces the current page as a change
	/// from Empty and leaves the stack untouched.
	/// </summary>
	public static void ToCurrentPage()
	{
		if (currentPage == PageType.Empty)
		{
            if (SceneController.current == SceneController.Type.Garage || SceneController.current == SceneController.Type.LeagueGarage)
                ToPage(PageType.Entry);
            else if (SceneController.current == SceneController.Type.FriendHome)
                ToPage(PageType.Friend);
		}
		else
		{
			if (delegateOnPageChange != null)
				delegateOnPageChange (PageType.Empty, currentPage);
		}
	}
	
	public static void DoneLoading()
	{
		// Load-done handlers run before the first page is announced.
		if (delegateOnLoadDone != null)
			delegateOnLoadDone();
		
		ToCurrentPage();

        AudioController.FadeBackgroundToGarage();
	}
	
	public static bool isOnMainPage { get { return currentPage == PageType.Entry;} }
	
	/// <summary>
	/// The stack must not be empty, since Stack.Pop throws InvalidOperationException; hasBackPage
	/// checks this. When the pop empties the stack, the handlers see a change to Empty and then the
	/// scene itself goes back.
	/// </summary>
	public static void Back()
	{
        var from = currentPage;
        _pageStack.Pop();
        var to = currentPage;

        delegateOnPageChange(from, to);

        if (to == PageType.Empty)
        {
            SceneController.Back();
        }
	}
	
	public static bool hasBackPage { get { return _pageStack.Count != 0; } }
	
	/// <summary>
	/// Returning to Entry discards unsaved design changes. The baseline for the later restore is
	/// recorded only when going from Entry to a design page. Leaving Main cancels the camera timer,
	/// and arriving at Main schedules CameraTravel after a delay of 5.
	/// </summary>
	private static void OnPageChanged(PageType from, PageType to)
	{
        if (to == PageType.Entry)
        {
            // car design
            CustomizeOrderRecoder.RestoreColorAndDecal();
            CustomizeOrderRecoder.RestoreLicenseText();
        }

        if(from == PageType.Entry && to == PageType.DesignColorAndDecal)
        {
            CarProfile displayCar = GarageController.displayCar;
            CustomizeOrderRecoder.RecordOlderStatus(displayCar.color, displayCar.decalId);
        }

        if (from == PageType.Entry && to == PageType.DesignLicense)
        {
            CustomizeOrderRecoder.RecordLicenseStatus(GarageController.displayCar.licenseText);
        }

        switch (from)
        {
            case PageType.Main:
                GameTimer.INSTANCE.Stop(autoCameraKey);
                break;
        }

        switch (to)
        {
            case PageType.Entry:
                break;
            case PageType.Main:
                {
                    GameTimer.INSTANCE.ExecuteDelay(() =>
                    {
                        ToPage(PageType.CameraTravel);
                    }, 5, autoCameraKey);
                }
                break;
            case PageType.Empty:
                break;

        }

    }

	public static void Clear()
	{
		_pageStack.Clear();
	}
	
	public static void Push(PageType page)
	{
		_pageStack.Push(page);
	}
	
	/// <summary>
	/// Replaces the top page with page. It pops the current page, pushes page and reports the change
	/// as (old top, page).
	/// </summary>
	public static void ToPageWithoutPushCurrent(PageType page)
	{
		var newPage = page;
		var oldPage = currentPage;
		// On an empty stack the old page reads as Empty and nothing is popped.
		if(_pageStack.Count > 0) _pageStack.Pop();
		_pageStack.Push(page);
		delegateOnPageChange(oldPage, newPage);
	}
	
	/// <summary>
	/// The handler receives (previous page, new page).
	/// </summary>
	public static void ToPage(PageType page)
	{
		// A page equal to the current top is ignored, so the stack never holds the same page twice
		// in a row and no event fires.
		if (currentPage == page)
			return;

		var newPage = page;
		var oldPage = currentPage;

		_pageStack.Push(page);
		
		delegateOnPageChange(oldPage, newPage);
	}

    /// <summary>
    /// Pushes in argument order, so the last argument becomes the current page, and no event fires.
    /// For example, ResetPages(Entry, Main) makes Main current, and Back then returns to Entry.
    /// </summary>
    public static void ResetPages(params PageType[] pages)
    {
        _pageStack.Clear();

        for (int i = 0; i < pages.Length; i++)
            _pageStack.Push(pages[i]);
    }

    public static void ResetTimerCountToCameraTravel()
    {
        GameTimer.INSTANCE.Restart(autoCameraKey);
    }
}
