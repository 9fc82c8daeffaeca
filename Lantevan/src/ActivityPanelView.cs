/*
 * Hosts the scrolling activity list. Rows are instantiated from prefabs, parented into an
 * XGridLayout inside a landscape scroll, and indexed by task category. Add, Remove and Clear keep
 * the index in step with the layout. When a scroll starts, the view broadcasts NotifyTouchUp to
 * every row to release pressed buttons, and it destroys children that the layout removes. The
 * close button hides the panel and then calls eventAfterClose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceApproach;
using XLayouts;

public class ActivityPanelView : MonoBehaviour
{
    [SerializeField] private GameObject _mask;
    [SerializeField] private GameObject _touchMask;
    [SerializeField] private CommonButton _closeButton;

    [SerializeField] GameObject PrefabActivityItem;
    [SerializeField] GameObject PrefabActivityApporoachItem;

    [SerializeField] private XGridLayout _activityList;
    [SerializeField] private XLandscapeScroll _listScroll;

    [SerializeField] private GameObject _topWrapper;

    public Action eventAfterClose;

    /// <summary>
    /// Holds one row per category; the approach card is laid out but not indexed here.
    /// </summary>
    private Dictionary<ActTaskCategory, ActivityItemView> _activityItems = new Dictionary<ActTaskCategory, ActivityItemView>();

    void Awake()
    {
        _activityList.delegateOnChildRemoved += OnContainerItemRemoved;
        _listScroll.GetComponent<UILandscapeListTouch>().delegateOnMoveStart += (TouchWrapper w) =>
        {
            _activityList.Foreach((item) =>
            {
                item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
            });
        };

        _closeButton.touchableObject.SetClickEvent(() =>
        {
            Hide();
            if (eventAfterClose != null)
            {
                eventAfterClose();
            }
        });
    }

    void OnDestroy()
    {

    }

    void OnContainerItemRemoved(XItem item)
    {
        // Removal from the layout destroys the row's object.
        Destroy(item.gameObject);
    }

    private ActivityItemView CreateItem()
    {
        var itemObj = Instantiate(PrefabActivityItem) as GameObject;
        var item = itemObj.GetComponent<ActivityItemView>();
        return item;
    }

    public ActivityItemView AddActivityItem(ActTaskCategory type)
    {
        var item = CreateItem();
        // Throws on a duplicate category before the row is laid out.
        _activityItems.Add(type, item);
        LayoutItemForAdd(item.gameObject);
        return item;
    }

    public ActivityApproachView AddApproachView()
    {
        var itemObj = Instantiate(PrefabActivityApporoachItem) as GameObject;
        var view = itemObj.GetComponent<ActivityApproachView>();
        LayoutItemForAdd(view.gameObject);
        return view;
    }

    public ActivityItemView GetActivityItem(ActTaskCategory type)
    {
        // Throws KeyNotFoundException for a category with no row.
        return _activityItems[type];
    }

    void LayoutItemForAdd(GameObject item)
    {
        item.transform.parent = _activityList.transform;
        // Clips the new row's touch bounds to the scroll rect. The scroll progress is saved and
        // restored around AddItem so that adding a row keeps the list position.
        item.BroadcastMessage("EnableClipBoundsAndSetTo", _listScroll.rect, SendMessageOptions.DontRequireReceiver);
        var currProgress = _listScroll.progress;
        _activityList.AddItem(item.GetComponent<XItem>());
        _listScroll.progress = currProgress;
        var pos = item.transform.localPosition;
        item.transform.localPosition = new Vector3(pos.x, pos.y, 9);
    }

    public void UpdateChildrensTouchClipBounds()
    {
        _activityList.BroadcastMessage("EnableClipBoundsAndSetTo", _listScroll.rect, SendMessageOptions.DontRequireReceiver);
    }

    public void RemoveActivityItem(ActTaskCategory type)
    {
        var item = GetActivityItem(type);
        _activityItems.Remove(type);
        _activityList.RemoveItem(item.GetComponent<XItem>(), true);
    }

    public void Clear()
    {
        _activityItems.Clear();
        _activityList.Clear();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(AnimationUtils.RectMeshFadeIn(_mask.transform, 0.5f, 0,
            0.7f, 0));
        // Rows slide in from 600 right and 70 down, and the top bar drops from local y 100, each
        // over 0.5 seconds.
        transform.localPosition = new Vector3(8, 0, -10);
        UpdateChildrensTouchClipBounds();
        for (int i = 0; i < _activityList.count; i++)
        {
            iTween.MoveFrom(_activityList.GetItem(i).gameObject, transform.position + new Vector3(600, -70, 0), 0.5f);
        }

        _topWrapper.transform.localPosition = new Vector3(0, 100, 0);
        iTween.MoveTo(_topWrapper, transform.position + new Vector3(0, 0, 0), 0.5f);

    }

    public void Hide()
    {
        // Stops running tweens before deactivating the panel.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }
}
