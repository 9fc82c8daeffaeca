/*
 * Keeps the friend request list in step with SocialController. Each pending add or removal event
 * rebuilds the whole list, but only while the panel is active, and Show rebuilds it on opening.
 * OnContainerItemRemoved destroys the game object of any item the container reports as removed.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The request tab of the social view: the friend requests the player has received (loaded at
/// logon), each with accept and refuse. The list follows requests arriving and being answered.
/// </summary>
public class RequestPanelView : MonoBehaviour
{
	public GameObject PrefabRequestItem;
	public UIPortraitListDefaultController requestList;

	void Awake()
	{
		requestList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts moving, every item is sent NotifyTouchUp with the moved widget;
		// DontRequireReceiver means items without that method raise no error.
		requestList.delegateOnMoveStart += (w) =>
		{
			for (var i = 0; i < requestList.container.Count; i++)
			{
				requestList.container[i].BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
			}
		};
		SocialController.delegateOnFriendPending += OnRequestChanged;
		SocialController.delegateOnFriendPendingRemoved += OnRequestChanged;
	}

	void OnDestroy()
	{
		requestList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
		// SocialController's events are static, so without unsubscribing they would keep calling
		// into a destroyed panel.
		SocialController.delegateOnFriendPending -= OnRequestChanged;
		SocialController.delegateOnFriendPendingRemoved -= OnRequestChanged;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	private void OnRequestChanged(FriendInfo info)
	{
		// Changes made while the panel is hidden are skipped, because Show rebuilds the list
		// anyway.
		if (gameObject.activeInHierarchy)
		{
			Refresh();
		}
	}

	private void Refresh()
	{
		// The list is rebuilt from scratch instead of patching one entry, so the info argument of
		// OnRequestChanged goes unused.
		requestList.container.RemoveAll();
		var iterator = SocialController.GetRequestIterator();
		while (iterator.MoveNext())
		{
			AddRequestItem(iterator.Current);
		}
		requestList.container.UpdateChildrensTouchClipBounds();
	}

	private void AddRequestItem(FriendInfo info)
	{
		var item = ((GameObject)Instantiate(PrefabRequestItem)).GetComponent<RequestItemView>();
		item.transform.parent = requestList.transform;
		item.transform.localPosition = new Vector3(0, 0, 9);
		item.friendID = info.UserId;
		item.name = info.Name;
		item.avatar.SetAvatarID((int)info.AvatarId, info.UserId, info.AvatarUrl);
		item.avatar.vipLevel = info.VipLevel;
		item.gloryView.GloryLevel = info.Glory;
		item.flagView.country = info.Country;
		// Each lambda captures its own request's info, so each button answers only its own
		// request.
		item.SetAcceptEvent(() => SocialController.AcceptFriendPending(info));
		item.SetRefuseEvent(() => SocialController.DeclineFriendPending(info));
		requestList.container.AddItem(item);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
