using System;
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GuildHelp;

/// <summary>
/// Static controller for club favors: asking clubmates to speed up an upgrade, helping them, and
/// tracking the unread count of mates' requests.
/// </summary>
public class ClubFavorController : MonoBehaviour
{
    public const string UUID_ClubHelp = "clubHelp";
		
	private static int _unreadMsg = 0;
		
	/// <summary>
	/// Starts at MinValue so the first favor received always shows a toast.
	/// </summary>
	private static    DateTime _lastReceiveTimestamp = DateTime.MinValue;
	
	/// <summary>
	/// Last mates list from the server; GiftHelp sends it back as is, so it is null until a list or
	/// help response arrives.
	/// </summary>
	private static   List<StoreGuildHelpBean> matesBeanList;
	
    public static Action<int> delegateOnMsgChange;

    public static event Action delegateOnHelp;
	
	public static event Action delegateOnShow;
	
	public static event Action<RspGuildHelpList> delegateOnUpdateMyHelpList;
	
	public static event Action<List<StoreGuildHelpBean>, int> delegateOnUpdateMatesHelpList;
	
	/// <summary>
	/// Resets per-session state from the login data; the mates list is dropped so a stale one is
	/// never sent.
	/// </summary>
	public static void Setup(ResponseInit initData)
	{
		_unreadMsg = initData.TotalMatesNeedCnt;
		
		matesBeanList = null;
		
		_lastReceiveTimestamp = DateTime.MinValue;
	}
	
	private static void ShowNeedClubDialog()
	{
        NeedClubDialog dlg = DialogManager.LoadDialog<NeedClubDialog>();
        dlg.Setup(new NeedClubDialogSetting()
        {
            onJoin = () =>
            {
                // From the menu scene only the page changes; otherwise the stack is set first so
                // the menu scene opens on the club page.
                if (SceneController.current == SceneController.Type.Menu)
                {
                    MenuDirector.ToPage(MenuDirector.PageType.Club, true);
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Club);
                }
                else
                {
                    MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Club);
                    SceneController.ToScene(SceneController.Type.Menu, loadType: SceneLoadType.Scene);
                    SceneController.ResetStack(SceneController.Type.Menu);
                }
            },
            onLater = () =>
            {
                
            }
        });
        dlg.Show();
	}
	
	/// <summary>
	/// Without a club the join dialog is shown and onDone is never called.
	/// </summary>
	public static void WantFavor(Action onDone)
	{
        if (!ClubData.myClub.hasClub)
        {
            ShowNeedClubDialog();
            return;
        }
        DialogManager.ShowNetworking();
        // The deliver is looked up before the request so the callback marks the upgrade that was
        // current when help was asked.
        UpgradeController.Deliver deliver = UpgradeController.FindDeliver(GarageController.myCar.uuid, 
                                                                         GarageController.currentAssembly);
        DRNetwork.RequestWantGuildHelp(
            ClubData.myClub.ID, GarageController.myCar.uuid, GarageController.currentAssembly, GarageController.currentAssemblyLevel + 1,
            delegate(RspWantGuildHelp rsp)
            {
                DialogManager.HideNetworking();
                deliver.isSendFavor = true;
                onDone();
            });
	}
	
	/// <summary>
	/// Listeners are notified before the request, not after the server answers.
	/// </summary>
	public static void GiveHelp()
	{
		//send notification
		if (delegateOnHelp != null)
            delegateOnHelp();
		
		int guildID = ClubData.myClub.ID;
		List<StoreGuildHelpBean> matesBeanList = ClubFavorController.matesBeanList;
		
		DRNetwork.RequestGiveClubFavor(guildID, matesBeanList, delegate(RspGiveGuildHelp rsp)
		{
			// Currency is taken from the server totals rather than adjusted locally.
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			//update mate list
			unreadMsg = rsp.TotalMatesNeedCnt;
			
			UpdateMatesHelpList(rsp.MatesBeanList, rsp.TotalAwardCash);
            AudioController.Play("taskAward");
		});
	}
	
	public static void ShowFavor()
	{
		if (delegateOnShow != null)
			delegateOnShow();
	}
	
	private static void UpdateMatesHelpList(List<StoreGuildHelpBean> matesList, int totalAwardCash)
	{
		ClubFavorController.matesBeanList = matesList;

		if (ClubFavorController.delegateOnUpdateMatesHelpList != null)
			ClubFavorController.delegateOnUpdateMatesHelpList(matesList, totalAwardCash);
	}
		
	public static void LoadFavorPanel()
	{
		int guildID = ClubData.myClub.ID;
		
		DRNetwork.RequestClubHelpList(guildID, delegate(RspGuildHelpList rsp)
		{
			unreadMsg = rsp.TotalMatesNeedCnt;
			
			//update my list
			UpdateMyHelpList(rsp);
			
			//update mates list
			UpdateMatesHelpList(rsp.MatesNeeds, rsp.TotalAwardCash);
		});
	}
	
	private static void UpdateMyHelpList(RspGuildHelpList rsp)
	{
		//init my help
		if (ClubFavorController.delegateOnUpdateMyHelpList != null)
			ClubFavorController.delegateOnUpdateMyHelpList(rsp);
	}
	
	public static void UnloadFavorPanel()
	{
        DialogManager.UnloadDialog<ClubFavorsDialog>();		
	}
	
	/// <summary>
	/// NewDuration is in milliseconds; 90000 becomes 90 seconds of remaining upgrade time.
	/// </summary>
	public static void ReceiveFavor(PublishAssemblySpeedUp favor)
	{
		UpgradeController.UpdateDeliverTime(favor.MateBean.CarUuid, 
			                                favor.MateBean.Assembly, 
			                                ((float)favor.NewDuration) / 1000f);
//recive the help		
		if(DateTime.Now - _lastReceiveTimestamp > TimeSpan.FromSeconds(30.0))
		{	
			TopNotificationController.PushToast(string.Format(StringConfig.GetString("HelpHelpSucess"), favor.HelperName));
			_lastReceiveTimestamp = DateTime.Now;
		}
	}

    public static void ReceiveWantHelp(PublishWantGuildHelp want)
    {
        string toastStr = string.Format(StringConfig.GetString("HelpAskForHelp"), want.SimpleBean.UserName);
        TopNotificationController.PushToast(toastStr, 
            delegate
            {
                // Tab 2 is selected so the club screen opens on the help list.
                ClubData.tabIndexWhenShow = 2;
                if (SceneController.current != SceneController.Type.Menu)
                {
                    SceneController.ToScene(SceneController.Type.Menu, loadType: SceneLoadType.Scene);
                    SceneController.ResetStack(SceneController.Type.Menu);
                }
                else
                {
                    MenuDirector.ToPage(MenuDirector.PageType.Club, true);
                }

                MenuDirector.ResetStack(MenuDirector.PageType.Main, MenuDirector.PageType.Club);

                // Removes any other help toasts once the player has gone to answer one.
                TopNotificationController.ClearToast(ClubFavorController.UUID_ClubHelp);
            },
            UUID_ClubHelp);
		
		// Counted locally until the next server list overwrites it.
		++unreadMsg;
    }
	
	public static int unreadMsg
	{
		set
		{
			// Listeners get the new value before the field changes, so reading unreadMsg inside
			// the handler still returns the old count.
			if (ClubFavorController.delegateOnMsgChange != null)
                ClubFavorController.delegateOnMsgChange(value);
			
			_unreadMsg = value;
		}
		get
		{
			return _unreadMsg;
		}
	}
	
	public static void Clear()
	{
		unreadMsg = 0;
	}
}
