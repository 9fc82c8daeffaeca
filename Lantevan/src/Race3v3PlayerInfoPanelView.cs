/*
 * Manages a scrollable grid of player info items. AddItem instantiates the item prefab, moves it
 * under the layout, sets its shader and its clip bounds to the scroll rect through broadcast
 * messages, and adds it to the layout without changing the scroll progress. Awake makes the
 * scroll's move-start callback broadcast NotifyTouchUp to every layout item, and subscribes so
 * that removed children are destroyed. Show activates the panel, raises onShow and slides it in
 * with iTween, then refreshes the clip bounds once the slide ends.
 */
using UnityEngine;
using XLayouts;

public class Race3v3PlayerInfoPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabPlayerInfoItem;
    [SerializeField] XGridLayout _layout;
    [SerializeField] XPortraitScroll _scroll;
    public event System.Action onShow;

    void Awake()
    {
        // When the list starts moving, each layout item and its children get NotifyTouchUp with
        // the callback's argument; objects without that method are skipped.
        _scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (w) => { _layout.Foreach((item) => {item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver); }); };
        // Paired with the unsubscription in OnDestroy; each item the layout reports as removed has
        // its GameObject destroyed.
        _layout.delegateOnChildRemoved += OnChildRemoved;
    }

    void OnChildRemoved (XItem item)
    {
        Destroy(item.gameObject);
    }

    void OnDestroy()
    {
        _layout.delegateOnChildRemoved -= OnChildRemoved;
    }

    public void GoToListTop()
    {
        _scroll.progress = 0;
    }

    public void SetListMoveEnable(bool enable)
    {
        _scroll.GetComponent<TouchableObject>().isTouchAble = enable;
    }

    public Race3v3PlayerInfoItemView AddItem()
    {
        var playerInfoItem = (Instantiate(PrefabPlayerInfoItem) as GameObject).GetComponent<Race3v3PlayerInfoItemView>();
        // This parent is temporary, because LayoutItemForAdd moves the item under the layout.
        playerInfoItem.transform.parent = transform;
        LayoutItemForAdd(playerInfoItem.GetComponent<XItem>());
        return playerInfoItem;
    }

    public void HighLightPlayer(int index)
    {
        // A missing item at this index is ignored; calling again on the same item adds another
        // TutorialBehaviour.
        if (_layout.GetItem(index) != null)
        {
            _layout.GetItem(index).gameObject.AddComponent<TutorialBehaviour>().isFlash = true;
        }
    }

	private void LayoutItemForAdd (XItem item)
	{
        item.transform.parent = _layout.transform;
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", (_scroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
        // The scroll progress is saved before the layout changes and restored afterwards, so
        // adding an item keeps the list where it was.
        var latelProgress = _scroll.progress;
		_layout.AddItem (item.GetComponent<XItem> ());
        _scroll.progress = latelProgress;
        var pos = item.transform.localPosition;
        // After the layout has placed the item, z is forced to 9 while x and y are kept.
        item.transform.localPosition = new Vector3(pos.x, pos.y, 9);
	}

    public void Clear()
    {
        _layout.Clear();
    }

    public void UpdateChildrensTouchClipBounds()
    {
        _layout.BroadcastMessage("EnableClipBoundsAndSetTo", (_scroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
    }

    public bool scrollTouchEnable
    {
        set
        {
            _scroll.GetComponent<TouchableObject>().isTouchAble = value;
        }
    }

    public void Show()
	{
		gameObject.SetActive (true);
        if (onShow != null)
        {
            onShow();
        }
        // Starts at x 600.5 and slides to x 332.5 over 0.47 s; y stays at -54 and z at -1.
        transform.localPosition = new Vector3(600.5f, -54f, -1);
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(332.5f, -54f, -1), "time", 0.47f, "oncomplete", "OnShowEnd"));
	}

    /// <summary>
    /// iTween calls this by its oncomplete name, so the clip bounds are reset only after the panel
    /// has stopped at its final position.
    /// </summary>
    void OnShowEnd()
    {
        UpdateChildrensTouchClipBounds();
    }

	public void Hide()
	{
		gameObject.SetActive (false);
    }

    public void QuickHide()
    {
        gameObject.SetActive(false);
    }
}
