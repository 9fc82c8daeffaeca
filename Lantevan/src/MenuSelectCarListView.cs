/*
 * Builds and manages a scrolling grid of car entries inside a portrait scroll view. AddItem
 * instantiates the item prefab, fills it from a profile, parents it under the grid with clip
 * bounds set to the scroll rect, wires its click to the caller's callback and keeps it in a list.
 * The selectCarId setter moves one shared highlight object under the first item whose id matches.
 * Drag starts are forwarded to grid children, and items the grid reports as removed are destroyed.
 */
using UnityEngine;
using XLayouts;
using System;
using System.Collections.Generic;

public class MenuSelectCarListView : MonoBehaviour
{
	[SerializeField]
	private GameObject _itemPreafb;

	[SerializeField]
	private XPortraitScroll _scroll;

	[SerializeField]
	private XGridLayout _layouts;

	[SerializeField]
	private GameObject _selectBg;

	private List<MenuSelectCarItemView> _itemsList = new List<MenuSelectCarItemView>();


	void Awake()
	{
		// On each drag start, every grid child receives NotifyTouchUp with the same argument;
		// children without that handler are skipped.
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (w) => 
		{
			_layouts.Foreach((item) => { item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver); });
		};
		_layouts.delegateOnChildRemoved += OnChildRemoved;
	}

	private void InitialItems()
	{
		for (var i = 0; i < 5; i++) 
		{
			var item = (Instantiate(_itemPreafb) as GameObject).GetComponent<MenuSelectCarItemView>();
			item.id = i;
			item.tier = i + 1;
			item.score = 433;
			item.carName = "Mini croo";
			item.logoName = "Mini";
			LayoutItemForAdd(item.GetComponent<XItem>());

			item.SetClickEvent(()=>{selectCarId = item.id;});

			_itemsList.Add(item);
		}
	}

	private void OnChildRemoved(XItem obj)
	{
		Destroy(obj.gameObject);
	}

	private void LayoutItemForAdd(XItem item)
	{
		item.transform.parent = _layouts.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
		

		// Scroll progress is saved before the grid grows and restored after, so adding an item
		// keeps the visible position.
		float progress = _scroll.progress;
		_layouts.AddItem(item.GetComponent<XItem>());
		_scroll.progress = progress;

		// Depth is set after AddItem so the layout's positioning does not replace it; x and y stay
		// as laid out.
		Vector3 tempPosition = item.transform.localPosition;
		item.transform.localPosition = new Vector3(tempPosition.x ,tempPosition.y, 29);
	}

	public void AddItem(CarProfile profile, Action<int> clickEvent)
	{
		var item = (Instantiate(_itemPreafb) as GameObject).GetComponent<MenuSelectCarItemView>();
		item.SetCarInfo(profile);
		LayoutItemForAdd(item.GetComponent<XItem>());

		// The closure reads item.id at click time, not when the handler is attached.
		item.SetClickEvent(()=>{clickEvent(item.id);});
		
		_itemsList.Add(item);
	}

	/// <summary>
	/// Write-only. If no item has the id, the highlight stays where it was, or hidden if never
	/// shown.
	/// </summary>
	public int selectCarId
	{
		set
		{
			foreach (var item in _itemsList) 
			{
				if (item.id == value)
				{
					_selectBg.SetActive(true);
					_selectBg.transform.parent = item.transform;
					_selectBg.transform.localPosition = new Vector3(0,0,-0.5f);
					break;
				}
			}
		}
	}

	public int itemCountInList
	{
		get
		{
			return _itemsList.Count;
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
		_scroll.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
	}

	void OnDestroy () 
	{
		// Removes the OnChildRemoved handler so the grid no longer calls into this destroyed view.
		_layouts.delegateOnChildRemoved -= OnChildRemoved;
	}
}
