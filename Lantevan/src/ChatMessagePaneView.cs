using UnityEngine;
using System;

/// <summary>
/// The message list of the one-to-one chat. Each message is a row with the sender's avatar and
/// name: the player's own, or the friend being chatted with. The list keeps the newest message in
/// view and drops the oldest past GlobalChatController.MAX_ITEM.
/// </summary>
public class ChatMessagePaneView : MonoBehaviour
{
	public GameObject PrefabChatMessageItem;
	public UIPortraitListDefaultController chatMessageList;
	public float occupySizeY;

	[SerializeField]
	private Sprite PanelMiddle;

	private bool _uiFitOk = false;

	void Awake()
	{
		chatMessageList.container.delegateOnChildRemoved += new Action<UIContainerItem>(OnContainerItemRemoved);
		chatMessageList.delegateOnMoveStart += delegate(TouchWrapper touchWrapper) {
			for (int i = 0; i < chatMessageList.container.Count; ++i)
			{
				chatMessageList.container[i].BroadcastMessage("NotifyTouchUp", touchWrapper, SendMessageOptions.DontRequireReceiver);
			}
		};
	}

	void OnDestroy()
	{
		chatMessageList.container.delegateOnChildRemoved -= new Action<UIContainerItem>(OnContainerItemRemoved);
	}

	void OnContainerItemRemoved(UIContainerItem child)
	{
		Destroy(child.gameObject);
	}

	public void AddChatMessageItem(string content, bool self)
	{
		CommonChatMessageItemView item = (Instantiate(PrefabChatMessageItem) as GameObject).GetComponent<CommonChatMessageItemView>();
		item.transform.parent = chatMessageList.transform;
		item.transform.localPosition = new Vector3(0, 0, 4);
		item.SetItemWidth(540);
		if (self)
		{
			item.SetNameAndClub(UserProfile.playerName, null);
			item.avatarView.SetAvatarID(UserProfile.avatarId);
		}
		else
		{
			Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo friend = SocialController.FindFriendByUserID(ChatController.ChattingTarget);
			if (friend != null)
			{
				item.SetNameAndClub(friend.Name, friend.GuildName);
				item.avatarView.SetAvatarID((int)friend.AvatarId, friend.UserId, friend.AvatarUrl);
				item.avatarView.vipLevel = friend.VipLevel;
			}
		}
		item.message = content;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		if (chatMessageList.container.Count >= GlobalChatController.MAX_ITEM)
		{
			chatMessageList.container.RemoveItem(chatMessageList.container[0]);
		}
		chatMessageList.container.AddItem(item);
		chatMessageList.list.progress = 1f;
	}

	public void RemoveChatMessageItems()
	{
		chatMessageList.container.RemoveAll();
	}

	/// <summary>
	/// Stretches the panel and the list to the screen height left over by occupySizeY; only the
	/// first call does it.
	/// </summary>
	public void UIBackgroundFitForList()
	{
		if (_uiFitOk)
			return;
		_uiFitOk = true;
		float scaleY = (Camera2D.instance.camera.orthographicSize * 2 - occupySizeY) / PanelMiddle.rectangle.Size.y;
		Vector3 localScale = PanelMiddle.transform.localScale;
		PanelMiddle.transform.localScale = new Vector3(localScale.x, localScale.y * scaleY, localScale.z);
		Vector2 listSize = chatMessageList.rectangle.Size;
		chatMessageList.rectangle.Size = new Vector2(listSize.x, listSize.y * scaleY);
		chatMessageList.list.Layout();
	}
}
