/*
 * Looping vertical wheel. All items are parented under a generated "Assembly" object, and moving
 * that object scrolls them together. After each move FixItems restacks every item from the one
 * nearest the leading edge, wrapping indices so the list repeats endlessly. A drag moves the
 * wheel, and a release coasts with deceleration until the speed falls below minVelocity. Focused
 * then picks the item nearest focusedPosition, Rebound moves it exactly there, and onItemFocused
 * reports its index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(UIContainer))]
public class UIWheelList : BaseMonoBehaviour {

	public Action<int> onItemFocused;

	public Vector2 focusedPosition = new Vector2(0, 0);

	private UIContainer _container;

	private List<UIContainer> _items = new List<UIContainer>();
	
	/// <summary>
	/// Created on first access, and every existing child is moved under it.
	/// </summary>
	private GameObject _assembly;

	/// <summary>
	/// Speed below which coasting ends, and also the lowest speed a rebound may move at.
	/// </summary>
	private float minVelocity = 200.0f;


	private void Awake()
	{
		InitDownEvent();
		InitMoveEvent();
		InitUpEvent();
		Layout();
	}

	private GameObject assembly {
		get {
			if(_assembly == null) {
				_assembly = new GameObject("Assembly");
				_assembly.transform.parent = transform;
				_assembly.transform.localPosition = Vector3.zero;

				for(int i = 0; i < container.Count; ++i) {
					container[i].transform.parent = _assembly.transform;
				}
			}
			return _assembly;
		}
	}

	public UIContainer container {
		get {
			if(_container == null) {
				_container = GetComponent<UIContainer>();
				// Added items join the assembly and removed ones are detached. Both trigger a
				// fresh layout.
				_container.delegateOnChildAdded += obj => {
					obj.transform.parent = assembly.transform;
					Layout();
				};
				_container.delegateOnChildRemoved += obj => {
					obj.transform.parent = null;
					Layout();
				};
			}
			return _container;
		}
	}

	private void Layout() {
		// Stacks items downward from the top edge, each centered in its slot. A height of 300 with
		// three items of 100 puts them at y 100, 0 and -100.
		Vector2 pos = new Vector2(0, rectangle.LossyBounds.height / 2);
		for(int i = 0; i < container.Count; ++ i) {
			pos.y -= container[i].size.y / 2;
			container[i].gameObject.SetLocalPosition(pos);
			pos.y -= container[i].size.y / 2;
		}
	}
	
	private void FixItems(float dy) {
		// When moving up, the item nearest the top is the anchor and the others are stacked below
		// it. When moving down, the bottom item is the anchor and the others are stacked above it.
		// With 5 items and anchor 3 the order is 3,4,0,1,2.
		if(dy > 0){
			int idx = ClosestItemIndexToTop();
			Vector2 pos = container[idx].LocalPosition;
			pos.y += container[idx].size.y / 2;
			for(int i = idx; i < idx + container.Count; ++ i) {


				pos.y -= OnRequiredItem(i).size.y / 2;

				OnRequiredItem(i).LocalPosition = pos;

				pos.y -= OnRequiredItem(i).size.y / 2;
			}
		} else {
			int idx = ClosestItemIndexToBottom();
			Vector2 pos = container[idx].LocalPosition;
			pos.y -= container[idx].size.y / 2;
			for(int i = idx; i > idx - container.Count; i--) {
				pos.y += OnRequiredItem(i).size.y / 2;
				
				OnRequiredItem(i).LocalPosition = pos;

				pos.y += OnRequiredItem(i).size.y / 2;
			}
		}
	}
	
	private void MoveChildren(float dy) {
		if (container.Count > 0) {
			assembly.Move (0, dy);
			FixItems(dy);
		}
	}
	
	private UIContainerItem OnRequiredItem (int index)
	{
		if (index < 0) {
			// Wraps the index into range, so -2 with 5 items gives 3 and 7 gives 2.
			index += container.Count;
		}
		return container [index % (container.Count)];
	}
	
	public float LengthOfLastItemExceedBounds
	{
		get
		{
			if(container.Count == 0) {
				return 0;
			}
			
			UnityEngine.Rect rect = rectangle.LossyBounds;
			return container[container.Count -1].bounds.yMin - rect.yMin;
		}
	}

	private int ClosestItemIndexToTop()
	{
		if(container.Count == 0) {
			return 0;
		}
		
		UnityEngine.Rect rect = rectangle.LossyBounds;
		
		float min = float.MinValue;
		int minIndex = 0;
		for(int i = 0; i < container.Count; ++ i) {
			float len = container[i].bounds.yMin - rect.yMax;
			// Keeps the item whose bottom is below the top edge by the smallest amount. If no item
			// qualifies the result is 0.
			if(len < 0 && len > min) {
				min = len;
				minIndex = i;
			}
		}

		return minIndex;
	}

	private int ClosestItemIndexToBottom()
	{
		if(container.Count == 0) {
			return 0;
		}
		
		UnityEngine.Rect rect = rectangle.LossyBounds;
		
		float min = float.MaxValue;
		int minIndex = 0;
		for(int i = 0; i < container.Count; ++ i) {
			float len = container[i].bounds.yMax - rect.yMin;
			// Keeps the item whose top is above the bottom edge by the smallest amount. If no item
			// qualifies the result is 0.
			if(len > 0 && len < min) {
				min = len;
				minIndex = i;
			}
		}
		
		return minIndex;
	}

	private void InitDownEvent() {
		this.touchableObject.SetDownEvent (() => {
            _movingV = 0;
			_status = Status.UnderControl;
			_moved = false;


			return false;
		});
	}

	private void InitMoveEvent() {
		this.touchableObject.SetMoveEvent (wrapper => {
			if(!_moved) {
				// A horizontal travel of more than 5 units marks the drag as moved, while
				// scrolling itself follows y.
				if(Mathf.Abs(wrapper.position.x - wrapper.downPosition.x) > 5) {
					_moved = true;
				}
			}
			
			MoveChildren(wrapper.deltaPosition.y);
			// Same smoothing as a running average of deltas, for example a previous 4 and a delta
			// of 10 give 7.
			_movingV = (_movingV + wrapper.deltaPosition.y) / 2;
		});
	}

	private void InitUpEvent() {
		this.touchableObject.SetUpEvent (() => {
			 // On release the averaged per-event delta becomes a coasting speed per second.
			 _movingV *= 30;
			 _status = Status.Moving;
		});
	}

	public int ClosestItemIndexToYInLocal(float y) {


		float minV = float.MaxValue;
		int minIndex = -1;
		for(int i = 0; i < container.Count; ++ i) {
			UIContainerItem item = container[i];

            // Adds the assembly offset so the distance is measured in the wheel's own space. The
            // result is -1 when the wheel is empty.
            float v = Mathf.Abs(item.LocalPosition.y + assembly.transform.localPosition.y - y);
			if(v < minV) {
				minV = v;
				minIndex = i;
			}
		}

		return minIndex;
	}

	public void LocateTo(int index) {
		// Puts the chosen item at focusedPosition and stacks the rest below it with wrapping.
		// FixItems(-1) then restacks upward from the bottom-most item.
		container[index].LocalPosition = focusedPosition;

		Vector2 pos = container[index].LocalPosition;
		pos.y += container[index].size.y / 2;
		for(int i = index; i < index + container.Count; ++ i) {
			pos.y -= OnRequiredItem(i).size.y / 2;
			
			OnRequiredItem(i).LocalPosition = pos;
			
			pos.y -= OnRequiredItem(i).size.y / 2;
		}
		FixItems(-1);
	}

	private void Focused() {
		int index = ClosestItemIndexToYInLocal(focusedPosition.y);
		if(index < 0) {
			_status = Status.Focused;
			return;
		}
		UIContainerItem item = container[index];

		// Distance the assembly must move to put this item's center on the focus line. For
		// example, focus 0, assembly 30 and item -50 give 20.
		_reboundDistance = focusedPosition.y - assembly.transform.localPosition.y - item.transform.localPosition.y;
		_status = Status.Rebound;
		// Makes sure the rebound heads toward the target at no less than minVelocity.
		if(_reboundDistance > 0 && _movingV < minVelocity) {
			_movingV = minVelocity;
		} else if(_reboundDistance < 0 && _movingV > -minVelocity) {
			_movingV = -minVelocity;
		}

		if(onItemFocused != null) {
			onItemFocused(index);
		}
	}

	public enum Status {
		Focused,
		Moving,
		Rebound,
		UnderControl,
	};

	private float _reboundDistance;
	private void OnReboundUpdate() {
		// If this step would pass the target, the product changes sign, so it moves the exact
		// remainder and stops. For example a remainder of 5 with a step of 10 gives -5 times 5, so
		// it moves 5.
		if((_reboundDistance - Time.deltaTime * _movingV) * _reboundDistance < 0) {
			MoveChildren(_reboundDistance);
			_status = Status.Focused;
		} else {
			MoveChildren(Time.deltaTime * _movingV);
			_reboundDistance -= Time.deltaTime * _movingV;
		}
	}

	private void OnMovingUpdate() {
		// Slows by 200 units per second squared against the direction of motion.
		float k = -200 * Mathf.Sign(_movingV);
		MoveChildren(_movingV * Time.deltaTime);
		_movingV += k * Time.deltaTime;
		if(Mathf.Abs(_movingV) < minVelocity) {
			Focused();
		}
	}
	
	private float _movingV;
	/// <summary>
	/// Starts as Focused, the first enum value, so Update stays idle until a release.
	/// </summary>
	private Status _status;
	private void Update () {
		switch (_status) {
			case Status.Moving:
				OnMovingUpdate();
				break;
			case Status.Rebound:
				OnReboundUpdate();
				break;
			default:
				break;
		}
	}

	private bool _moved;
}
