using UnityEngine;
using System;
using XLayouts;
using Lantevan.Jallabex.Protocol.RaceVs3;

/// <summary>
/// The challenger tab of the 3v3 side panel: a scrolling list of the players who raced against
/// this player, one row each.
/// </summary>
public class Race3v3ChallengerInfoPanelView : MonoBehaviour
{
	[SerializeField] private GameObject PrefabChallengerInfoItem;
	[SerializeField] private XGridLayout _layout;
	[SerializeField] private XPortraitScroll _scroll;

	public event Action onShow;

	void Awake()
	{
		// A drag on the list releases whatever row was pressed.
		_scroll.GetComponent<UIPortrailListTouch>().delegateOnMoveStart += (w) => { _layout.Foreach((item) => { item.BroadcastMessage("NotifyTouchUp", w, SendMessageOptions.DontRequireReceiver); }); };
		_layout.delegateOnChildRemoved += OnChildRemoved;
	}

	void OnChildRemoved(XItem item)
	{
		Destroy(item.gameObject);
	}

	void OnDestroy()
	{
		_layout.delegateOnChildRemoved -= OnChildRemoved;
	}

	/// <summary>
	/// The new row goes on top; tapping it plays the replay of that race.
	/// </summary>
	public void AddItem(Vs3HistoryBean history, Action onReplay)
	{
		var item = (Instantiate(PrefabChallengerInfoItem) as GameObject).GetComponent<Race3v3PlayerInfoItemView>();
		item.transform.parent = _layout.transform;
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		item.BroadcastMessage("EnableClipBoundsAndSetTo", (_scroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
		item.SetClickEvent(onReplay);
		// Progress is kept across the add so the list does not jump.
		var progress = _scroll.progress;
		_layout.AddItem(item.GetComponent<XItem>());
		_layout.MoveItemTo(_layout.count - 1, 0);
		_scroll.progress = progress;
	}

	public void Clear()
	{
		_layout.Clear();
	}

	public void UpdateChildrensTouchClipBounds()
	{
		_layout.BroadcastMessage("EnableClipBoundsAndSetTo", (_scroll as XItem).rect, SendMessageOptions.DontRequireReceiver);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		if (onShow != null) onShow();
		UpdateChildrensTouchClipBounds();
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
