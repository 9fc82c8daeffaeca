/*
 * Vertical list: stacks container items top to bottom under a lazily created "Assembly" child,
 * keeping each item's x, and scrolls by shifting that object in y. The first access to container
 * subscribes to add and remove callbacks. Each change re-parents the item and re-runs Layout, and
 * removing the last item also resets the assembly and raises delegateOnRemoveAll.
 * isContentFillViewPort is a value cached by Layout, so it reflects only the latest Layout call.
 */
using UnityEngine;
using System;

[RequireComponent (typeof(UIContainer))]
public class UIPortraitList : BaseMonoBehaviour {
	private UIContainer _container;
	private GameObject _assembly;

	public event Action delegateOnRemoveAll;

	public UIContainer container {
		get {
			if (_container == null) {
				_container = GetComponent<UIContainer> ();
				_container.delegateOnChildAdded += (UIContainerItem obj) => {
					obj.transform.parent = assembly.transform;
					Layout ();
				};
				_container.delegateOnChildRemoved += (UIContainerItem obj) => {
					obj.transform.parent = assembly.transform;
					DetecIfRemoveAll();
					Layout ();
				};
			}
			return _container;
		}
	}

	void Awake(){
		// Positions the current items once at start. Through the container getter, this also
		// subscribes the add and remove callbacks.
		Layout ();
	}

	GameObject assembly {
		get {
			if (_assembly == null) {
				_assembly = new GameObject ("Assembly");
				_assembly.transform.parent = transform;
				_assembly.transform.localPosition = Vector3.zero;
				for (int i = 0; i < container.Count; i++) {
					container [i].transform.parent = _assembly.transform;
				}
			}
			return _assembly;
		}
	}

	bool _isContentFillViewPort;

	public void Layout(){
		// Starts at the top edge, half the height above the origin, and places each item's centre
		// half its height lower. Example: height 400 with 100-high items gives 150, 50, -50 and so
		// on.
		Vector2 cursor = new Vector2 (0, rectangle.LossyBounds.height/2);
		for (int i=0; i<container.Count; i++) {
			cursor.y -= container [i].size.y/2f;
			Vector3 pos = container [i].transform.localPosition;
			Utils.SetLocalPosition (container [i].gameObject, new Vector2 (pos.x, cursor.y));
			cursor.y -= container [i].size.y/2f;
		}
		// After the loop, cursor.y is the content's bottom. Content fills the view only if that
		// bottom lies strictly below the viewport's yMin.
		_isContentFillViewPort = rectangle.Position.y + cursor.y < rectangle.LossyBounds.yMin;
	}

	public void MoveChildren(float dy){
		if (container.Count > 0) {
			Utils.Move (assembly, 0, dy);
		}
	}

	public void MoveItemTo(int fromIndex,int toIndex){
		container.MoveItemTo (fromIndex, toIndex);
		Layout ();
	}

	/// <summary>
	/// Returns false without changes when the item is not in the container.
	/// </summary>
	public bool MoveItemTo(UIContainerItem item,int toIndex){
		int index = IndexOf (item);
		if (index < 0) {
			return false;
		}
		MoveItemTo (index, toIndex);
		return true;
	}

	public int IndexOf(UIContainerItem item){
		return container.IndexOf (item);
	}

	/// <summary>
	/// 列表滚出边界顶端的长度值 负数表示未曾溢出
	/// </summary>
	/// <value>The length of first item exceed bounds.</value>
	public float LengthOfFirstItemExceedBounds{
		get {
			if (container.Count == 0) {
				return 0;
			}
			Rect rect = rectangle.LossyBounds;
			// Positive when the top item extends above the viewport top, meaning the list is
			// scrolled down.
			return container [0].bounds.yMax - rect.yMax;
		}
	}

	/// <summary>
	/// assembly内容y轴长度是否大于viewport高
	/// </summary>
	public bool isContentFillViewPort {
		get { return _isContentFillViewPort; }
	}

	/// <summary>
	/// 列表滚出边界底部的长度值 负数表示未曾溢出
	/// </summary>
	/// <value>The length of last item exceed bounds.</value>
	public float LengthOfLastItemExceedBounds{
		get {
			if (container.Count == 0) {
				return 0;
			}
			Rect rect = rectangle.LossyBounds;
			// Negative when the bottom item's lower edge lies below the viewport's bottom.
			return container [container.Count - 1].bounds.yMin - rect.yMin;
		}
	}

	/// <summary>
	/// 获取或改变滚动列表滚动进度
	/// </summary>
	/// <value>The progress.</value>
	public float progress{
		get {
			if (!isContentFillViewPort) {
				return 0;
			}
			float len = 0;
			if((len = LengthOfFirstItemExceedBounds)<0){
				return 0;
			}
			float yMax = container [0].bounds.yMax;
			float yMin = container [container.Count - 1].bounds.yMin;
			// Example: content 600 high in a 400 viewport gives maxLen 200, so a top overflow of
			// 50 yields 0.25. There is no upper clamp here.
			float maxLen = yMax - yMin - rectangle.LossyBounds.height;
			if (maxLen < 1) {
				return 0;
			}
			return len / maxLen;
		}
		set {
			if (container.Count == 0) {
				return;
			}
			float yMax = container [0].bounds.yMax;
			if (!isContentFillViewPort) {
				return;
			}
			float deltaProgress = value - progress;
			float yMin = container [container.Count - 1].bounds.yMin;
			float maxLen = yMax - yMin - rectangle.LossyBounds.height;
			// Positive deltas move the assembly up. Example: going from 0.25 to 0.5 with maxLen
			// 200 shifts it by 50.
			MoveChildren (maxLen * deltaProgress);
		}
	}

	private void DetecIfRemoveAll(){
		// Runs before Layout in the remove callback. When the container is empty, the scroll
		// offset is reset so newly added items start at the top.
		if (container.Count <= 0) {
			assembly.transform.localPosition = Vector3.zero;
			if (delegateOnRemoveAll != null) {
				delegateOnRemoveAll ();
			}
		}
	}
}
