/*
 * Paging controller. A drag longer than 5 units, on release, pages one item away from the item
 * that was nearest the origin at touch-down, moving at 2000 units/s. Touch is switched off via
 * isTouchAble until the rebound lands. Paging counts _movingLen down to zero and then calls
 * Focused, which snaps the nearest item onto the origin (Rebound) and reports it through
 * delegateOnFocused. SetClickPaging and FocusToIndex start a page or jump from code. With
 * canMoveOutWhenToTheEdge false, drags that would pull past the first or last focused item are
 * ignored.
 */
using UnityEngine;
using System;

/// <summary>
/// 在focus控制的基础上加上翻页的功能
/// </summary>
[RequireComponent (typeof(UILandscapeList))]
public class UILandscapeListPagingController:BaseMonoBehaviour {
	/// <summary>
	/// 控制器状态
	/// </summary>
	public enum Status{
		StopPaging,
		LeftPaging,
		RightPaging,
		Rebound
	}

	UILandscapeList _list;

	/// <summary>
	/// 滚动速度
	/// </summary>
	private float _movingV;

	/// <summary>
	/// 滚动特定长度值
	/// </summary>
	private float _movingLen;

	private bool _moved = false;

	/// <summary>
	/// 启动滚动最小经线距离
	/// </summary>
	private float _startMoveLimit = 5f;

	/// <summary>
	/// Unassigned, so it starts as StopPaging, the enum's first value, and Update stays idle.
	/// </summary>
	private Status _status;

	private float _reboundDistance;

	/// <summary>
	/// Set by Focused and FocusToIndex. SetClickPaging and the edge check in drags read it.
	/// </summary>
	private int _focusIndex;

	// 翻页目标项索引
	private int _targetMoveItemIndex = -1;

	/// <summary>
	/// Set when a release lands past either end. It makes Focused rebound at full _speed instead of
	/// a tenth.
	/// </summary>
	private bool _outOfBounds = false;

	public bool canMoveOutWhenToTheEdge = true;

	private float _speed = 2000;

	/// <summary>
	/// The paging target is chosen relative to this item, not to where the drag ended.
	/// </summary>
	private int _itemIndexWhenDown = -1;

	public event Action<TouchWrapper> delegateOnMoveStart;

	public event Action<int> delegateOnFocused;

	public event Action delegateOnReboundUpdate;

	void Awake(){
		InitDownEvent ();
		InitMoveEvent ();
		InitUpEvent ();
	}

	public UILandscapeList list{
		get {
			if (_list == null) {
				_list = GetComponent<UILandscapeList> ();
			}
			return _list;
		}
	}

	public UIContainer container{
		get {
			return list.container;
		}
	}

	void InitDownEvent(){
		touchableObject.SetDownEvent ((TouchWrapper wrapper) => {
			// Records the item nearest the list origin at touch-down, found in assembly space.
			_itemIndexWhenDown = list.ClosestItemIndexToXInLocal(- list.assemblyLocalPosition.x);
			_moved = false;
			return false;
		});
	}

	void InitMoveEvent(){
		touchableObject.SetMoveEvent ((TouchWrapper wrapper) => {
			if(!canMoveOutWhenToTheEdge){
				if(_focusIndex == 0){
					// Compares total displacement from the down point, not this event's delta.
					// Every move event of an outward drag at an end item is dropped.
					if(wrapper.position.x - wrapper.downPosition.x >= 0){  //向右滑动
						return;
					}
				}
				if(_focusIndex == container.Count - 1){
					if(wrapper.position.x - wrapper.downPosition.x <= 0){  //向左滑动
						return;
					}
				}
			}
			if(!_moved){
				if (Mathf.Abs(wrapper.position.x - wrapper.downPosition.x) > _startMoveLimit) {
					if(delegateOnMoveStart!=null){
						delegateOnMoveStart(wrapper);
					}
					_moved = true;
				}
			}
			list.MoveChildren (wrapper.deltaPosition.x);
		});
	}

	void InitUpEvent(){
		touchableObject.SetUpEvent ((TouchWrapper wrapper) => {
			if (Mathf.Abs(wrapper.position.x - wrapper.downPosition.x) > _startMoveLimit) {
				if (wrapper.position.x - wrapper.downPosition.x > 0) {
					// A rightward drag targets the previous item, and a positive speed moves the
					// list right.
					_targetMoveItemIndex = _itemIndexWhenDown - 1;
					if(_targetMoveItemIndex>=0 && _targetMoveItemIndex<container.Count){
						_status = Status.RightPaging;
						_movingV = _speed;
						// _movingLen is the shift still needed, measured at release, so it
						// accounts for the distance already dragged. Example: assembly -200 and
						// target at 100 give 100.
						_movingLen = - list.assemblyLocalPosition.x - container[_targetMoveItemIndex].transform.localPosition.x;
						touchableObject.isTouchAble = false;
					}else{
						_status = Status.StopPaging;
					}
				} else {
					_targetMoveItemIndex = _itemIndexWhenDown + 1;
					if(_targetMoveItemIndex>=0 && _targetMoveItemIndex<container.Count){
						_status = Status.LeftPaging;
						_movingV =  -_speed;
						_movingLen = - list.assemblyLocalPosition.x - container[_targetMoveItemIndex].transform.localPosition.x;
						touchableObject.isTouchAble = false;
					}else {
						_status = Status.StopPaging;
					}
				}
			} else {
				_status = Status.StopPaging;
			}
			// Past either end, Focused runs at once and replaces any paging state with a fast
			// rebound. Focused also sets the speed from the rebound direction.
			if (distanceOfFirstItemToFocusedPosition > 0) {
				_outOfBounds = true;
				Focused();
			}else if(distanceOfLastItemToFocusedPosition<0){
				_outOfBounds = true;
				_movingV =  _speed;
				Focused();
			}else{
				_outOfBounds = false;
			}
		});
	}

	float distanceOfFirstItemToFocusedPosition{
		get {
			if (container.Count > 0) {
				return list.assemblyLocalPosition.x + container [0].transform.localPosition.x;
			}
			// An empty list reports 0, so release never calls Focused on it.
			return 0;
		}
	}

	float distanceOfLastItemToFocusedPosition{
		get {
			if (container.Count > 0) {
				return list.assemblyLocalPosition.x + container [container.Count - 1].transform.localPosition.x;
			}
			return 0;
		}
	}


	/// <summary>
	/// This reads container[_focusIndex ± 1] directly, so that neighbour must exist.
	/// </summary>
	public void SetClickPaging(bool isRightPaging){
		if (isRightPaging) {
			_movingV = _speed;
			_movingLen = - list.assemblyLocalPosition.x - container[_focusIndex - 1].transform.localPosition.x;
			_status = Status.RightPaging;
		} else {
			_movingV =  -_speed;
			_movingLen = - list.assemblyLocalPosition.x - container[_focusIndex + 1].transform.localPosition.x;
			_status = Status.LeftPaging;
		}
	}

	void Paging(bool isRightPaging){
		if (isRightPaging) {
			// The remaining length shrinks by each frame's step until it reaches or passes zero.
			// Focused then takes back the overshoot at speed/10. Example: 100 left at 32 per frame
			// passes zero after 4 frames, at -28.
			if (_movingLen <= 0) {
				_status = Status.StopPaging;
				Focused ();
			} else {
				list.MoveChildren (_movingV * Time.deltaTime);
				_movingLen -= _movingV * Time.deltaTime;
			}
		} else {
			if (_movingLen >= 0) {
				_status = Status.StopPaging;
				Focused ();
			} else {
				list.MoveChildren (_movingV * Time.deltaTime);
				_movingLen -= _movingV * Time.deltaTime;
			}
		}
	}

	void Focused(){
		int index = list.ClosestItemIndexToXInLocal (-list.assemblyLocalPosition.x);
		_focusIndex = index;
		UIContainerItem focusedItem = list.container [index];
		// This is the shift that puts the nearest item on the origin. When it is exactly 0, the
		// state goes straight to StopPaging.
		this._reboundDistance = 0-list.assemblyLocalPosition.x - focusedItem.transform.localPosition.x;
		_status = Status.Rebound;
		if (_reboundDistance > 0) {
			if (_outOfBounds) {
				_movingV = _speed;
			} else {
				_movingV = _speed/10;
			}
		}else if(_reboundDistance < 0){
			if(_outOfBounds){
				_movingV = -_speed;
			}else{
				_movingV = -_speed/10;
			}
		}else{
			_status = Status.StopPaging;
		}

		if (delegateOnFocused!=null) {
			delegateOnFocused(index);
		}
	}

	public int focusIndex{
		get {
			return _focusIndex;
		}
	}

	public void FocusToIndex(int index){
		// Out-of-range indexes are ignored. Otherwise the list jumps immediately, with no
		// animation, and delegateOnFocused is raised.
		if (index < 0 || index > list.container.Count - 1) {
			return;
		}
		_focusIndex = index;
		float deltaX = list.assemblyLocalPosition.x + list.container [index].transform.localPosition.x;
		list.MoveChildren (-deltaX);

		if (delegateOnFocused!=null) {
			delegateOnFocused(index);
		}
	}
	/// <summary>
	/// 反弹到单元项中心位置时的更新
	/// </summary>
	private void OnReboundUpdate(){
		// This uses the same overshoot test as the focused controller. On landing, touch is turned
		// back on.
		if ((_reboundDistance - Time.deltaTime * this._movingV)*this._reboundDistance < 0) {
			list.MoveChildren (this._reboundDistance);
			_status = Status.StopPaging;
			touchableObject.isTouchAble = true;
		} else {
			list.MoveChildren (Time.deltaTime * this._movingV);
			this._reboundDistance -= Time.deltaTime * this._movingV;
		}

		if(delegateOnReboundUpdate!=null){
			delegateOnReboundUpdate();
		}
	}

	void Update(){
		switch(_status){
		case Status.RightPaging:
			Paging(true);
			break;
		case Status.LeftPaging:
			Paging (false);
			break;
		case Status.Rebound:
			OnReboundUpdate ();
			break;
		}
	}
}
