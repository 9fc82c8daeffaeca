/*
 * Drag-and-fling controller for UILandscapeList. Awake registers down, move and up handlers on
 * touchableObject, and Update animates the release. A touch down halts motion. Drags move the list
 * and keep a smoothed per-event velocity, and are clamped at the edges when hasBoundary is set.
 * Release either springs back to an edge (BackMove), when content is narrower than the viewport or
 * has a gap, or flings with a decelerating speed (AutoMove). Every shift goes through
 * MoveChildren, which reports list.progress to delegateOnProgressChange.
 */
using UnityEngine;
using System;

/// <summary>
/// 实现一个滚动列表组件
/// </summary>
/// <remarks>
/// 实现和滚动速度、滚动到边界相关的特性；
///  可设置边界
/// </remarks>
[RequireComponent (typeof(UILandscapeList))]
public class UILandscapeListDefalutController : BaseMonoBehaviour {
	/// <summary>
	/// Update animates only AutoMove and BackMove. Stop and UnderControl leave the list wherever
	/// touch events put it.
	/// </summary>
	enum Status
	{
		Stop,
		UnderControl,
		AutoMove,
		BackMove
	}

	/// <summary>
	/// During a drag this is a running average of move deltas. On release it is rescaled into a
	/// per-second speed for the animations.
	/// </summary>
	float _movingV;

	bool _moved;

	Status _status = Status.Stop;

	UILandscapeList _list;

	private bool _hasBoundary = false;

	public event Action<TouchWrapper> delegateOnMoveStart;

	public event Action<float> delegateOnProgressChange;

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

	/// <summary>
	/// Progress is reported after every call, including zero-length shifts.
	/// </summary>
	void MoveChildren(float dx){
		list.MoveChildren (dx);
		if (delegateOnProgressChange!=null) {
			delegateOnProgressChange (list.progress);
		}
	}

	void InitDownEvent(){
		// A touch down cancels any fling or spring-back.
		touchableObject.SetDownEvent (()=>{
			_movingV = 0;
			_status = Status.Stop;
			return false;
		});
	}

	/// <summary>
	/// 设置是否有边界
	/// </summary>
	/// <value><c>true</c> if has boundary; otherwise, <c>false</c>.</value>
	public bool hasBoundary{
		get { return _hasBoundary; }
		set { _hasBoundary = value; }
	}

	void InitMoveEvent(){
		touchableObject.SetMoveEvent ((TouchWrapper wrapper) => {
			if (_status == Status.Stop) {
				// A drag counts as started only after moving more than 5 units from the down
				// position. Status then leaves Stop, so delegateOnMoveStart fires once per
				// gesture.
				if (Mathf.Abs(wrapper.position.x - wrapper.downPosition.x) > 5) {
					_status = Status.UnderControl;
					if(delegateOnMoveStart!=null){
						delegateOnMoveStart(wrapper);
					}
				}
			}

			if(hasBoundary){
				// If this delta would open a gap at the left, the list moves only far enough to
				// bring that value to 0. Example: at -10 with a delta of +30, the sum is 20, so
				// the list moves by exactly +10.
				if(list.LengthOfFirstItemExceedBounds + wrapper.deltaPosition.x > 0){
					MoveChildren (-list.LengthOfFirstItemExceedBounds);
					_movingV = (_movingV + -list.LengthOfFirstItemExceedBounds)/2;
				}else if(list.LengthOfLastItemExceedBounds + wrapper.deltaPosition.x < 0){
					if(list.isContentFillViewPort){
						MoveChildren (- list.LengthOfLastItemExceedBounds);
						_movingV = (_movingV + -list.LengthOfLastItemExceedBounds)/2;
					}else{
						// Content narrower than the viewport is not moved. The zero shift still
						// reports progress, and the velocity halves.
						MoveChildren (0);
						_movingV = _movingV / 2;
					}
				}else{
					MoveChildren (wrapper.deltaPosition.x);
					// Averaging lets recent deltas dominate. Example: from 0, two deltas of 10
					// give 5 and then 7.5.
					_movingV = (_movingV + wrapper.deltaPosition.x)/2;
				}
			}else{
				MoveChildren (wrapper.deltaPosition.x);
				_movingV = (_movingV + wrapper.deltaPosition.x) / 2;
			}
		});
	}

	void InitUpEvent(){
		touchableObject.SetUpEvent (()=>{
			float length = list.LengthOfFirstItemExceedBounds;
			bool isContentFillViewPort = list.isContentFillViewPort;
			// The spring speed is 5 times the gap per second, so it closes in about 0.2 s.
			// Example: a gap of 40 gives -200 units/s, moving left.
			if(!isContentFillViewPort||length>0){
				_movingV = - length * 5;
				_status = Status.BackMove;
			}else if((length = list.LengthOfLastItemExceedBounds)<0){
				_movingV = - length * 5;
				_status = Status.BackMove;
			}else{
				// Scales the averaged per-event delta into a fling speed in units per second.
				_movingV *= 40;
				_status = Status.AutoMove;
			}
		});
	}

	private void OnBackMove(){
		MoveChildren (_movingV * Time.deltaTime);
		// When moving left, the spring stops once the first item's left edge reaches the viewport
		// edge. The -l shift cancels that frame's overshoot.
		if (_movingV < 0) {
			float l = list.LengthOfFirstItemExceedBounds;
			if (l <= 0) {
				MoveChildren (-l);
				_status = Status.Stop;
			}
		} else if (_movingV > 0) {
			float l = list.LengthOfLastItemExceedBounds;
			if (l >= 0) {
				MoveChildren (-l);
				_status = Status.Stop;
			}

			// When moving right, both ends are checked, so narrow content also lands aligned to
			// the left edge.
			l = list.LengthOfFirstItemExceedBounds;
			if (l >= 0) {
				MoveChildren (-l);
				_status = Status.Stop;
			}
		}
	}

	private void OnAutoMove(){
		// Deceleration is 300 units/s², clamped so the velocity stops at zero instead of
		// reversing. Example: 1200 units/s coasts for 4 s if no edge is hit.
		float deltaV = Time.deltaTime*300;
		MoveChildren (_movingV * Time.deltaTime);
		if (_movingV > 0) {
			this._movingV = (this._movingV - deltaV) < 0 ? 0: (this._movingV - deltaV);
		} else if (_movingV < 0) {
			this._movingV = (this._movingV + deltaV) > 0 ? 0: (this._movingV + deltaV);
		}
		if (container.Count > 0) {
			float length = list.LengthOfFirstItemExceedBounds;
			float lastLen = list.LengthOfLastItemExceedBounds;
			// Hitting either edge, or having content narrower than the viewport, snaps the list
			// back flush and ends the fling immediately.
			if (length>=0 || !list.isContentFillViewPort) {
				MoveChildren (- length);
				_status = Status.Stop;
			}else if(lastLen<0){
				MoveChildren (- lastLen);
				_status = Status.Stop;
			}
		}
		if(_movingV == 0){
			_status = Status.Stop;
		}
	}

	void Update(){
		switch(_status){
		case Status.AutoMove:
			OnAutoMove();
			break;
		case Status.BackMove:
			OnBackMove ();
			break;
		}
	}
}
