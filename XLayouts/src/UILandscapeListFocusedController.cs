/*
 * Snapping controller: after a drag the list settles so that the item nearest the list's origin
 * sits exactly on it. delegateOnItemFocused reports that item's index. Drags move the list freely
 * and average their deltas. Release either rebounds at once through Focused or enters a
 * decelerating Moving state that later calls Focused. Update animates Moving and Rebound, and
 * delegateOnMoveing fires for every drag event and animation frame.
 */
using UnityEngine;
using System;


/// <summary>
/// 实现一个列表组件 可以定位 当列表停止滚动后ListItem位置会回弹到某ListItem中心点位置，该ListItem就叫做Focused
/// </summary>
[RequireComponent (typeof(UILandscapeList),typeof(TouchableObject))]
public class UILandscapeListFocusedController:BaseMonoBehaviour {
	public enum Status{
		Focused,
		Moving,
		Rebound,
		UnderControl
	}

	UILandscapeList _list;

	/// <summary>
	/// Releases slower than this snap straight away, and every rebound moves at least this fast.
	/// </summary>
	float minVelocity = 200;

	float _movingV;

	Status _status = Status.Focused;

	bool _moved = false;

	float _reboundDistance;

	public event Action<int> delegateOnItemFocused;

	public event Action<TouchWrapper> delegateOnMoveStart;

	public event Action delegateOnMoveing;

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
		touchableObject.SetDownEvent (()=>{
			_movingV = 0;
			_status = Status.UnderControl;
			_moved = false;
			return false;
		});
	}

	void InitMoveEvent(){
		touchableObject.SetMoveEvent ((TouchWrapper wrapper) => {
			if(!_moved){
				if (Mathf.Abs(wrapper.position.x - wrapper.downPosition.x) > 5) {
					if(delegateOnMoveStart!=null){
						delegateOnMoveStart(wrapper);
					}
					_moved = true;
				}
			}
			list.MoveChildren (wrapper.deltaPosition.x);
			// Same smoothing as a running average: half the previous value plus half the new
			// delta.
			_movingV = (_movingV + wrapper.deltaPosition.x)/2;
			if(delegateOnMoveing!=null){
				delegateOnMoveing();
			}
		});
	}

	void InitUpEvent(){
		touchableObject.SetUpEvent (()=>{
			// The per-event average becomes a fling speed. With an empty container the state
			// simply returns to Focused, with no callback.
			_movingV*=30;
			if (container.Count == 0) {
				_status = Status.Focused;
				return;
			}
			if (distanceOfFirstItemToFocusedPosition > 0) {
				// When dragged past the first item, the speed is set back toward the end. Focused
				// keeps it if it is already faster than minVelocity in that direction. Example: an
				// overshoot of 50 gives -500.
				_movingV = -distanceOfFirstItemToFocusedPosition * 10;
				Focused();
			}else if(distanceOfLastItemToFocusedPosition<0){
				_movingV = -distanceOfLastItemToFocusedPosition * 10;
				Focused();
			}else if(Mathf.Abs(_movingV) < minVelocity){
				Focused();
			}else{
				_status = Status.Moving;
			}
		});
	}

	/// <summary>
	/// This is the first item's x in the list's own space. Positive means it sits right of the
	/// origin, past the start.
	/// </summary>
	float distanceOfFirstItemToFocusedPosition{
		get {
			return list.assemblyLocalPosition.x + container[0].transform.localPosition.x;
		}
	}

	float distanceOfLastItemToFocusedPosition{
		get {
			return list.assemblyLocalPosition.x + container[container.Count - 1].transform.localPosition.x;
		}
	}

	void Focused(){
		// -assemblyLocalPosition.x is the list origin in assembly space. Example: assembly at -130
		// with items at 0, 100 and 200 picks item 1, and _reboundDistance becomes 30.
		int index = list.ClosestItemIndexToXInLocal (-list.assemblyLocalPosition.x);
		UIContainerItem focusedItem = list.container [index];
		this._reboundDistance = 0-list.assemblyLocalPosition.x - focusedItem.transform.localPosition.x;
		_status = Status.Rebound;
		// This forces at least minVelocity toward the target and keeps a faster speed that already
		// points that way.
		if (_reboundDistance > 0 && _movingV < minVelocity) {
			_movingV = minVelocity;
		}else if(_reboundDistance < 0 && _movingV > -minVelocity){
			_movingV = -minVelocity;
		}

		if (delegateOnItemFocused!=null) {
			delegateOnItemFocused(index);
		}
	}

	/// <summary>
	/// Jumps without animation or callback. Negative indexes become 0.
	/// </summary>
	public void LocateTo(int itemIndex){
		if (itemIndex < 0) {
			itemIndex = 0;
		}
		float deltaX = 0 - list.assemblyLocalPosition.x - container [itemIndex].transform.localPosition.x;
		list.MoveChildren (deltaX);
	}

	private void OnReboundUpdate(){
		// The product turns negative when this frame's step would pass the target. The list then
		// moves exactly the remaining distance and stops. Example: 3 left, 200 units/s and a 0.02
		// s frame give a step of 4, so it moves 3.
		if ((_reboundDistance - Time.deltaTime * this._movingV)*this._reboundDistance < 0) {
			list.MoveChildren (this._reboundDistance);
			_status = Status.Focused;
		} else {
			list.MoveChildren (Time.deltaTime * this._movingV);
			this._reboundDistance -= Time.deltaTime * this._movingV;
		}

		if(delegateOnMoveing!=null){
			delegateOnMoveing();
		}
	}

	private void OnMovingUpdate(){
		// Deceleration is 200 units/s² against the current direction. Dropping under minVelocity
		// or running past either end hands over to Focused.
		float deltaV = -200 * Mathf.Sign (this._movingV);
		list.MoveChildren (this._movingV * Time.deltaTime);
		_movingV += deltaV * Time.deltaTime;
		if (Mathf.Abs (_movingV) < minVelocity || distanceOfFirstItemToFocusedPosition > 0 || distanceOfLastItemToFocusedPosition < 0) {
			Focused ();
		}

		if(delegateOnMoveing!=null){
			delegateOnMoveing();
		}
	}

	void Update(){
		switch(_status){
		case Status.Moving:
			OnMovingUpdate();
			break;
		case Status.Rebound:
			OnReboundUpdate ();
			break;
		}
	}
}
