/*
 * Drives a garage panel that slides between a raised and a lowered position, holds six tier tabs
 * and a scrollable grid of car items, and marks one car with a highlight. The _isUp flag is the
 * shared state: the tier button and the mask toggle it, ShowMyCars lowers the panel, and each such
 * change reports the new value through the callback stored by SetSelectTierEvent. Cars enter
 * through AddCar, which instantiates an item, records it in carItemList and hands it to the grid
 * layout, while RemoveAllCars empties both. When the layout removes a child, OnChildRemoved
 * rescues the highlight before the item is destroyed. Show and Hide animate the panel in and out,
 * and Hide deactivates it once its tween completes.
 */
using XLayouts;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GarageSelectCarPanelView : MonoBehaviour {

    [SerializeField]
    TouchableObject _mask;

    [SerializeField]
    CommonButtonWithMask _dealerShipBtn;

    [SerializeField]
    CommonButtonWithMask _selectTierBtn;

    [SerializeField]
    NativeTextSprite _currentTier;

    [SerializeField]
    GameObject _arrow;

    [SerializeField]
    GameObject PrefabGarageSelectCarItem;

    [SerializeField]
    GameObject PreafabSelectTTabItem;

    [SerializeField]
    GameObject _selectTabBg;

    [SerializeField]
    XLandscapeScroll _scroll;
    [SerializeField]
    XGridLayout _layout;

    [SerializeField]
    Sprite9 _selectLight;
    List<GarageSelectTItem> _tabs = new List<GarageSelectTItem>();

    List<GarageSelectCarItemView> _carItemList = new List<GarageSelectCarItemView>();

    public event Action<int> delegateOnCarSelected;

    /// <summary>
    /// Raised and lowered local Y targets both subtract UIFit.FitDeltaY, so they shift together;
    /// with a delta of 10 the panel rises to -216 and drops to -323.
    /// </summary>
    float _upY
    {
        get
        {
            return -206f - UIFit.FitDeltaY;
        }
    }

    float _downY
    {
        get
        {
            return -313f - UIFit.FitDeltaY;
        }
    }

    bool _isUp;
    Action<bool> _eventOnMyCar;

    void Awake()
    {
        _layout.delegateOnChildRemoved += OnChildRemoved;
        // When the scroll starts moving, every layout item and its children receive NotifyTouchUp
        // with the scroll object; DontRequireReceiver lets items without a handler ignore it.
        _scroll.GetComponent<UILandscapeListTouch>().delegateOnMoveStart += scrollObj => _layout.Foreach(item =>
                {
                    item.BroadcastMessage("NotifyTouchUp", scrollObj, SendMessageOptions.DontRequireReceiver);
                });

        // The mask accepts a press only while the panel is raised, and its click then lowers the
        // panel.
        _mask.SetDownEvent(() => { return _isUp; });
        _mask.SetClickEvent(() =>
        {
            if (_isUp)
                ShowMyCars();
        });
        // Tabs are built here, so GetTabItem and SelectTier can index _tabs afterwards.
        CreateTabs();
        _selectTierBtn.touchableObject.SetClickEvent(() =>
        {
            if (_isUp)
            {
                ShowMyCars();
            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", _upY, "time", 0.5f));
                _isUp = true;
                _arrow.transform.localScale = new Vector3(1, -1, 1);
                // The dealership button is hidden while the panel is raised and shown again when
                // it is lowered.
                _dealerShipBtn.gameObject.SetActive(!_isUp);
                if (_eventOnMyCar != null)
                    _eventOnMyCar(_isUp);
            }
        });
    }

    void ShowMyCars()
    {
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", _downY, "time", 0.5f));
        _isUp = false;
        _arrow.transform.localScale = new Vector3(1, 1, 1);
        _dealerShipBtn.gameObject.SetActive(!_isUp);
        if (_eventOnMyCar != null)
            _eventOnMyCar(_isUp);
    }

    public bool isDealShipVisiable
    {
        set
        {
            _dealerShipBtn.gameObject.SetActive(value);
        }
    }

    void Start()
    {

        // The starting position is 100 units below the fitted base point.
        var fitPos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, -10f));
        fitPos.y -= 100f;
        transform.localPosition = fitPos;
    }

    void CreateTabs()
    {
        for (int i = 0; i < 6; i++)
        {
            var go = Instantiate(PreafabSelectTTabItem) as GameObject;
            go.transform.parent = transform;
            // Tabs are spaced 98 units apart from x -394, so tab 5 lands at x 96.
            go.transform.localPosition = new Vector3(-394 + 98 * i, 52, -1);
            _tabs.Add(go.GetComponent<GarageSelectTItem>());
            _tabs[i].tier = i;
        }
    }

    public GarageSelectTItem GetTabItem(int index)
    {
        return _tabs[index];
    }
    /// <summary>
    /// The index must be 0 to 5. All six tabs are cleared first so only one stays selected, then
    /// the background is reparented under the chosen tab so it follows that tab.
    /// </summary>
    public void SelectTier(int index)
    {
        _selectTabBg.SetActive(true);
        for (int i = 0; i < 6; i++)
        {
            _tabs[i].isSelect = false;
        }
        _tabs[index].isSelect = true;
        _selectTabBg.transform.parent = _tabs[index].transform;
        _selectTabBg.transform.localPosition = new Vector3(0f, -2f, -1f);
    }

    void OnDestroy()
    {
        _layout.delegateOnChildRemoved -= OnChildRemoved;
    }

    void OnChildRemoved(XItem item)
    {
        // A highlight parented to the removed item is moved back to the panel and hidden, so
        // Destroy does not take it along with the item.
        if (_selectLight.transform.parent == item.transform)
        {
            _selectLight.transform.parent = transform;
            _selectLight.gameObject.SetActive(false);
        }
        Destroy(item.gameObject);

    }

    public void SelectCar(int index)
    {
        if (delegateOnCarSelected != null)
            delegateOnCarSelected(index);
    }

    public void SetDealerShipEvent(Action action)
    {
        _dealerShipBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
                action();
        });
    }

    public void SetSelectTierEvent(Action<bool> action)
    {
        _eventOnMyCar = action;
    }

    public List<GarageSelectCarItemView> carItemList
    {
        get
        {
            return _carItemList;
        }
    }

    public GarageSelectCarItemView AddCar()
    {
        var go = Instantiate(PrefabGarageSelectCarItem) as GameObject;
        var itemView = go.GetComponent<GarageSelectCarItemView>();
        itemView.transform.parent = transform;
        itemView.transform.localPosition = new Vector3(0f, 0f, -1f);
        _carItemList.Add(itemView);
        // The item is passed to the layout, which reparents it and resets the scroll to its start.
        LayoutItemForAdd(itemView.GetComponent<XItem>());
        return itemView;
    }

    public void RemoveAllCars()
    {
        _carItemList.Clear();
        _layout.Clear();
        _scroll.progress = 0;
    }

    void LayoutItemForAdd(XItem item)
    {
        item.transform.parent = _layout.transform;
        var pos = item.transform.localPosition;
        // X and Y are kept but Z is zeroed, replacing the -1 set in AddCar.
        item.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
        _layout.AddItem(item);
        _scroll.progress = 0f;
    }

    public void LocateCarTo(int index)
    {
        // A null item parks the highlight on the panel, hidden; otherwise it is attached to the
        // item at z -0.2, just in front of it.
        var item = _layout.GetItem(index);
        if (item == null)
        {
            _selectLight.transform.parent = transform;
            _selectLight.gameObject.SetActive(false);
            return;
        }
        _selectLight.gameObject.SetActive(true);
        _selectLight.transform.parent = item.transform;
        _selectLight.transform.localPosition = new Vector3(0f, 0f, -0.2f);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var fitPos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, -20f));

        // Show always returns to the lowered state, but unlike ShowMyCars it does not invoke the
        // tier callback.
        if (_isUp)
        {
            _isUp = false;
        }
        _arrow.transform.localScale = new Vector3(1, 1, 1);
        _dealerShipBtn.gameObject.SetActive(true);
        // Only Y is replaced; X and Z come from the fitted position.
        fitPos.y = _downY;
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", fitPos, "time", 0.5f));
        _scroll.progress = 0f;
    }

    public void Hide()
    {
        var fitPos = Camera2D.instance.FitPosition(new Vector3(0f, -240f, -20f));
        // Hide slides the panel to 80 units below the lowered slot.
        fitPos.y = _downY - 80f;
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", fitPos, "time", 0.5f, "oncomplete", "OnHideComplete"));
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    public static GarageSelectCarPanelView Load()
    {
        // Each call instantiates a new copy of the panel prefab.
        var go = Instantiate(UIPrefabManager.Load("Garage/GarageSelectCarPanel", false, false)) as GameObject;
        return go.GetComponent<GarageSelectCarPanelView>();
    }
}
