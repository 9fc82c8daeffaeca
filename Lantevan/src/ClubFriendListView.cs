/*
 * Builds and maintains a scrolling list of friend rows. AddClubMemberItem instantiates a row
 * prefab, fills it from a FriendInfo through UpdateClubChat, tracks it in _clubChatItems and hands
 * it to LayoutItemForAdd, which parents it under the grid, applies the shader and clip bounds, and
 * keeps scroll progress across the insertion. Removal by user id takes a row out of both the
 * tracked list and the grid, again keeping scroll progress. Rows the grid reports as removed are
 * destroyed through the handler wired in Awake. Clicking a row opens the player's own profile or
 * another player's profile dialog, whose callback refreshes that row.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using XLayouts;

public class ClubFriendListView : MonoBehaviour
{
    public GameObject PrefabClubChatItem;

    [SerializeField] private XGridLayout _clubChatList;

    [SerializeField] private XPortraitScroll _scroll;

    private readonly List<ClubFriendItemView> _clubChatItems = new List<ClubFriendItemView>();

    private void Awake()
    {
        // When the scroll starts moving, each grid item gets NotifyTouchUp with the move argument.
        _scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += w =>
        {
            _clubChatList.Foreach(delegate (XItem item)
            {
                item.BroadcastMessage("NotifyTouchUp", w);
            });
        };
        // Grid removals go to OnChildRemoved, which destroys the row's GameObject; OnDestroy
        // unsubscribes the same handler.
        _clubChatList.delegateOnChildRemoved += OnChildRemoved;
    }

    /// <summary>
    /// Fills 50 rows with fixed values instead of FriendInfo data.
    /// </summary>
    private void InitialItems()
    {
        for (int i = 0; i < 50; i++)
        {
            var itemView = (Instantiate(PrefabClubChatItem) as GameObject).GetComponent<ClubFriendItemView>();
            _clubChatItems.Add(itemView);

            itemView.playerName = "LONE1122334455";
            itemView.level = i;
            itemView.avatar.SetAvatarID(1);
            itemView.flagView.country = "cn";
            LayoutItemForAdd(itemView.GetComponent<XItem>());
            // needBg is set after the Add, so Count already includes this row: the 2nd, 4th and
            // later even rows get a background.
            itemView.needBg = (_clubChatItems.Count % 2 == 0 ? true : false);
        }
    }

    private void OnChildRemoved(XItem item)
    {
        Destroy(item.gameObject);
    }

    private void OnDestroy()
    {
        _clubChatList.delegateOnChildRemoved -= OnChildRemoved;
    }

    private void UpdateClubChat(ClubFriendItemView clubChatItem, FriendInfo memberInfo)
    {
        clubChatItem.avatar.SetAvatarID((int)memberInfo.AvatarId, memberInfo.UserId, memberInfo.AvatarUrl);
        clubChatItem.avatar.vipLevel = memberInfo.VipLevel;
        clubChatItem.gloryView.reputationLevel = memberInfo.RepuLevel;
        clubChatItem.playerName = memberInfo.Name;
        clubChatItem.level = memberInfo.Level;
        clubChatItem.flagView.country = memberInfo.Country;
        clubChatItem.friendID = memberInfo.UserId;
        // Online is shown only when LastLogonSpanSecond is exactly zero.
        clubChatItem.avatar.isOnline = (memberInfo.LastLogonSpanSecond == 0);
    }

    public void GoToListTop()
    {
        _scroll.progress = 0;
    }

    public void SetListMoveEnable(bool enable)
    {
        _scroll.GetComponent<TouchableObject>().isTouchAble = enable;
    }

    public ClubFriendItemView AddClubMemberItem(FriendInfo memberInfo)
    {
        ClubFriendItemView clubChatItem = (Instantiate(PrefabClubChatItem) as GameObject).GetComponent<ClubFriendItemView>();

        clubChatItem.SetClickEvent(delegate ()
        {
            if (memberInfo.UserId == UserProfile.userId)
            {
                ProfileViewController.LoadMyProfileView(false);
            }
            else
            {
                ProfileViewController.LoadPlayerProfileDialog(memberInfo.UserId,
                    true,
                    friendInfo =>
                    {
                        // The row may have been destroyed while the dialog was open; Unity's
                        // overloaded null check then succeeds and the update is skipped.
                        if (clubChatItem == null)
                            return;

                        UpdateClubChat(clubChatItem, friendInfo);
                    });
            }
        });

        UpdateClubChat(clubChatItem, memberInfo);

        _clubChatItems.Add(clubChatItem);
        // Count already includes the new row, so the first added row gives Count 1 and needBg
        // false, and the second gives needBg true.
        clubChatItem.needBg = (_clubChatItems.Count % 2 == 0 ? true : false);
        LayoutItemForAdd(clubChatItem.GetComponent<XItem>());
        return clubChatItem;
    }

    private void LayoutItemForAdd(XItem item)
    {
        item.transform.parent = _clubChatList.transform;

        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater");
        item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect);

        // AddItem may move the scroll position, so progress is saved and restored to keep the view
        // where it was.
        var progress = _scroll.progress;
        _clubChatList.AddItem(item.GetComponent<XItem>());
        _scroll.progress = progress;

        var pos = item.transform.localPosition;
        // After the grid places the row, only z is forced to 9, keeping the x and y from AddItem.
        item.transform.localPosition = new Vector3(pos.x, pos.y, 9);
    }

    public void Clear()
    {
        // Both collections are emptied, so the needBg parity starts again with the next added row.
        _clubChatItems.Clear();
        _clubChatList.Clear();
    }

    private void RemoveClubMemberItem(ClubFriendItemView item)
    {
        _clubChatItems.Remove(item);

        var progress = _scroll.progress;
        _clubChatList.RemoveItem(item.GetComponent<XItem>(), true);
        _scroll.progress = progress;
    }

    public void RemoveClubMemberItem(FriendInfo memberInfo)
    {
        // Only the first row whose friendID matches is removed; with no match nothing changes.
        for (int i = 0; i < _clubChatItems.Count; i++)
        {
            if (_clubChatItems[i].friendID == memberInfo.UserId)
            {
                RemoveClubMemberItem(_clubChatItems[i]);
                return;
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Clip bounds are broadcast again on show, since the scroll rect may differ from when the
        // rows were added.
        UpdateChildrensTouchClipBounds();
    }
        
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateChildrensTouchClipBounds()
    {
        _clubChatList.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect);
    }

    public bool scrollTouchEnable
    {
        set
        {
            _scroll.GetComponent<TouchableObject>().isTouchAble = value;
        }
    }
}
