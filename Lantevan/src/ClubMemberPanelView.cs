/*
 * Drives a vertically scrolling list of club member rows: each member record fills a row
 * instantiated from a prefab, and the row is added to a grid layout inside a portrait scroll.
 * Awake ties the scroll's move, progress and stop events to a side progress light, and to the
 * grid's removal event, which destroys removed rows. _clubMemberItems mirrors the rows in the
 * grid, so lookups by user id and the closing of other open rows work on it. Setting occupySizeY
 * resizes the scroll viewport to the remaining screen height and then refreshes every row's clip
 * bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using XLayouts;

public class ClubMemberPanelView : MonoBehaviour
{
    public GameObject PrefabClubMemberItem;

    [SerializeField]
    private XGridLayout _clubMemberList;

    [SerializeField]
    private XPortraitScroll _scroll;

    /// <summary>
    /// World-space height taken by other UI; the scroll viewport gets the remaining screen height.
    /// </summary>
    private float _occupySizeY = 0;

    [SerializeField]
    private GameObject PrefabListPregressLight;
    private ListProgressLightView _listProgressLight;

    private List<ClubMemberItemView> _clubMemberItems = new List<ClubMemberItemView>();

    public float occupySizeY
    {
        get
        {
            return _occupySizeY;
        }
        set 
        {
            // The value is stored first because UIBackgroundFitForList reads _occupySizeY. The
            // clip bounds are refreshed after the resize so rows clip to the new rect.
            _occupySizeY = value;
            UIBackgroundFitForList();
            UpdateChildrensTouchClipBounds();
        }
    }

	// Use this for initialization
	void Awake () 
    {
        // Reading listProgressLight here creates the light on first access, so it exists before
        // any scroll event uses it.
        listProgressLight.transform.localPosition = new Vector3(285, 0, 0);
        listProgressLight.gameObject.SetActive(false);
        // When a drag starts, each row gets NotifyTouchUp with the touch; rows without a receiver
        // are skipped.
        _scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += delegate(TouchWrapper w)
        {
            listProgressLight.Show();
            _clubMemberList.Foreach(delegate(XItem item)
            {
                item.BroadcastMessage("NotifyTouchUp", w,SendMessageOptions.DontRequireReceiver);
            });
        };

        _scroll.delegateOnProgressChange += delegate(float progress)
        {
            listProgressLight.SetProgress(progress);
        };

        _scroll.delegateOnMoveStop += delegate(float progress)
        {
            listProgressLight.Hide();
        };

        _clubMemberList.delegateOnChildRemoved += new Action<XItem>(OnChildRemoved);
	}

    private void OnChildRemoved(XItem obj)
    {
        Destroy(obj.gameObject);
    }
	
    /// <summary>
    /// Copies one member record onto a row. A member counts as online only when LastLogonSpanSecond
    /// is exactly 0; any other value, such as 30, shows offline.
    /// </summary>
    private void UpdateClubMember(ClubMemberItemView clubMemberItem, FriendInfo memberInfo)
    {
        clubMemberItem.avatar.SetAvatarID((int)memberInfo.AvatarId, memberInfo.UserId, memberInfo.AvatarUrl, false);
        clubMemberItem.avatar.vipLevel = memberInfo.VipLevel;
		clubMemberItem.gloryView.reputationLevel = memberInfo.RepuLevel;
        clubMemberItem.name = memberInfo.Name;
        clubMemberItem.level = memberInfo.Level;
        clubMemberItem.flagView.country = memberInfo.Country;
        clubMemberItem.friendID = memberInfo.UserId;
        clubMemberItem.isOnline = memberInfo.LastLogonSpanSecond == 0;
        clubMemberItem.avatar.showOnlineBar = false;
    }

    public void AddClubMemberItem(FriendInfo memberInfo)
    {
        ClubMemberItemView clubMemberItem = (Instantiate(PrefabClubMemberItem) as GameObject).GetComponent<ClubMemberItemView>();
        AddMemberItem(clubMemberItem, memberInfo);
    }

    public void GoToListTop()
    {
        _scroll.progress = 0;
    }

    public void SetListMoveEnable(bool enable)
    {
        _scroll.GetComponent<TouchableObject>().isTouchAble = enable;
    }

    /// <summary>
    /// Refreshes the row's data and click handlers, and adds it to the grid only on first use.
    /// Passing a row that is already listed rebinds it without duplicating it.
    /// </summary>
    private void AddMemberItem(ClubMemberItemView clubMemberItem, FriendInfo memberInfo)
    {
        
        UpdateClubMember(clubMemberItem, memberInfo);

        clubMemberItem.SetDetailClickEvent(delegate()
        {
            if(clubMemberItem.friendID == UserProfile.userId)
            {
                DialogManager.UnloadDialog<ClubMenuItem>();

                // The callback redraws this row with the profile the dialog returns, unless the
                // row object is already gone.
                ProfileViewController.LoadPlayerProfileDialog(memberInfo.UserId, true, delegate(FriendInfo friendInfo) 
                {
                    if (clubMemberItem == null) return;
                    UpdateClubMember(clubMemberItem, friendInfo);
                }, null);
            }
            else
            {
                if (memberInfo.UserId == UserProfile.userId)
				{
                    ProfileViewController.LoadMyProfileView(false);		
				}
				else
				{
                    ProfileViewController.LoadPlayerProfileDialog(memberInfo.UserId, true, delegate(FriendInfo friendInfo) 
                    {
                        if (clubMemberItem == null) return;
                        UpdateClubMember(clubMemberItem, friendInfo);
                    }, null);
				
				}
            } 
        });

        clubMemberItem.SetExpelledClickEvent(delegate()
        {
            DialogManager.UnloadDialog<ClubMenuItem>();
            // The kick request is sent only after the user confirms the localized warning.
            DialogManager.LoadWarningDialog(StringConfig.GetString("ClubKickOutSure"), delegate()
            {
                ClubController.KickMember(memberInfo.UserId);
            });
        });

        clubMemberItem.SetEliteClickEvent(delegate()
        {
            
        });

        clubMemberItem.SetPresidentClickEvent(delegate()
        {

        });

        // For the club owner, a tap toggles this row and closes every other row, so at most one
        // stays open. Other members open a profile instead: their own view for themselves, or a
        // player dialog that refreshes this row.
        clubMemberItem.SetClickEvent(delegate() 
        {
            if (ClubController.isMeClubOwner)
            {
                clubMemberItem.SetItemState(!clubMemberItem._isOpen);

                for (int i = 0; i < _clubMemberItems.Count; i++)
                {
                    if (_clubMemberItems[i] != clubMemberItem)
                    {
                        _clubMemberItems[i].SetItemState(false);
                    }
                }
            }
            else
            {
                if (memberInfo.UserId == UserProfile.userId)
                {
                    ProfileViewController.LoadMyProfileView(false);
                }
                else
                {
                    ProfileViewController.LoadPlayerProfileDialog(memberInfo.UserId, true, delegate(FriendInfo friendInfo) 
                    {
                        if (clubMemberItem == null) return;
                         UpdateClubMember(clubMemberItem, friendInfo);
                    }, null);
                }
            }
                
        });

        clubMemberItem.isBlank = false;

        if (!_clubMemberItems.Contains(clubMemberItem))
        {
            _clubMemberItems.Add(clubMemberItem);

            LayoutItemForAdd(clubMemberItem.GetComponent<XItem>());
        }
    }

    /// <summary>
    /// Puts the row under the grid, switches its shaders and clips it to the scroll rect. Then it
    /// adds the row while keeping the scroll position.
    /// </summary>
    private void LayoutItemForAdd(XItem item)
    {
        item.transform.parent = _clubMemberList.transform;

        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);

        // The progress is read before AddItem and written back after it, so any change AddItem
        // makes to it is undone and the view does not jump.
        float progress = _scroll.progress;
        _clubMemberList.AddItem(item.GetComponent<XItem>());
        _scroll.progress = progress;

        // The depth is forced to 9 after the grid has placed the row, and x and y are kept.
        Vector3 localPosition = item.transform.localPosition;
        item.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 9);
    }

    /// <summary>
    /// Empties both the tracking list and the grid, so a later RemoveMemberItem finds nothing.
    /// </summary>
    public void Clear()
    {
        _clubMemberItems.Clear();
        _clubMemberList.Clear();
    }

    private void RemoveClubMemberItem(ClubMemberItemView clubMemberView)
    {
        _clubMemberItems.Remove(clubMemberView);
        // Same save and restore of scroll progress as when a row is added.
        float progress = _scroll.progress;
        _clubMemberList.RemoveItem(clubMemberView.GetComponent<XItem>(), true);
        _scroll.progress = progress;
    }

    /// <summary>
    /// Removes only the first row whose friendID matches. If no row matches, nothing happens.
    /// </summary>
    public void RemoveMemberItem(FriendInfo member)
    {
        for (int i = 0; i < _clubMemberItems.Count; i++)
        {
            if(_clubMemberItems[i].friendID == member.UserId)
            {
                RemoveClubMemberItem(_clubMemberItems[i]);
                return;
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateChildrensTouchClipBounds()
    {
        _clubMemberList.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Example: orthographicSize 480 gives a screen height of 960; with occupySizeY 300 the
    /// viewport becomes 584 by 660. The scroll jumps back to the top, and the light is resized to
    /// match.
    /// </summary>
    public void UIBackgroundFitForList()
    {
        float deviceHeight = Camera2D.instance.camera.orthographicSize * 2f;
        float clippingHeight = deviceHeight - _occupySizeY;

        Vector2 itemSize = _clubMemberList.selfItem.size;
        _scroll.localSize = new Vector2(584, clippingHeight);
        _scroll.GetComponent<Rectangle>().Size = _scroll.localSize;

        _clubMemberList.Layout();
        
        _scroll.progress = 0;

        listProgressLight.SetLenth(clippingHeight);
    }

    /// <summary>
    /// Created on first access and parented to this panel. It is set to portrait mode to match the
    /// vertical list.
    /// </summary>
    public ListProgressLightView listProgressLight
    {
        get
        {
            if (_listProgressLight == null)
            {
                _listProgressLight = (Instantiate(PrefabListPregressLight) as GameObject).GetComponent<ListProgressLightView>();
                _listProgressLight.transform.parent = transform;
                _listProgressLight.isLandscape = false;
            }
            return _listProgressLight;
        }
    }

    /// <summary>
    /// Write-only; it has the same effect as SetListMoveEnable.
    /// </summary>
    public bool scrollTouchEnable
    {
        set
        {
            _scroll.GetComponent<TouchableObject>().isTouchAble = value;
        }
    }
}
