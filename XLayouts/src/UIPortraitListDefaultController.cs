/*
 * Turns touch input on a UIPortraitList into vertical scrolling with inertia and spring-back. A
 * press stops all motion, a drag moves the list directly while tracking a smoothed velocity, and a
 * release chooses between springing back inside the bounds and coasting. Update advances whichever
 * of those states is current each frame. Every move reports the list's progress through
 * delegateOnProgressChange.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIPortraitList))]
[RequireComponent(typeof(TouchableObject))]
[AddComponentMenu("2D/UI/PortraitList")]
public class UIPortraitListDefaultController : BaseMonoBehaviour {

	public event Action<TouchWrapper> delegateOnMoveStart;
	public event Action delegateOnUp;
	public event Action<float> delegateOnProgressChange;

	private float _movingV;
	private bool _isPressed;

	void Awake() {
		InitDownEvent ();
		InitMoveEvent ();
		InitUpEvent ();
		// The subscription made here is removed in OnDestroy so the list does not keep a reference
		// to a destroyed controller.
		list.delegateOnRemoveAll += OnRemoveAll;
	}

	void OnDestroy() {
		list.delegateOnRemoveAll -= OnRemoveAll;
	}

	void OnRemoveAll() {
		if (delegateOnProgressChange != null) {

			delegateOnProgressChange(0);
		}
	}

	private enum Status {
		Stop,
		UnderControl,
		AutoMove,
		BackMove,
	}

	private UIPortraitList _list;
	public UIPortraitList list {
		get {
			if(_list == null) {
				_list = GetComponent<UIPortraitList>();
			}
			return _list;
		}
	}

	public UIContainer container {
		get {
			return list.container;
		}
	}

	private void InitDownEvent() {
		touchableObject.SetDownEvent (() => {

			_isPressed = true;
			_movingV = 0;
			_status = Status.Stop;
			return false;
		});
	}

	public void Stop() {
		_status = Status.Stop;
		_movingV = 0;
	}

	private void MoveChildren(float dy) {

		list.MoveChildren (dy);

		if (delegateOnProgressChange != null) {

			delegateOnProgressChange(list.progress);
		}
	}

	private void InitMoveEvent() {
		touchableObject.SetMoveEvent (wrapper => {

			if(_status == Status.Stop) {
				// A drag counts as started only after 5 units of vertical travel from the press,
				// but the list follows every move event regardless.
				if(Mathf.Abs(wrapper.position.y - wrapper.downPosition.y) > 5) {
					_status = Status.UnderControl;

					if(delegateOnMoveStart != null) {
						delegateOnMoveStart(wrapper);
					}
				}
			}
			
			MoveChildren(wrapper.deltaPosition.y);

			// Running average of the per-event deltas, for example a previous 4 and a delta of 10
			// give 7.
			_movingV = (_movingV + wrapper.deltaPosition.y) / 2;
		});
	}

	private void InitUpEvent() {
		touchableObject.SetUpEvent (() => {
			
			_isPressed = false;

			float distance = list.LengthOfFirstItemExceedBounds;
			bool fillViewPort = list.isContentFillViewPort;
			// If the content is shorter than the viewport or the first item has crossed its edge,
			// it springs back at 5 times the overshoot, so an overshoot of -20 starts at 100 per
			// second.
			if(fillViewPort == false || distance < 0) {
				_movingV = -distance * 5;
				_status = Status.BackMove;
			} else {

				distance = list.LengthOfLastItemExceedBounds;
				if(distance > 0) {
					_movingV = -distance * 5;
					_status = Status.BackMove;
				} else {
					// A release inside the bounds turns the averaged per-event delta into a
					// coasting speed per second.
					_movingV *= 40;
					_status = Status.AutoMove;
				}
			}


			
			if(delegateOnUp != null) {
				delegateOnUp();
			}
		});
	}

	private void OnBackMove() {

		// Moves first, then checks whether the target edge was reached or passed, and snaps by the
		// remaining distance before stopping.
		MoveChildren (_movingV * Time.deltaTime);

		if(_movingV > 0) {
			float distance = list.LengthOfFirstItemExceedBounds;
			if(distance >= 0) {

				MoveChildren(-distance);
				_status = Status.Stop;
			}
		} else if(_movingV < 0) {
			float distance = list.LengthOfFirstItemExceedBounds;
			if(distance < 0) {
				
				MoveChildren(-distance);
				_status = Status.Stop;
			}


			distance = list.LengthOfLastItemExceedBounds;
			if(distance <= 0) {
				
				MoveChildren(-distance);
				_status = Status.Stop;
			}
		}
	}

	private void OnAutoMove() {
		
		// Slows by 300 units per second squared and clamps at zero instead of reversing. For
		// example a speed of 100 over a 0.5 s frame becomes 0.
		float a = Time.deltaTime * 300f;

		MoveChildren (_movingV * Time.deltaTime);
		
		if (_movingV > 0) {
			_movingV = _movingV - a < 0 ? 0 : _movingV - a;
		} else if (_movingV < 0) {
			_movingV = _movingV + a > 0 ? 0 : _movingV + a;
		}

		// Coasting past either end snaps back to that edge and stops at once.
		if(container.Count > 0) {
			float topDistance = list.LengthOfFirstItemExceedBounds;
			float bottomDistance = list.LengthOfLastItemExceedBounds;
			if(topDistance < 0 || list.isContentFillViewPort== false) {
				MoveChildren(-topDistance);
				_status = Status.Stop;
			} else if(bottomDistance > 0) {
				MoveChildren(-bottomDistance);
				_status = Status.Stop;
			}
		}

		if(_movingV == 0) {
			_status = Status.Stop;
		}
	}

	/// <summary>
	/// Starts as Stop, the first enum value, so Update does nothing until a release.
	/// </summary>
	private Status _status;
	void Update () {
		switch (_status) {
			case Status.AutoMove:
				OnAutoMove();
				break;
			case Status.BackMove:
				OnBackMove();
				break;
		}
	}

	public bool isPressed {
		get {
			return _isPressed;
		}
	}
}
