/*
 * Builds and manages the scrolling list of friend items in the chat screen, with one item per user
 * ID. AddBuddyItem creates an item from the prefab, fills it from a FriendInfo, stores it in a
 * dictionary keyed by user ID and hands it to the list container. MoveItemToFront uses that
 * dictionary so a friend's item is created at most once and is then moved to index 0. When an item
 * reports a selection, the panel raises its own int event with the item's UID, clears the unread
 * mark and moves the arrow sprite under that item. UIBackgroundFitForList stretches the panel and
 * the list to the camera height, once.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using System;

public class BuddyPanelView : MonoBehaviour
{
	public GameObject PrefabBuddyItem;
	public UIPortraitListDefaultController buddyList;
	[SerializeField]
	private Sprite Arrow;
	[SerializeField]
	private Sprite PanelUp;
	public float occupySizeY;

	/// <summary>
	/// Vertical stretch factor set by UIBackgroundFitForList; it stays 1 until that runs.
	/// </summary>
	private float _panelScaleYForListLayout=1;
	/// <summary>
	/// Guard that lets the fit run only once; running it again would multiply the scales a second
	/// time.
	/// </summary>
	private bool _uiFitOk=false;

	private event Action<int> _delegateOnItemSelected;

    /// <summary>
    /// Friend user ID to item view. Only AddBuddyItem(FriendInfo) fills it, and Dictionary.Add
    /// throws on a duplicate ID, so MoveItemToFront checks for the key first.
    /// </summary>
    private Dictionary<int, BuddyItemView> _buddyItems = new Dictionary<int, BuddyItemView>();

	public event Action<int> delegateOnItemSelected
	{
		add{_delegateOnItemSelected += value;}
		remove{_delegateOnItemSelected -= value;}
	}

	void Awake()
	{
		// When the list starts to scroll, every item gets NotifyTouchUp, so a touch that began on
		// an item is released.
		buddyList.delegateOnMoveStart += delegate(TouchWrapper touchWrapper) {
			for (int i = 0; i < buddyList.container.Count; ++i)
			{
				buddyList.container[i].BroadcastMessage("NotifyTouchUp", touchWrapper);
			}
		};
    }

    /// <summary>
    /// Listeners are told first. The item is then marked read and becomes the parent of the arrow,
    /// which sits at the item's origin.
    /// </summary>
    void OnItemSelected(BuddyItemView item)
	{
		if (_delegateOnItemSelected != null)
		{
			_delegateOnItemSelected(item.UID);
		}
		item.Unread = false;
		Arrow.transform.parent = item.transform;
		Arrow.transform.localPosition = new Vector3(0, 0, 0);
    }

    void AddBuddyItem()
    {
        BuddyItemView itemView = (Instantiate(PrefabBuddyItem) as GameObject).GetComponent<BuddyItemView>();
        itemView.transform.parent = transform;
        itemView.transform.localPosition = new Vector3(0, 0, 0);
        
        itemView.delegateOnItemSelected += new Action<BuddyItemView>(OnItemSelected);

        LayoutItemForAdd(itemView);
    }

    /// <summary>
    /// Appends the new item at the end of the list and returns it, so the caller can set more state
    /// such as Unread.
    /// </summary>
    public BuddyItemView AddBuddyItem(FriendInfo friend)
    {
        BuddyItemView itemView = (Instantiate(PrefabBuddyItem) as GameObject).GetComponent<BuddyItemView>();

        itemView.transform.parent = transform;
        itemView.transform.localPosition = new Vector3(0, 0, 0);
        itemView.Init(friend.UserId);
        itemView.delegateOnItemSelected += new Action<BuddyItemView>(OnItemSelected);

        itemView.Avatar.SetAvatarID((int)friend.AvatarId, friend.UserId, friend.AvatarUrl);
        itemView.Avatar.vipLevel = friend.VipLevel;
        itemView.Name = friend.Name;
        itemView.GloryLevel = friend.Glory;
        itemView.Unread = false;

        _buddyItems.Add(friend.UserId, itemView);

        LayoutItemForAdd(itemView);
        return itemView;
    }

    /// <summary>
    /// Returns null for a null friend. An unknown ID is first appended at the end and then moved,
    /// so both paths return the stored entry at index 0.
    /// </summary>
    public BuddyItemView MoveItemToFront(FriendInfo friend)
    {
        if (friend == null) { return null; }
        if (!_buddyItems.ContainsKey(friend.UserId))
        {
            AddBuddyItem(friend);
        }
        BuddyItemView itemView = _buddyItems[friend.UserId];
        buddyList.list.MoveItemTo(itemView, 0);
        return itemView;
    }

    void LayoutItemForAdd(BuddyItemView item)
    {
        item.transform.parent = buddyList.transform;
        // Items sit at z 9 under the list. Setting progress to 1 scrolls the list to its newest
        // end.
        item.transform.localPosition = new Vector3(0, 0, 9);
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        buddyList.container.AddItem(item);
        buddyList.list.progress = 1f;
    }

	public void UIBackgroundFitForList()
	{
		if (!_uiFitOk)
		{
			_uiFitOk = true;

			// Factor = (2 × orthographicSize − occupySizeY) / panel height. For example, size 320,
			// occupy 140 and panel height 250 give 500 / 250 = 2, which doubles both the panel and
			// the list rectangle.
			_panelScaleYForListLayout = (SingletonMonoBehaviour<Camera2D>.instance.camera.orthographicSize * 2 - occupySizeY) / PanelUp.rectangle.Size.y;

			Vector3 localScale = PanelUp.transform.localScale;
			PanelUp.transform.localScale = new Vector3(localScale.x, localScale.y * _panelScaleYForListLayout, localScale.z);
			Vector2 buddySize = buddyList.rectangle.Size;
			buddyList.rectangle.Size = new Vector2(buddySize.x, buddySize.y * _panelScaleYForListLayout);

			// The list is laid out again so the items fit the new rectangle height.
			buddyList.list.Layout();
		}
	}
}
