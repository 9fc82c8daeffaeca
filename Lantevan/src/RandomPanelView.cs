/*
 * Builds a scrollable list of random users grouped three to a row, and refreshes it from
 * SocialController behind a network spinner. Awake fills the list from SocialController's
 * random-user iterator. Refresh shows the NetworkCircle and requests new users, and the response
 * clears every row and rebuilds them. Each user becomes a RandomItemView whose buttons open that
 * user's profile, send a friend request or visit that user's garage. Rows are RandomThreeAssembly
 * items in the list container, and rows the container reports as removed are destroyed.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using UnityEngine;

public class RandomPanelView : MonoBehaviour
{
    public GameObject PrefabNetworkCircle;
    public GameObject PrefabRandomItem;
    public UIPortraitListDefaultController randomList;
    public ScrollBarView scrollBar;
    private NetworkCircle network;

    private List<RandomItemView> _itemViews = new List<RandomItemView>();

    private void Awake()
    {
        // Every row the container reports as removed has its GameObject destroyed; OnDestroy
        // unsubscribes so the container keeps no reference to this panel.
        randomList.container.delegateOnChildRemoved += OnContainerItemRemoved;

        // When the list starts moving, each row gets NotifyTouchUp with the move argument, which
        // BroadcastMessage passes on to the row's children.
        randomList.delegateOnMoveStart += (a) =>
        {
            for (var i = 0; i < randomList.container.Count; i++)
            {
                randomList.container[i].BroadcastMessage("NotifyTouchUp", a);
            }
        };

        var iterator = SocialController.GetRandomUsersIterator();

        while (iterator.MoveNext())
        {
            AddUserItem(iterator.Current);
        }

        // The spinner is created after the initial items and sits at z -10 in front of them; it
        // starts hidden.
        network = ((GameObject)Instantiate(PrefabNetworkCircle)).GetComponent<NetworkCircle>();
        network.transform.parent = this.transform;
        network.transform.localPosition = new Vector3(0, 0, -10f);

        HideNetworkCircle();
    }

    void OnDestroy()
    {
        randomList.container.delegateOnChildRemoved -= OnContainerItemRemoved;
    }

    public void ShowNetworkCircle()
    {
        network.Show();
    }


    public void HideNetworkCircle()
    {
        network.Hide();
    }


    public void Refresh()
    {
        // An active spinner means a request is already pending, so repeated refresh taps send no
        // second request.
        if (network.gameObject.activeSelf)
        {
            return;
        }
        ShowNetworkCircle();
        SocialController.RequestRandomUser(OnGetRandomProList);
    }

    private void OnGetRandomProList(List<FriendInfo> friendList)
    {
        // Unity's == reports a destroyed component as null, so a response arriving after this
        // panel is gone is dropped.
        if (this == null)
        {
            return;
        }

        RemoveRandomItems();

        foreach (var info in friendList)
        {
            AddUserItem(info);
        }
        HideNetworkCircle();
    }


    private void OnContainerItemRemoved(UIContainerItem item)
    {
        Destroy(item.gameObject);
    }

    /// <summary>
    /// Counts user views, not rows.
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            return _itemViews.Count == 0;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        randomList.container.UpdateChildrensTouchClipBounds();
        // Refresh runs only if SocialController has not finished a random-user request; otherwise
        // the items already built stay as they are.
        if (!SocialController.isRandomRequestDone)
        {
            Refresh();
        }

        randomList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void AddUserItem(FriendInfo info)
    {
        var itemView = ((GameObject)Instantiate(PrefabRandomItem)).GetComponent<RandomItemView>();
        // The item is parented to the panel first; LayoutItemForAdd then moves it into a row.
        itemView.transform.parent = transform;
        itemView.transform.localPosition = new Vector3(0, 0, 0); ;
        itemView.PlayerName.SetName(info.Name, info.VipLevel);
        itemView.Avatar.SetAvatarID((int)info.AvatarId, info.UserId, info.AvatarUrl);
        itemView.Avatar.vipLevel = info.VipLevel;
        itemView.Level = info.Level;
        itemView.RandomItemGlory = info.Glory;
        itemView.RandomItemFlag.country = info.Country;

        // Each lambda captures its own info, so every button acts on the user it was built for.
        itemView.Avatar.touchableObject.SetClickEvent(() =>
        {
            ProfileViewController.LoadPlayerProfileDialog(info.UserId, true);
        });

        itemView.SetAddEvent(() =>
        {
            AudioController.PlayButtonClick();
            SocialController.RequestAddFriend(info.UserId);
        });

        itemView.SetHomeEvent(() =>
        {
            AudioController.PlayButtonClick();
            SceneController.ToOtherGarage(info.UserId);
        });

        itemView.SetFightEvent(() =>
        {
            
        });

        LayoutItemForAdd(itemView);
    }

    /// <summary>
    /// The last row in the container, or null when the container is empty.
    /// </summary>
    private UIContainerItem _lastItem
    {
        get
        {
            if (randomList.container.Count == 0)
            {
                return null;
            }

            return randomList.container[randomList.container.Count - 1];
        }
    }

    private void RemoveRandomItems()
    {
        _itemViews.Clear();

        if (randomList != null)
        {
            randomList.container.RemoveAll();
        }
    }

    private void LayoutItemForAdd(RandomItemView itemView)
    {
        _itemViews.Add(itemView);

        // Fills the last row before starting a new one, so seven users give rows of 3, 3 and 1; a
        // failed cast, from an empty container or a last item of another type, also starts a new
        // row.
        RandomThreeAssembly rta = _lastItem as RandomThreeAssembly;

        if (rta == null)
        {
            rta = AddNewAssembly();
        }

        if (rta.IsFull)
        {
            rta = AddNewAssembly();
        }

        rta.Add(itemView);
    }

    public RandomThreeAssembly AddNewAssembly()
    {
        RandomThreeAssembly rta = (new GameObject("RandomThreeAssembly")).AddComponent<RandomThreeAssembly>();
        rta.transform.parent = randomList.transform;
        // Rows are parented to the list at z 10, and AddItem registers them with the container.
        rta.transform.localPosition = new Vector3(0, 0, 10f);
        randomList.container.AddItem(rta);
        return rta;
    }
}
