using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A sliding list of the player's cars to pick one for a race. Show fills it from the settings;
/// selecting a car lights it and raises delegateOnItemSelected with its index and setting.
/// </summary>
public class PickingCarPanelView : MonoBehaviour
{
	public class PickingCarItemSetting
	{
		public int carID;
		public int tNumber;
		public int carScore;
		public string carType;
		public string logoName;
	}

	[SerializeField] private GameObject PrefabPickingCarItem;
	[SerializeField] private UILandscapeListDefalutController _list;

	public event Action<int, PickingCarItemSetting> delegateOnItemSelected;

	private List<PickingCarItemSetting> _settings = new List<PickingCarItemSetting>();
	private List<PickingCarItemView> _items = new List<PickingCarItemView>();
	private PickingCarItemView _selectedView;

	void Awake()
	{
		// A press that turns into a scroll does not count as a tap on an item.
		_list.delegateOnMoveStart += (TouchWrapper w) => {
			for (int i = 0; i < _list.container.Count; i++)
				_list.container[i].BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
		};
	}

	public void Show(List<PickingCarItemSetting> settings)
	{
		gameObject.SetActive(true);
		RemoveAll();
		_settings = settings;
		for (int i = 0; i < settings.Count; i++) {
			int index = i;
			PickingCarItemView itemView = ((GameObject)Instantiate(PrefabPickingCarItem)).GetComponent<PickingCarItemView>();
			itemView.isInTraining = true;
			itemView.transform.parent = _list.transform;
			itemView.transform.localScale = Vector3.one;
			itemView.transform.localPosition = new Vector3(0, 0, 9);
			itemView.assemblySize = new Vector2(0.75f, 0.75f);
			itemView.carID = settings[i].carID;
			itemView.tNumber = settings[i].tNumber;
			itemView.carScore = settings[i].carScore;
			itemView.carType = settings[i].carType;
			itemView.brandLogo.logoName = settings[i].logoName;
			itemView.SetSelectEvent(() => Select(index));
			_list.container.AddItem(itemView);
			_items.Add(itemView);
		}
		_list.container.UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Select(int index)
	{
		if (index > _settings.Count - 1)
			return;
		if (_selectedView != null)
			_selectedView.MakeUnSelected();
		_selectedView = _items[index];
		_selectedView.MakeSelected();
		if (delegateOnItemSelected != null)
			delegateOnItemSelected(index, _settings[index]);
	}

	void RemoveAll()
	{
		foreach (PickingCarItemView item in _items)
			Destroy(item.gameObject);
		_items.Clear();
		_selectedView = null;
		_list.container.RemoveAll();
	}
}
