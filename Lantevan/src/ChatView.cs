/*
 * Chat screen that connects the text input, the send button, the buddy panel and the message panel
 * to ChatController. Awake subscribes to the input filters, to buddy selection and to the
 * controller's message events, and OnDestroy removes those subscriptions. Start fits both panels
 * to the screen and then builds the buddy list. Showing the view, or selecting a buddy, refills
 * the message panel from the controller's history for the current target. The display filter greys
 * out the send button while the input is empty and trims the shown text from the left so it fits
 * the box.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ChatView : MonoBehaviour
{
	public UITextInput messageBar;
	public Sprite sendMessageBtn;
	public BuddyPanelView buddyPanel;
	[SerializeField] ChatMessagePaneView chatMessagePanel;
	[SerializeField] TouchableObject _background;

	void Awake()
	{
		_background.SetDownEvent(() => true);
		// Plays the sound, sends to the current target, then clears the input and deactivates it.
		sendMessageBtn.touchableObject.SetClickEvent(delegate() {
			audio.Play();
			ChatController.Send(messageBar.text);
			messageBar.text = string.Empty;
			messageBar.active = false;
		});
		buddyPanel.delegateOnItemSelected += new Action<int>(OnItemSelected);
		messageBar.delegateOnTextFilte += new Func<string, string>(OnTextFilter);
		messageBar.delegateOnDisplayTextFilte += new Func<string, string>(OnDisplayTextFilter);
		// These static events outlive this view, so OnDestroy removes the handlers.
		ChatController.delegateOnMessageReceivedInCurrentChat 
			+= new Action<ChatController.ChatMessage>(OnMessageReceivedInCurrentChat);
		ChatController.delegateOnMessageReceivedInOtherChat += new Action<int, string>(OnMessageReceivedInOtherChat);
	    
        messageBar.defaultText = StringConfig.GetString("DesInputYourMessage");
    }

    void Start()
	{
		chatMessagePanel.UIBackgroundFitForList();
		buddyPanel.UIBackgroundFitForList();
		
		GenerateBuddys();
	}

	/// <summary>
	/// Removing a newly built delegate works because delegates for the same method on the same
	/// instance compare equal.
	/// </summary>
	void OnDestroy()
	{
		ChatController.delegateOnMessageReceivedInCurrentChat
			-= new Action<ChatController.ChatMessage>(OnMessageReceivedInCurrentChat);
		ChatController.delegateOnMessageReceivedInOtherChat -= new Action<int, string>(OnMessageReceivedInOtherChat);
		buddyPanel.delegateOnItemSelected -= new Action<int>(OnItemSelected);
		messageBar.delegateOnTextFilte -= new Func<string, string>(OnTextFilter);
		messageBar.delegateOnDisplayTextFilte -= new Func<string, string>(OnDisplayTextFilter);
	}

	/// <summary>
	/// Caps stored input at 256 characters; a 300-character paste keeps its first 256.
	/// </summary>
	string OnTextFilter(string text)
	{
		if (text.Length > 256)
		{
			text = text.Substring(0, 256);
		}
		return text;
	}

	/// <summary>
	/// Alpha is 0.3 only for empty, inactive input. The send button is greyed and untouchable while
	/// the text is empty.
	/// </summary>
	string OnDisplayTextFilter(string text)
	{
		if (messageBar.text.Length == 0 && !messageBar.active)
		{
			messageBar.textSprite.textMesh.alpha = 0.3f; 
		}
		else
		{
			messageBar.textSprite.textMesh.alpha = 1f;
		}
		if (messageBar.text.Length == 0)
		{
			sendMessageBtn.ChangeShaderTo("DragRacing/GreyScale");
			sendMessageBtn.touchableObject.isTouchAble = false;
		}
		else
		{
			sendMessageBtn.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			sendMessageBtn.touchableObject.isTouchAble = true;
		}
		// Box width in local units, compared with the text width scaled by the font's x scale.
		float inputFiled = 400;
		float fontScale = messageBar.textSprite.transform.localScale.x;
		messageBar.textSprite.text = text;
		//WARNING: time consuming
		int index = 0;
		while (messageBar.textSprite.CalculateWidth(index, text.Length - index) * fontScale > inputFiled) index++;
		return text.Substring(index, text.Length - index);
	}

	/// <summary>
	/// Adds an item for each history user who is still a friend. firstID ends as the last such ID
	/// in key order, or -1 if there is none.
	/// </summary>
	void GenerateBuddys()
	{
		int firstID = -1;
		foreach (int id in ChatController.ChattingUsers)
		{
			FriendInfo friend = SocialController.FindFriendByUserID(id);
			if (friend != null)
			{
				buddyPanel.AddBuddyItem(friend).Unread = UnreadMessageController.HasChatUnread(id);
				firstID = id;
			}
		}
		// With no target set, the chat opens with the last friend added, which may be -1.
		if (ChatController.ChattingTarget <= 0)
		{
			ChatController.ChatTo(firstID);
		}
		// Nothing is selected when the target is not a friend, because MoveItemToFront then returns null.
		var targetItem = buddyPanel.MoveItemToFront(SocialController.FindFriendByUserID(ChatController.ChattingTarget));
		if (targetItem != null)
		{
			targetItem.Select();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		BackController.releaseFlag = false;
	}

	/// <summary>
	/// Switches the target, then replays its whole history into a cleared panel, in order.
	/// </summary>
	void OnItemSelected(int id)
	{
		ChatController.ChatTo(id);
		chatMessagePanel.RemoveChatMessageItems();
		var iter = ChatController.GetCurrentChatMessageIterator();
		while(iter.MoveNext())
		{
			chatMessagePanel.AddChatMessageItem(iter.Current.content, iter.Current.self);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		transform.localPosition = new Vector3(0, - 55, -10);
		chatMessagePanel.RemoveChatMessageItems();
		var iter = ChatController.GetCurrentChatMessageIterator();
		while(iter.MoveNext())
		{
			chatMessagePanel.AddChatMessageItem(iter.Current.content, iter.Current.self);
		}
		OnShowEnd();
	}

	void OnMessageReceivedInCurrentChat(ChatController.ChatMessage mesg)
	{
		chatMessagePanel.AddChatMessageItem(mesg.content, mesg.self);
		audio.Play();
	}

	/// <summary>
	/// Brings the sender's item to the front, creating it if needed, and marks it unread.
	/// </summary>
	void OnMessageReceivedInOtherChat(int userId, string message)
	{
		buddyPanel.MoveItemToFront(SocialController.FindFriendByUserID(userId)).Unread = true;
	}

	void OnShowEnd()
	{
		buddyPanel.buddyList.container.UpdateChildrensTouchClipBounds();
		chatMessagePanel.chatMessageList.container.UpdateChildrensTouchClipBounds();
	}
}
