/*
 * Scrolling club chat list that turns protocol ChatMessage objects into row views.
 * AddChatMessageItem builds a row, fills in sender details or placeholders, wires up profile
 * opening and translation, and hands the row to LayoutItemForAdd. LayoutItemForAdd removes the
 * oldest row once the container holds GlobalChatController.MAX_ITEM rows. _chatMessages mirrors
 * the rows in insertion order for lookup by ID, and rows removed from the container are destroyed
 * through its removal event. UIBackgroundFitForList stretches the middle panel and the list to the
 * screen height, once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubChatMessagePanelView : MonoBehaviour
{
	public GameObject PrefabClubChatMessageItem;
	public UIPortraitListDefaultController clubChatMessageList;
	/// <summary>
	/// Alternates row backgrounds; it flips after each added row.
	/// </summary>
	bool _changeColor = false;

	List<ClubChatMessageItemView> _chatMessages = new List<ClubChatMessageItemView>();
	[SerializeField]
	private Sprite PanelMiddle;
	public float occupySizeY;
	private float _panelScaleYForListLayout=1;
	private bool _uiFitOk=false;

	void Awake()
	{
		// Destroys the row object whenever RemoveItem or RemoveAll takes it out of the container.
		clubChatMessageList.container.delegateOnChildRemoved += new Action<UIContainerItem>(OnContainerItemRemoved);
		// Releases touches held on avatars when scrolling starts; rows without a receiver are
		// skipped silently.
		clubChatMessageList.delegateOnMoveStart += delegate(TouchWrapper touchWrapper) {
			for (int i = 0; i < clubChatMessageList.container.Count; ++i)
			{
				clubChatMessageList.container[i].BroadcastMessage("NotifyTouchUp", touchWrapper, SendMessageOptions.DontRequireReceiver);
			}
		};
	}

	void OnContainerItemRemoved(UIContainerItem child)
	{
		GameObject.Destroy(child.gameObject);
	}

    public void AddChatMessageItem(ChatMessage msg)
    {
		Lantevan.JallaBex.Protocol.Common.IMUser sender = msg.Sender;
        long id =  msg._id;
        string message = msg.Message;
        
        ClubChatMessageItemView item = (Instantiate(PrefabClubChatMessageItem) as GameObject).GetComponent<ClubChatMessageItemView>();
		item.ID = id;
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        // The message carries no send time; MinValue hides the stamp.
        item.Time = DateTime.MinValue;
        item.Roller = _changeColor;
		_changeColor = !_changeColor;

		// A missing sender shows "unknown", glory 0, VIP 0 and a loading avatar.
		if (sender == null)
		{
			item.gloryView.GloryLevel = 0;
			item.UserName = "unknown";
			item.Avatar.ShowLoadingCircle();
			item.Avatar.vipLevel = 0;
		}
		else
		{
			item.gloryView.reputationLevel = sender.RepuLevel;
			item.UserName = sender.Name;
			item.Avatar.SetAvatarID((int)sender.PortraitId, msg.SenderID, sender.Logo);
			item.Avatar.vipLevel = sender.VipLv;
		}

        // Clicking the avatar opens the sender's profile with a guild-talk report entry that
        // carries this message.
        item.Avatar.touchableObject.SetClickEvent(delegate {
			ProfileViewController.LoadPlayerProfileDialog(
				msg.SenderID, 
				true,
				null,
				new ReportInfo(Lantevan.Jallabex.Protocol.Manage.ImpeachType.GuildTalk, msg.Message));
		});
        item.Message = message;
        TranslateBtnView translateBtn = item.translateBtn;
        // A translation replaces the text, which changes the row height, so the list is laid out
        // again.
        translateBtn.SetupTranslateEvent(message, delegate(string translate) {
            item.Message = translate;
        	clubChatMessageList.list.Layout(); 
        });
		// The button shows unless the sender's ID equals the system ID as a string; a null sender
		// also gets it.
		if (sender == null || sender.ID != GameConstant.SYSTEM_ID.ToString())
        {
            translateBtn.Show();
        }
        LayoutItemForAdd(item);
    }

	public ClubChatMessageItemView FindMessageViewByID(long id)
	{
		for (int i = 0; i < _chatMessages.Count; ++i)
		{
			if (_chatMessages[i].ID == id)
			{
				return _chatMessages[i];
			}
		}
		return null;
	}

    public void RemoveChatMessageItems()
    {
		_chatMessages.Clear();
        clubChatMessageList.container.RemoveAll();
    }

	public void RemoveChatMessageItem(ClubChatMessageItemView item)
	{
		_chatMessages.Remove(item);
		clubChatMessageList.container.RemoveItem(item);
	}

    void LayoutItemForAdd(ClubChatMessageItemView item)
    {
        item.transform.parent = clubChatMessageList.transform;
        item.transform.localPosition = new Vector3(0, 0, 4);
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        // Holds the list at MAX_ITEM rows. For example, with MAX_ITEM 50 and 50 rows present, the
        // oldest row is removed before the 51st is added.
        if (clubChatMessageList.container.Count >= GlobalChatController.MAX_ITEM)
		{
			RemoveChatMessageItem(_chatMessages[0]);
		}
		_chatMessages.Add(item);
		clubChatMessageList.container.AddItem(item);
        clubChatMessageList.list.progress = 1f;
    }
	
	public void UIBackgroundFitForList()
	{
		if (!_uiFitOk)
		{
			_uiFitOk = true;

			// Same stretch rule as the buddy panel: (2 × orthographicSize − occupySizeY) / panel
			// height.
			_panelScaleYForListLayout = (SingletonMonoBehaviour<Camera2D>.instance.camera.orthographicSize * 2 - occupySizeY) / PanelMiddle.rectangle.Size.y;

			Vector3 localScale = PanelMiddle.transform.localScale;
			PanelMiddle.transform.localScale = new Vector3(localScale.x, localScale.y * _panelScaleYForListLayout, localScale.z);
			Vector2 buddySize = clubChatMessageList.rectangle.Size;
			clubChatMessageList.rectangle.Size = new Vector2(buddySize.x, buddySize.y * _panelScaleYForListLayout);

			clubChatMessageList.list.Layout();
        }
    }
}
