/*
 * Builds and lays out the bottom bar: it creates one item for each IconType, keeps them in a
 * dictionary, and re-divides a 420-unit row among the visible items whenever one changes
 * visibility. It also owns the black shop button, a lazily created event sub-panel, the month card
 * entry, and the slide-in and slide-out tweens.
 */
using UnityEngine;
using XLayouts;
using System.Collections.Generic;

public class MenuBottomPanelView : MonoBehaviour
{
    /// <summary>
    /// Matches the eight IconType values; loops cast 0 to 7 straight to the enum.
    /// </summary>
    static int ICON_COUNT = 8;

    [SerializeField]
    GameObject PrefabItem;
    [SerializeField]
    XGridLayout _layout;
    [SerializeField]
    GameObject _bottomFitRegion;
    [SerializeField]
    TouchableObject _blackShopIcon;
    [SerializeField]
    GameObject prefabEventPanel;
    MenuEventIconView _eventView;
	MonthCardEntryView _monthCardEntry;

    Dictionary<MenuBottomPanelItemView.IconType, MenuBottomPanelItemView> _itemDic = new Dictionary<MenuBottomPanelItemView.IconType, MenuBottomPanelItemView>();

    /// <summary>
    /// Created hidden on first access; MenuBottomControl re-parents it under the event icon.
    /// </summary>
    public MenuEventIconView eventView
    {
        get
        {
            if (_eventView == null)
            {
                _eventView = (Instantiate(prefabEventPanel) as GameObject).GetComponent<MenuEventIconView>();
                _eventView.Hide();
            }
            return _eventView;
        }
    }

    public TouchableObject blackShop
    {
        get
        {
            return _blackShopIcon;
        }
    }

    public bool isBlackShopUnlock
    {
        set
        {
            _blackShopIcon.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Builds the items on demand, so a sibling component's Awake can use the dictionary before
    /// this component's Awake has run.
    /// </summary>
    public Dictionary<MenuBottomPanelItemView.IconType, MenuBottomPanelItemView> icons
    {
        get
        {
            if (_itemDic.Count == 0)
                CreateItmes();
            return _itemDic;
        }
    }

    void Awake()
    {
        CreateItmes();
		// Reading monthCardEntry here creates it and parents it to the bottom fit region before it
		// is scaled and placed.
		monthCardEntry.transform.localScale = new Vector3(0.8f,0.8f,1);
		monthCardEntry.transform.localPosition = new Vector3(-281,32,-27);
    }

    void CreateItmes()
    {
        // The guard keeps a second call from duplicating items, since both Awake and the icons
        // getter call this.
        if (_itemDic.Count == 0)
        {
            for (var i = 0; i < ICON_COUNT; i++)
            {
                var item = (Instantiate(PrefabItem) as GameObject).GetComponent<MenuBottomPanelItemView>();
                item.transform.parent = _layout.transform;
                item.transform.localPosition = new Vector3(0, 0, 0);
                item.transform.localScale = new Vector3(0.95f,0.95f,1);
                item.iconType = (MenuBottomPanelItemView.IconType)i;
                _itemDic.Add((MenuBottomPanelItemView.IconType)i, item);
                // Hooked up after iconType is set, so configuring the item does not trigger a
                // layout of a half-built dictionary.
                item.delegateOnSetVisible = Layout;
                _layout.AddItem(item.GetComponent<XItem>());
            }
            Layout();
        }
    }

    /// <summary>
    /// Counts the visible items, clears the grid, and re-adds only visible ones with equal widths;
    /// for example, six visible items get 420 / 6 = 70 units each at a height of 60.
    /// </summary>
    void Layout()
    {
        int count = 0;
        for (var i = 0; i < ICON_COUNT; i++)
        {
            if (_itemDic[(MenuBottomPanelItemView.IconType)i].isVisible)
                count++;
        }
        _layout.Clear();
        var width = 420.0f / count;
        for (var i = 0; i < ICON_COUNT; i++)
        {
            if (_itemDic[(MenuBottomPanelItemView.IconType)i].isVisible)
            {
                _itemDic[(MenuBottomPanelItemView.IconType)i].size = new Vector2(width, 60);
                _layout.AddItem(_itemDic[(MenuBottomPanelItemView.IconType)i].GetComponent<XItem>());
            }
        }
        _layout.Layout();
    }

    public void SetBlackShopEvent(System.Action action)
    {
        _blackShopIcon.SetClickEvent(() =>
            {
                AudioController.PlayButtonClick();
                if (action != null)
                    action();
            });
    }
	/// <summary>
	/// Activates the bar before tweening y to 0 over half a second, because a hidden bar was
	/// deactivated by OnHideEnd.
	/// </summary>
	public void Show()
    {
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", 0.5f));
		monthCardEntry.ShowWithoutAni();
    }
    public void Hide()
    {
        // iTween calls OnHideEnd by name on this GameObject when the move finishes, which
        // deactivates the bar.
        iTween.MoveTo(gameObject, iTween.Hash("y", -150, "time", 0.5f, "oncomplete", "OnHideEnd"));
    }

    void OnHideEnd()
    {
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Loaded on first access and parented to the bottom fit region.
	/// </summary>
	public MonthCardEntryView monthCardEntry {
		get{
			if(_monthCardEntry == null) {
				_monthCardEntry = MonthCardEntryView.Load();
				_monthCardEntry.transform.parent = _bottomFitRegion.transform;
			}
			return _monthCardEntry;
		}
	}
}
