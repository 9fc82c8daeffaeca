/*
 * Shows the 3v3 season rank page from what its controller adds: rank rows and award rows, each in
 * its own scrolling grid, plus a fixed self row, a countdown and a collect button. Items are added
 * one at a time and placed by LayoutItemForAdd, while Clear empties both grids. Rows that a grid
 * removes are destroyed through delegateOnChildRemoved. Show fits the rows' touch clipping to
 * their scroll areas and then raises onShow, which is how the controller knows to load data.
 */
using UnityEngine;
using System;
using XLayouts;

/// <summary>
/// The 3v3 season rank page: the top players with the player's own row under the list, the
/// awards of each rank range, the time left in the season, and the collect button once the season
/// has ended with an award for the player.
/// </summary>
public class Race3v3RankControlPanelView : MonoBehaviour
{
	[SerializeField] private GameObject PrefabRankItem;
	[SerializeField] private XGridLayout _rankList;
	[SerializeField] private XPortraitScroll _rankScroll;
	[SerializeField] private Race3v3RankItemView _selfItem;
	[SerializeField] private GameObject PrefabAwardItem;
	[SerializeField] private XGridLayout _awardList;
	[SerializeField] private XPortraitScroll _awardScroll;
	[SerializeField] private CommonTimeView _time;
	[SerializeField] private CommonButtonWithMask _collectButton;

	public event Action onShow;

	/// <summary>
	/// The last range start that received a label; -1 means no award row has been added since the
	/// last Clear.
	/// </summary>
	private int _lastRangeMin = -1;

	void Awake()
	{
		_time.SetTimeFormat(_time.GetTimeFormat2, StringConfig.GetString("Endsin"));
		// A touch that turns into a drag releases any row it pressed, so scrolling does not count
		// as a tap.
		ReleaseTouchOnDrag(_rankScroll, _rankList);
		ReleaseTouchOnDrag(_awardScroll, _awardList);
		_rankList.delegateOnChildRemoved += OnChildRemoved;
		_awardList.delegateOnChildRemoved += OnChildRemoved;
	}

	void OnEnable()
	{
		// Restarts the countdown whenever the page is turned on again.
		_time.ReStartTimeCount();
	}

	void OnDestroy()
	{
		_rankList.delegateOnChildRemoved -= OnChildRemoved;
		_awardList.delegateOnChildRemoved -= OnChildRemoved;
	}

	private void ReleaseTouchOnDrag(XPortraitScroll scroll, XGridLayout layout)
	{
		scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (w) =>
		{
			layout.Foreach((item) => { item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver); });
		};
	}

	private void OnChildRemoved(XItem obj)
	{
		Destroy(obj.gameObject);
	}

	public Race3v3RankItemView selfItem
	{
		get { return _selfItem; }
	}

	public Race3v3RankItemView AddItem()
	{
		var item = (Instantiate(PrefabRankItem) as GameObject).GetComponent<Race3v3RankItemView>();
		LayoutItemForAdd(item.GetComponent<XItem>(), _rankList, _rankScroll);
		return item;
	}

	/// <summary>
	/// One award of the range min to max. The awards of a range come one after another, so only
	/// the first of them carries the range label.
	/// </summary>
	public Race3v3RankAwardBonusItemView AddAwardItem(int min, int max)
	{
		var item = (Instantiate(PrefabAwardItem) as GameObject).GetComponent<Race3v3RankAwardBonusItemView>();
		NativeTextSprite range = item.transform.Find("Range").GetComponent<NativeTextSprite>();
		// Awards with the same min come one after another, so only the first of them shows the
		// label. This works only if Clear resets _lastRangeMin between builds.
		range.gameObject.SetActive(min != _lastRangeMin);
		// For example, min 4 and max 10 give "4-10", while min 1 and max 1 give just "1".
		range.text = min == max ? min.ToString() : min + "-" + max;
		_lastRangeMin = min;
		LayoutItemForAdd(item.GetComponent<XItem>(), _awardList, _awardScroll);
		return item;
	}

	private void LayoutItemForAdd(XItem item, XGridLayout layout, XPortraitScroll scroll)
	{
		item.transform.parent = layout.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		// Each new row clips its touches to its own scroll area, so a row scrolled out of view
		// cannot be tapped.
		item.BroadcastMessage("EnableClipBoundsAndSetTo", (scroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
		// The scroll progress is kept across the add so the list does not jump while rows arrive.
		var progress = scroll.progress;
		layout.AddItem(item);
		scroll.progress = progress;
		var pos = item.transform.localPosition;
		// Only the depth is changed: the grid's x and y placement is kept, and z is set to 9.
		item.transform.localPosition = new Vector3(pos.x, pos.y, 9);
	}

	public void Clear()
	{
		_rankList.Clear();
		_awardList.Clear();
		_lastRangeMin = -1;
	}

	public void StartTimeCount(TimeSpan time, Action onDone)
	{
		// A negative span is clamped to zero, so an ended season shows a finished countdown.
		_time.StartTimeCount(time < TimeSpan.Zero ? TimeSpan.Zero : time, onDone);
	}

	public bool isCollectVisible
	{
		set { _collectButton.gameObject.SetActive(value); }
	}

	public void SetCollectEvent(Action action)
	{
		_collectButton.touchableObject.SetClickEvent(() =>
		{
			if (action != null) action();
		});
	}

	private void UpdateChildrensTouchClipBounds()
	{
		_rankList.BroadcastMessage("EnableClipBoundsAndSetTo", (_rankScroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
		_awardList.BroadcastMessage("EnableClipBoundsAndSetTo", (_awardScroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		// The existing rows' clipping is refreshed before onShow, which starts the reload.
		UpdateChildrensTouchClipBounds();
		if (onShow != null) onShow();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void QuickHide()
	{
		gameObject.SetActive(false);
	}
}
