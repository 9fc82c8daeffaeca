using System;

/// <summary>
/// The friend tip marks: a message or friend request came in, or unread messages were read. The
/// private messages and their unread marks are ChatController's.
/// </summary>
public static class PrivateChatController
{
	/// <summary>
	/// A message or friend request came in, or unread messages were read: tip marks refresh.
	/// </summary>
	public static event Action eventOnFriendEvent;

	public static bool hasMsgUnRead
	{
		get { return UnreadMessageController.unreadCount > 0; }
	}

	public static void ReceiveFriendEvent()
	{
		if (eventOnFriendEvent != null)
		{
			eventOnFriendEvent();
		}
	}
}
