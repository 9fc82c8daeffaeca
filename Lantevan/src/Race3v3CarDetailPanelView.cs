using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A 3v3 line-up of three cars, top to bottom in race order, with the total power. The player's
/// panel sits on the left and can be reordered (sort, move cars up or down, confirm); the
/// opponent's sits on the right and cannot.
/// </summary>
public class Race3v3CarDetailPanelView : MonoBehaviour
{
	[SerializeField] private GameObject PrefabCarDetailItem;
	[SerializeField] private Transform _itemsWrapper;
	[SerializeField] private CommonButtonWithMask _sortButton;
	[SerializeField] private CommonButtonWithMask _confirmButton;
	[SerializeField] private NativeTextSprite _power;

	private const int CarCount = 3;
	private const float ItemInterval = 110f;

	private List<Race3v3CarDetailItemView> _items = new List<Race3v3CarDetailItemView>();
	private bool _isOpp;

	void Awake()
	{
		for (int i = 0; i < CarCount; i++)
		{
			Race3v3CarDetailItemView item = (Instantiate(PrefabCarDetailItem) as GameObject).GetComponent<Race3v3CarDetailItemView>();
			item.transform.parent = _itemsWrapper;
			_items.Add(item);
		}
		Layout();
		isSorting = false;
	}

	public int childCount
	{
		get { return _items.Count; }
	}

	public Race3v3CarDetailItemView GetCarDetailItem(int index)
	{
		return _items[index];
	}

	/// <summary>
	/// Moves the car one place up or down; at either end it stays where it is.
	/// </summary>
	public void SortCar(Race3v3CarDetailItemView item, bool up)
	{
		int index = _items.IndexOf(item);
		int target = up ? index - 1 : index + 1;
		if (index < 0 || target < 0 || target >= _items.Count)
			return;
		_items[index] = _items[target];
		_items[target] = item;
		Layout();
	}

	private void Layout()
	{
		for (int i = 0; i < _items.Count; i++)
		{
			_items[i].transform.localPosition = new Vector3(0, ItemInterval - ItemInterval * i, -1);
		}
	}

	/// <summary>
	/// The opponent's panel has neither the sort nor the confirm button.
	/// </summary>
	public bool isOpp
	{
		set
		{
			_isOpp = value;
			_sortButton.gameObject.SetActive(!value);
			_confirmButton.gameObject.SetActive(false);
		}
	}

	public bool isSorting
	{
		set
		{
			if (_isOpp)
				return;
			_sortButton.gameObject.SetActive(!value);
			_confirmButton.gameObject.SetActive(value);
		}
	}

	public bool isSortBtnEnable
	{
		set { _sortButton.buttonEnabled = value; }
	}

	public int power
	{
		set
		{
			_power.text = value.ToString();
			_power.GetComponent<TextScaleFit>().Fit();
		}
	}

	public void SetSortEvent(Action action)
	{
		_sortButton.touchableObject.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	public void SetConfirmEvent(Action action)
	{
		_confirmButton.touchableObject.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	/// <summary>
	/// The player's panel slides in from the left edge, the opponent's from the right.
	/// </summary>
	public void Show(bool isMine)
	{
		gameObject.SetActive(true);
		float x = isMine ? -332.5f : 332.5f;
		transform.localPosition = new Vector3(isMine ? -600.5f : 600.5f, -54f, -1f);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(x, -54f, -1f), "time", 0.47f));
	}

	public void Hide(bool isMine)
	{
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(isMine ? -600.5f : 600.5f, -54f, -1f),
			"time", 0.3f, "oncomplete", "OnHideComplete"));
	}

	private void OnHideComplete()
	{
		gameObject.SetActive(false);
	}

	public void QuickHide(bool isMine)
	{
		iTween.Stop(gameObject);
		transform.localPosition = new Vector3(isMine ? -600.5f : 600.5f, -54f, -1f);
		gameObject.SetActive(false);
	}
}
