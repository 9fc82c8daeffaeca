using UnityEngine;
using System;
using System.Collections.Generic;
using XLayouts;

/// <summary>
/// A player ranking list (city daily or weekly rank). The player's own row is pinned at the top or
/// bottom edge while its real row is scrolled out of view, or at the bottom when the player is not
/// in the list. After the season ends (isJieSuan) the header shows the city instead of the
/// countdown.
/// </summary>
public class PersonalRankPanelView : MonoBehaviour
{
	[SerializeField] private GameObject PrefabRankItem;
	[SerializeField] private GameObject PrefabListPregressLight;
	[SerializeField] private GameObject _myRankBG;
	[SerializeField] private XGridLayout _rankList;
	[SerializeField] private XPortraitScroll _scroll;
	[SerializeField] private NativeTextSprite _titleName;
	[SerializeField] private NativeTextSprite _cityName;
	[SerializeField] private CommonTimeView _time;
	[SerializeField] private PersonalRankItemView _selfItem;
	[SerializeField] private GameObject _normalBar;
	[SerializeField] private GameObject _jieSuanBar;

	private ListProgressLightView _listProgressLight;
	private List<PersonalRankItemView> _items = new List<PersonalRankItemView>();
	private PersonalRankItemView _selfItemInList;
	private bool _isInList;
	private bool _isJieSuan;

	private ListProgressLightView listProgressLight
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

	void Awake()
	{
		listProgressLight.transform.localPosition = new Vector3(413.3f, -46.0f, -15f);
		listProgressLight.gameObject.SetActive(false);
		_time.SetTimeFormat(_time.GetTimeFormat2, StringConfig.GetString("Endsin"));

		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += delegate(TouchWrapper w)
		{
			listProgressLight.SetLenth(_scroll.localSize.y);
			listProgressLight.Show();
			_rankList.Foreach(delegate(XItem item)
			{
				item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver);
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
		_rankList.delegateOnChildRemoved += OnChildRemoved;
	}

	void OnEnable()
	{
		_time.ReStartTimeCount();
	}

	void OnDestroy()
	{
		_rankList.delegateOnChildRemoved -= OnChildRemoved;
	}

	void Update()
	{
		UpdateSelfItemPos();
	}

	private void OnChildRemoved(XItem item)
	{
		// The highlight may sit on the removed row; it is taken back first so it is not destroyed.
		if (_myRankBG.transform.parent == item.transform)
		{
			_myRankBG.SetActive(false);
			_myRankBG.transform.parent = transform;
		}
		Destroy(item.gameObject);
	}

	public string titleName
	{
		set { _titleName.text = value; }
	}

	public string cityName
	{
		set { _cityName.text = value; }
	}

	public PersonalRankItemView selfItem
	{
		get { return _selfItem; }
	}

	public bool canShowSelfItem { get; set; }

	public PersonalRankItemView AddItem()
	{
		PersonalRankItemView item = (Instantiate(PrefabRankItem) as GameObject).GetComponent<PersonalRankItemView>();
		item.transform.parent = transform;
		_items.Add(item);
		LayoutItemForAdd(item.GetComponent<XItem>());
		return item;
	}

	private void LayoutItemForAdd(XItem item)
	{
		item.transform.parent = _rankList.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
		float progress = _scroll.progress;
		_rankList.AddItem(item);
		_scroll.progress = progress;
		Vector3 v = item.transform.localPosition;
		item.transform.localPosition = new Vector3(v.x, v.y, 9);
	}

	/// <summary>
	/// Marks the row that is the player's own, or with false that none is.
	/// </summary>
	public void SetSelfItemInList(PersonalRankItemView item, bool isShow)
	{
		_isInList = isShow && item != null;
		if (_isInList)
		{
			_selfItemInList = item;
			_myRankBG.SetActive(true);
			_myRankBG.transform.parent = item.transform;
			_myRankBG.transform.localPosition = new Vector3(0, 0, -0.1f);
		}
		else
		{
			_selfItemInList = null;
			_myRankBG.SetActive(false);
		}
	}

	/// <summary>
	/// World y of the top pin line, under the header; the season-end header is taller.
	/// </summary>
	private float PositionYUp
	{
		get
		{
			Vector3 screenTop = Camera2D.instance.FitPosition(new Vector3(0, 240, -100));
			return screenTop.y - (_isJieSuan ? 196.15f : 134f);
		}
	}

	private float PositionYDown
	{
		get
		{
			Vector3 screenBottom = Camera2D.instance.FitPosition(new Vector3(0, -240, -100));
			return screenBottom.y + 42;
		}
	}

	private void UpdateSelfItemPos()
	{
		if (!canShowSelfItem)
		{
			_selfItem.gameObject.SetActive(false);
			return;
		}
		float y;
		if (_isInList)
		{
			float v = _selfItemInList.transform.position.y;
			if (v > PositionYUp)
				y = PositionYUp - 1.0f;
			else if (v < PositionYDown)
				y = PositionYDown - 1.0f;
			else
			{
				_selfItem.gameObject.SetActive(false);
				return;
			}
		}
		else
		{
			y = PositionYDown - 1.0f;
		}
		_selfItem.gameObject.SetActive(true);
		Vector3 pos = _selfItem.transform.position;
		_selfItem.transform.position = new Vector3(pos.x, y, pos.z);
	}

	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		_time.StartTimeCount(time, onDone);
	}

	public bool isJieSuan
	{
		get { return _isJieSuan; }
		set
		{
			_isJieSuan = value;
			_normalBar.SetActive(!value);
			_jieSuanBar.SetActive(value);
			// The season-end header pushes the list 31 lower and takes 62 more height.
			SetListLayout(value ? -77.075f : -46.0f, value ? 192.15f : 130f);
		}
	}

	/// <summary>
	/// When the player's own rank is below the list, the pinned row takes the bottom, so the list
	/// sits 24 higher and reserves 48 more height.
	/// </summary>
	public void SetListWhenMyRankBiggerThan(bool isJieSuan)
	{
		SetListLayout(isJieSuan ? -53.075f : -22.0f, isJieSuan ? 240.15f : 178f);
	}

	private void SetListLayout(float y, float occupySizeY)
	{
		_scroll.transform.localPosition = new Vector3(129.0f, y, -15);
		GetComponent<UIFitForList>().occupySizeY = occupySizeY;
		listProgressLight.transform.localPosition = new Vector3(413.3f, y, -15f);
	}

	public void Clear()
	{
		_items.Clear();
		_rankList.Clear();
	}

	public void UpdateChildrensTouchClipBounds()
	{
		_rankList.BroadcastMessage("EnableClipBoundsAndSetTo", _scroll.rect, SendMessageOptions.DontRequireReceiver);
	}
}
