using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The friends tab of the social view: the player's friends as cards in rows of three. A card
/// opens the friend's profile or garage. The list follows friends being added and removed.
/// </summary>
public class FriendPanelView : MonoBehaviour
{
	public GameObject PrefabFriendItem;
	public UIPortraitListDefaultController friendsList;

	void Awake()
	{
		// Rows removed from the container are destroyed with their cards.
		friendsList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		friendsList.delegateOnMoveStart += (w) =>
		{
			for (var i = 0; i < friendsList.container.Count; i++)
			{
				friendsList.container[i].BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
			}
		};
		SocialController.delegateOnFriendAdd += OnFriendChanged;
		SocialController.delegateOnFriendRemove += OnFriendChanged;
	}

	void OnDestroy()
	{
		friendsList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
		SocialController.delegateOnFriendAdd -= OnFriendChanged;
		SocialController.delegateOnFriendRemove -= OnFriendChanged;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	private void OnFriendChanged(FriendInfo info)
	{
		if (gameObject.activeInHierarchy)
		{
			Refresh();
		}
	}

	/// <summary>
	/// Rebuilds the rows from the friend list; the first show asks the server for it.
	/// </summary>
	private void Refresh()
	{
		friendsList.container.RemoveAll();
		var iterator = SocialController.GetFriendsIterator();
		while (iterator.MoveNext())
		{
			AddFriendItem(iterator.Current);
		}
		friendsList.container.UpdateChildrensTouchClipBounds();
	}

	private void AddFriendItem(FriendInfo info)
	{
		var itemView = ((GameObject)Instantiate(PrefabFriendItem)).GetComponent<RandomItemView>();
		itemView.PlayerName.SetName(info.Name, info.VipLevel);
		itemView.Level = info.Level;
		itemView.Avatar.SetAvatarID((int)info.AvatarId, info.UserId, info.AvatarUrl);
		itemView.Avatar.vipLevel = info.VipLevel;
		itemView.RandomItemGlory = info.Glory;
		itemView.RandomItemFlag.country = info.Country;
		int userID = info.UserId;
		itemView.Avatar.touchableObject.SetClickEvent(() =>
		{
			ProfileViewController.LoadPlayerProfileDialog(userID, true);
		});
		itemView.SetHomeEvent(() =>
		{
			AudioController.PlayButtonClick();
			SceneController.ToOtherGarage(userID);
		});

		FriendThreeAssembly row = null;
		if (friendsList.container.Count > 0)
		{
			row = friendsList.container[friendsList.container.Count - 1] as FriendThreeAssembly;
		}
		if (row == null || row.IsFull)
		{
			row = new GameObject("FriendThreeAssembly").AddComponent<FriendThreeAssembly>();
			row.transform.parent = friendsList.transform;
			row.transform.localPosition = new Vector3(0, 0, 10f);
			friendsList.container.AddItem(row);
		}
		row.Add(itemView);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		if (SocialController.isFriendRequestDone)
		{
			Refresh();
		}
		else
		{
			SocialController.RequestFirendList(() =>
			{
				if (this != null && gameObject.activeInHierarchy)
					Refresh();
			});
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
