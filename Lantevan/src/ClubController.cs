/*
 * Runs the player's club actions as static calls. Most actions show the networking dialog, send a
 * DRNetwork request and, in the callback, hide the dialog, update the shared club state in
 * ClubData, then raise ClubEvent notifications or this class's own events. The class also keeps
 * shared static state: the club chat list, an unread-message count, the club gift count and a flag
 * that is set while a leave request is pending. Init resets that state for a session, LeaveClub
 * resets it when the player leaves, and SetClubEvent registers the receiver that LeaveClub tells
 * to hide the club page.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GuildHelp;

/// <summary>
/// The player's side of clubs: create, edit, disband, join, leave and kick through the server,
/// the club chat, the club gift count and the weekly award. The club itself is held by ClubData.
/// </summary>
public class ClubController
{
	/// <summary>
	/// The menu's side of the club page.
	/// </summary>
	public interface IClubEvent
	{
		void OnClubHide();
	}

	/// <summary>
	/// Every ChatManager this class creates uses this capacity: the field initializer, Init and
	/// LeaveClub.
	/// </summary>
	private const int ChatCapacity = 20;

	public static event Action<ResponseGuildInfo> delegateOnJoinClubSuccessed;
	public static event Action<FriendInfo> delegateOnMemberAdd;
	public static event Action<FriendInfo> delegateOnMemberRemove;
	/// <summary>
	/// The club's bulletin was changed.
	/// </summary>
	public static event Action<string> delegateOnClaimUpdate;
	public static event Action<ChatMessage> delegateOnMessageReceived;
	/// <summary>
	/// Gifts to collect, and when the next one comes.
	/// </summary>
	public static event Action<int, DateTime> onGiftCountUpdate;

	private static ChatManager _chatManager = new ChatManager(ChatCapacity);
	private static IClubEvent _clubEvent;
	private static int _giftCnt;
	private static int _unreadCount;
	private static bool _inQuitTimer;

	/// <summary>
	/// Forwards ClubEvent's member add and remove events to this class's events. Each lambda reads
	/// the event when it fires, so handlers added after the static constructor ran still receive
	/// calls, and a null check skips the call when there are no handlers.
	/// </summary>
	static ClubController()
	{
		ClubEvent.onMemberAdd += member => { if (delegateOnMemberAdd != null) delegateOnMemberAdd(member); };
		ClubEvent.onMemberRemoved += member => { if (delegateOnMemberRemove != null) delegateOnMemberRemove(member); };
	}

	/// <summary>
	/// Refreshes the club from the init response, then starts the chat list, unread count and gift
	/// count over.
	/// </summary>
	public static void Init(ResponseInit initData)
	{
		ClubData.UpdateClub(initData.GuildInfo);
		_chatManager = new ChatManager(ChatCapacity);
		_unreadCount = 0;
		_giftCnt = 0;
	}

	public static void SetClubEvent(IClubEvent clubEvent)
	{
		_clubEvent = clubEvent;
	}

	/// <summary>
	/// Opens the club page.
	/// </summary>
	public static void Load()
	{
		MenuDirector.ToPage(MenuDirector.PageType.Club);
	}

	#region state

	public static bool available
	{
		get { return ClubData.isUnlocked; }
	}

	public static bool IsHasClub
	{
		get { return ClubData.myClub.hasClub; }
	}

	public static bool isInClub
	{
		get { return ClubData.myClub.hasClub; }
	}

	public static bool isMeClubOwner
	{
		// The && stops early, so rawGuildInfo is read only when hasClub is true.
		get { return ClubData.myClub.hasClub && ClubData.myClub.rawGuildInfo.GuildOwnerID == UserProfile.userId; }
	}

	/// <summary>
	/// Joining needs the owner's approval.
	/// </summary>
	public static bool IsValidation
	{
		get { return ClubData.myClub.hasClub && ClubData.myClub.rawGuildInfo.NeedPermit; }
	}

	public static int MaxClubMember
	{
		get { return ClubData.myClub.memberCapacity; }
	}

	public static MyClubWrapper CurrentClub
	{
		get { return ClubData.myClub; }
	}

	public static GuildInfo CurrentRequest
	{
		get { return ClubData.myClub.rawGuildInfo; }
	}

	public static ClubWeeklyRankWrapper MyClubRank
	{
		get { return ClubData.weeklyRank; }
	}

	/// <summary>
	/// True while a leave request is on its way.
	/// </summary>
	public static bool InQuitTimer
	{
		get { return _inQuitTimer; }
	}

	public static int giftCnt
	{
		get { return _giftCnt; }
		set { _giftCnt = value; }
	}

	public static int unreadCount
	{
		get { return _unreadCount; }
	}

	#endregion

	#region club

	/// <summary>
	/// Below VIP 2 creating costs gold (the price dialog checked the balance before the create
	/// page opened).
	/// </summary>
	public static void CreateClub(string clubName, int logoID)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestCreateGuild(clubName, logoID, (ResponseGuildInfo rsp) =>
		{
			DialogManager.HideNetworking();
			if (rsp.GuildInfo == null)
			{
				DialogManager.LoadWarningDialogWithOnlyOk(StringConfig.GetString("DialogCreateClubFailed"));
				return;
			}
			// Gold is taken off locally only after the server has returned a club. A failed create
			// changes no balance, and VIP level 2 or higher pays nothing here.
			if (UserProfile.vipLevel < 2)
			{
				UserProfile.gold -= EconomyData.createClubCost;
			}
			// ClubData is updated before the notifications, so listeners read the new club.
			ClubData.UpdateClub(rsp);
			ClubEvent.NotifyClubCreateSuccess();
			ClubEvent.NotifyClubUpdate();
			ClubDirector.Back();
		});
	}

	public static void SaveEditor(Action onDone, string bulletin, bool needPermit, int logoID, ReputationLevel limitLevel)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestConfigGuild(bulletin, needPermit, logoID, limitLevel, (ResponseStatus rsp) =>
		{
			DialogManager.HideNetworking();
			// The cached GuildInfo is patched with the values just sent, not fetched again.
			// delegateOnClaimUpdate fires with the bulletin even when it did not change.
			GuildInfo info = ClubData.myClub.rawGuildInfo;
			info.Proclaim = bulletin;
			info.NeedPermit = needPermit;
			info.LogoId = (short)logoID;
			info.BaseRepuLevel = limitLevel;
			if (delegateOnClaimUpdate != null) delegateOnClaimUpdate(bulletin);
			ClubEvent.NotifyClubUpdate();
			if (onDone != null) onDone();
		});
	}

	public static void SaveLogo(int logoID, Action onDone)
	{
		GuildInfo info = ClubData.myClub.rawGuildInfo;
		// Resends the current bulletin, approval setting and level limit, so only the logo
		// changes.
		SaveEditor(onDone, info.Proclaim, info.NeedPermit, logoID, info.BaseRepuLevel);
	}

	public static void DeleteClub()
	{
		DialogManager.LoadWarningDialog(StringConfig.GetString("ClubDisbandSure"), () =>
		{
			DialogManager.ShowNetworking();
			DRNetwork.RequestDeleteGuild((ResponseStatus rsp) =>
			{
				DialogManager.HideNetworking();
				// Disbanding ends in the same local cleanup as leaving.
				LeaveClub();
			});
		});
	}

	public static void ExitClub()
	{
		DialogManager.LoadWarningDialog(StringConfig.GetString("ClubLeaveSure"), () =>
		{
			// The flag is set before the request and cleared in its callback, so InQuitTimer is
			// true only between the confirmation and the server's response.
			_inQuitTimer = true;
			DialogManager.ShowNetworking();
			DRNetwork.RequestQuitGuild((ResponseStatus rsp) =>
			{
				DialogManager.HideNetworking();
				_inQuitTimer = false;
				LeaveClub();
			});
		});
	}

	private static void LeaveClub()
	{
		// The local club is reset before ClubEvent.NotifyClubUpdate, so listeners see no club, and
		// only then is the page hidden. The unread count is kept.
		ClubData.myClub.Reset();
		_chatManager = new ChatManager(ChatCapacity);
		_giftCnt = 0;
		ClubEvent.NotifyClubUpdate();
		if (_clubEvent != null)
		{
			_clubEvent.OnClubHide();
		}
	}

	public static void JoinClub(int clubID)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestJoinGuild(clubID, OnJoinResponse);
	}

	public static void QuickJoinClub()
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestQuickJoinGuild(OnJoinResponse);
	}

	/// <summary>
	/// A club that needs approval only records the application.
	/// </summary>
	private static void OnJoinResponse(ResponseJoinGuild rsp)
	{
		DialogManager.HideNetworking();
		// A response that did not join, or that lacks either level of guild info, is treated as an
		// application waiting for approval. For example, a club that needs approval returns Joined
		// false, and the player sees the "application sent" message.
		if (!rsp.Joined || rsp.GuildInfo == null || rsp.GuildInfo.GuildInfo == null)
		{
			DialogManager.LoadWarningDialogWithOnlyOk(StringConfig.GetString("DialogClubApplySent"));
			return;
		}
		ClubData.UpdateClub(rsp.GuildInfo);
		if (delegateOnJoinClubSuccessed != null) delegateOnJoinClubSuccessed(rsp.GuildInfo);
		ClubEvent.NotifyClubUpdate();
	}

	public static void KickMember(int userID)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestKickGuildMember(userID, (ResponseGuildUnknowUser rsp) =>
		{
			DialogManager.HideNetworking();
			// Only the local member list is changed, and only after the server has answered.
			ClubData.myClub.RemoveMember(userID);
		});
	}

	/// <summary>
	/// Admits (permit) or turns down a request to join the club; either way it leaves the pending
	/// list.
	/// </summary>
	public static void PermitJoin(FriendInfo applicant, bool permit)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestPermitJoinGuild(applicant.UserId, permit, (ResponseStatus rsp) =>
		{
			DialogManager.HideNetworking();
			// The applicant leaves the pending list whether admitted or refused, and joins the
			// members only when permit is true.
			ClubData.myClub.RemovePending(applicant);
			if (permit)
			{
				ClubData.myClub.AddMember(applicant);
			}
		});
	}

	/// <summary>
	/// onDone gets the club; a club that does not exist shows a warning instead.
	/// </summary>
	public static void SearchClub(int clubID, Action<GuildInfo> onDone)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestQueryGuild(clubID, (ResponseGuildInfo rsp) =>
		{
			DialogManager.HideNetworking();
			if (rsp.GuildInfo == null)
			{
				DialogManager.LoadWarningDialogWithOnlyOk(StringConfig.GetString("DialogClubIDInvalid"));
				return;
			}
			// onDone is called without a null check, so callers must pass one. It receives only a
			// club that was found.
			onDone(rsp.GuildInfo);
		});
	}

	public static void ShowClubInfo(int clubID)
	{
		// A found club is passed on to ClubEvent.NotifySelectClubInRank.
		SearchClub(clubID, ClubEvent.NotifySelectClubInRank);
	}

	#endregion

	#region award and gifts

	public static void CollectClubAward(Action onDone)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestCollectGuildAward((ResponseCollectGuildAward rsp) =>
		{
			DialogManager.HideNetworking();
			// The server's totals replace the local balances; they are not added to them.
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			ClubData.hasAward = false;
			ClubEvent.NotifyOnCollectAwardDone();
			if (onDone != null) onDone();
		});
	}

	/// <summary>
	/// Leaves a finished season without an award to collect.
	/// </summary>
	public static void ExitClubAward(Action onDone)
	{
		// Clears the award flag locally and sends no request.
		ClubData.hasAward = false;
		ClubEvent.NotifyOnCollectAwardDone();
		if (onDone != null) onDone();
	}

	public static void RefreshClubGiftCnt()
	{
		// Returns silently when not in a club, and no networking dialog is shown for this request.
		if (!ClubData.myClub.hasClub)
		{
			return;
		}
		DRNetwork.RequestClubGiftCount(ClubData.myClub.ID, (RspGuildIapGiftCnt rsp) =>
		{
			_giftCnt = rsp.Count;
			// RemainTime is read as seconds from now. For example, Count 2 with RemainTime 90
			// gives listeners 2 and the local time one and a half minutes ahead.
			if (onGiftCountUpdate != null) onGiftCountUpdate(_giftCnt, DateTime.Now.AddSeconds(rsp.RemainTime));
		});
	}

	#endregion

	#region chat

	public static ChatManager chatManager
	{
		get { return _chatManager; }
	}

	public static ChatManager ChatMessageList
	{
		get { return _chatManager; }
	}

	/// <summary>
	/// The club's chat channel is its id.
	/// </summary>
	public static void SendChat(string text)
	{
		if (!ClubData.myClub.hasClub)
		{
			return;
		}
		// The topic name is the club ID as text, so club 1234 chats on topic "1234".
		DRNetwork.SendToTopic(ClubData.myClub.ID.ToString(), text, IMMessageType.TopicMesage);
	}

	public static void PublishTopicMessage(IMMessage im)
	{
		ChatMessage msg = GlobalChatController.ToChatMessage(im);
		_chatManager.AddLast(msg);
		// Each incoming message adds one; only Init sets the count back to zero.
		_unreadCount++;
		if (delegateOnMessageReceived != null) delegateOnMessageReceived(msg);
	}

	#endregion
}
