using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// 公会事件
/// </summary>
public class ClubEvent{

	#region Event

	/// <summary>
	/// 排名更新
	/// </summary>
	public static event Action onRankUpdate;

	/// <summary>
	/// 公会成员被移除
	/// </summary>
	public static event Action<FriendInfo> onMemberRemoved;

	/// <summary>
	/// 公会成员被加入
	/// </summary>
	public static event Action<FriendInfo> onMemberAdd;

	/// <summary>
	/// 公会等待成员列表被移除
	/// </summary>
	public static event Action<FriendInfo> onPendingRemoved;

	/// <summary>
	/// 公会等待成员列表被添加
	/// </summary>
	public static event Action<FriendInfo> onPendingAdd;

	/// <summary>
	/// 公会信息被更新
	/// </summary>
	public static event Action onClubUpdate;

	/// <summary>
	/// 公会创建成功
	/// </summary>
	public static event Action onClubCreateSuccess;

	/// <summary>
	/// 被领取公会奖励
	/// </summary>
	public static event Action onCollectAwardDone;

	/// <summary>
	/// 选择了一家公会
	/// </summary>
	public static event Action<GuildInfo> onClubSelectedInRank;

	/// <summary>
	/// 公会显示
	/// </summary>
	public static event Action onClubPanelShow;

	#endregion

	#region Method

	/// <summary>
	/// 排名更新通知
	/// </summary>
	public static void NotifyRankUpdate()
	{
		// Each Notify method checks for null because invoking an event with no subscribers throws.
		if(onRankUpdate != null)
		{
			onRankUpdate();
		}
	}

	/// <summary>
	/// 成员被移除通知
	/// </summary>
	/// <param name="info">玩家信息.</param>
	public static void NotifyOnMemberRemoved(FriendInfo info)
	{
		if(onMemberRemoved != null)
		{
			onMemberRemoved(info);
		}
	}

	/// <summary>
	/// 成员被添加
	/// </summary>
	/// <param name="info">Info.</param>
	public static void NotifyOnMemberAdd(FriendInfo info)
	{
		if(onMemberAdd != null)
		{
			onMemberAdd(info);
		}
	}

	/// <summary>
	/// 等待成员被移除通知
	/// </summary>
	/// <param name="info">Info.</param>
	public static void NotifyOnPendingRemoved(FriendInfo info)
	{
		if(onPendingRemoved != null)
		{
			onPendingRemoved(info);
		}
	}

	/// <summary>
	/// 等待成员被添加通知
	/// </summary>
	/// <param name="info">Info.</param>
	public static void NotifyOnPendingAdd(FriendInfo info)
	{
		if(onPendingAdd != null)
		{
			onPendingAdd(info);
		}
	}

	/// <summary>
	/// Notifies the on collect award done.
	/// </summary>
	public static void NotifyOnCollectAwardDone()
	{
		if(onCollectAwardDone != null)
		{
			onCollectAwardDone();
		}
	}

	/// <summary>
	/// Notifies the select club in rank.
	/// </summary>
	/// <param name="info">Info.</param>
	public static void NotifySelectClubInRank(GuildInfo info)
	{
		// Passes the guild info of the club picked in the ranking to all listeners.
		if(onClubSelectedInRank != null)
		{
			onClubSelectedInRank(info);
		}
	}

	/// <summary>
	/// 公会更新通知
	/// </summary>
	public static void NotifyClubUpdate()
	{
		if(onClubUpdate != null)
		{
			onClubUpdate();
		}
	}

	/// <summary>
	/// 公会创建成功
	/// </summary>
	public static void NotifyClubCreateSuccess()
	{
		if(onClubCreateSuccess != null)
		{
			onClubCreateSuccess();
		}
	}

	/// <summary>
	/// 公会界面显示
	/// </summary>
	public static void NotifyClubPanelShow()
	{
		if(onClubPanelShow != null)
		{
			onClubPanelShow();
		}
	}
	#endregion
}
