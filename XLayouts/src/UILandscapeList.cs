/*
 * Lays out the container's items left to right under a child object named "Assembly" and scrolls
 * them by shifting that one object, so the items keep fixed positions relative to it. The assembly
 * is created on first use and takes over any existing items. The first access to container
 * subscribes to add and remove callbacks, which re-parent the item and re-run Layout when
 * autoLayoutWhenItemUpdate is set. Edge and progress queries compare the first and last items'
 * bounds with rectangle.LossyBounds. The landscape controllers drive scrolling through
 * MoveChildren and read these values.
 */
using UnityEngine;

/// <summary>
/// 横向滚动列表组件
/// </summary>
/// <remarks>
/// 负责滚动模型的建立拆卸以及布局方式
/// 对外部开放的行为有InitAssemblyPos,MoveChildren,Layout
/// </remarks>
[RequireComponent (typeof(UIContainer))]
public class UILandscapeList : BaseMonoBehaviour {
	private UIContainer _container;
	private GameObject _assembly;
	public bool autoLayoutWhenItemUpdate = true;

	/// <summary>
	/// The callbacks are added only on the first access, while _container is still null, so each
	/// list subscribes once. Later accesses just return the cached component.
	/// </summary>
	public UIContainer container {
		get {
			if (_container == null) {
				_container = GetComponent<UIContainer> ();
				_container.delegateOnChildAdded += (UIContainerItem obj) => {
					obj.transform.parent = assembly.transform;
					if (autoLayoutWhenItemUpdate) {
						Layout ();
					}
				};
				_container.delegateOnChildRemoved += (UIContainerItem obj) => {
					obj.transform.parent = assembly.transform;
					if (autoLayoutWhenItemUpdate) {
						Layout ();
					}
				};
			}
			return _container;
		}
	}

	/// <summary>
	/// Lazily created at the list's origin. Any items already in the container are re-parented
	/// under it, so their layout positions are in assembly space from then on.
	/// </summary>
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

	/// <summary>
	/// Resets the scroll offset to zero. Item positions inside the assembly are left unchanged.
	/// </summary>
	public void InitAssemblyPos(){
		assembly.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// 布局一下子孙节点 以assembly为原点右横向布局
	/// </summary>
	public void Layout(){
		// The cursor starts at the viewport's left edge, half the width left of the origin. Each
		// item advances it by its full width, and offset shifts only that item's centre. Example:
		// width 300 and three 100-wide items with offset 0 place the centres at -100, 0 and 100.
		Vector2 cursor = new Vector2 (-rectangle.LossyBounds.width / 2, 0);
		for (int i=0; i<container.Count; i++) {
			UIContainerItem item = container [i];
			cursor.x += item.size.x / 2f;
			cursor.x += item.offset;
			Utils.SetLocalPosition (item.gameObject, cursor);
			cursor.x += item.size.x / 2f;
			// Taking offset back out keeps one item's offset from carrying over to the next item.
			cursor.x -= item.offset;
		}
	}

    /// <summary>
    /// 将所有子节点按Delta移动
    /// </summary>
    /// <param name="dx">Delta.</param>
	public void MoveChildren(float dx){
		// With no items this does nothing. Otherwise dx goes to Utils.Move on the assembly, along
		// x only.
		if (container.Count > 0) {
			Utils.Move (assembly, dx, 0);
		}
	}

	/// <summary>
	/// 获取assembly子节点的局部坐标
	/// </summary>
	/// <value>The assembly local position.</value>
	public Vector3 assemblyLocalPosition {
		get {
			return assembly.transform.localPosition;
		}
	}

    /// <summary>
    /// 一个子节点节点相对assembly的的局部坐标离局部坐标系中某一点最近
    /// </summary>
	public UIContainerItem ClosestItemToXInLocal(float x){
		// Returns null when the index search finds no item, which happens only for an empty
		// container.
		int index = ClosestItemIndexToXInLocal (x);
		if (index != -1) {
			return container [index];
		}
		return null;
	}

	/// <summary>
	/// 一个子节点节点相对assembly的的局部坐标离局部坐标系中某一点最近
	/// </summary>
	/// <param name="x">局部坐标点x的位置</param>
	public int ClosestItemIndexToXInLocal(float x){
		// This is a linear scan over item x in assembly space. The strict '<' means a tie keeps
		// the lower index, and the result is -1 when empty. Callers pass -assemblyLocalPosition.x,
		// which is the list origin expressed in assembly space.
		float distance = float.MaxValue;
		int index = -1;
		for (int i = 0; i < container.Count; i++) {
			UIContainerItem item = container [i];
            float d = Mathf.Abs (item.transform.localPosition.x - x);
			if (d < distance) {
				distance = d;
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// 列表滚出边界左侧的长度值 负数表示未曾溢出
	/// </summary>
	/// <value>The length of first item exceed bounds.</value>
	public float LengthOfFirstItemExceedBounds{
		get {
			if (container.Count == 0) {
				return 0;
			}
			Rect rect = rectangle.LossyBounds;
			// Positive when the first item's left edge, less its offset, lies right of the
			// viewport's left edge. Example: viewport xMin 0, item xMin 20 and offset 0 give 20.
			return container [0].bounds.xMin - rect.xMin - container [0].offset;
		}
	}

	/// <summary>
	/// assembly内容x轴长度是否大于viewport宽
	/// </summary>
	public bool isContentFillViewPort {
		get {
			if (container.Count == 0) {
				return false;
			}
			float xMin = container [0].bounds.xMin;
			// This relies on items being ordered left to right, as Layout places them. A span
			// exactly equal to the width counts as filling.
			float xMax = container [container.Count - 1].bounds.xMax;

			Rect rect = rectangle.LossyBounds;
			return xMax - xMin >= rect.width;
		}
	}

	/// <summary>
	/// 列表滚出边界右侧的长度值 负数表示未曾溢出
	/// </summary>
	/// <value>The length of last item exceed bounds.</value>
	public float LengthOfLastItemExceedBounds{
		get {
			if (container.Count == 0) {
				return 0;
			}
			Rect rect = rectangle.LossyBounds;
			// Negative when the last item's right edge, less its offset, lies inside the
			// viewport's right edge.
			return container [container.Count - 1].bounds.xMax - rect.xMax - container [container.Count - 1].offset;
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
			if ((len = LengthOfFirstItemExceedBounds) > 0) {
				return 0;
			}
			float xMin = container [0].bounds.xMin;
			float xMax = container [container.Count - 1].bounds.xMax;

			// maxLen is the scrollable range. Example: content 500 wide in a 300 viewport gives
			// 200. A first-item overflow of -50 then yields 0.25, and -250 is clamped to 1. A
			// range under 1 returns 0 rather than dividing by it.
			float maxLen = xMax - xMin - rectangle.LossyBounds.width;
			if (maxLen < 1f) {
				return 0;
			} else if (-len/maxLen > 1f) {
				return 1;
			}
			return -len / maxLen;
		}
		set {
			if (container.Count == 0) {
				return;
			}
			float xMin = container [0].bounds.xMin;
			if (!isContentFillViewPort) {
				return;
			}
			// Converts the requested change in progress into a shift. Example: going from 0.25 to
			// 0.75 with maxLen 200 moves the assembly by -100, which is leftward.
			float deltaProgress = value - progress;
			float xMax = container [container.Count - 1].bounds.xMax;
			float maxLen = xMax - xMin - rectangle.LossyBounds.width;
			MoveChildren (-maxLen * deltaProgress);
		}
	}
}
