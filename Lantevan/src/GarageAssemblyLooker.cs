/*
 * Moves the garage camera around the car when an assembly is picked, and re-aims it when certain
 * garage pages open. OnAssemblySelected picks a destination and a look-at point for that part.
 * MoveCamera turns the move into a 0-to-1 iTween value on a child helper object, which calls
 * OnMoveUpdate every frame. OnMoveUpdate swings the camera along an arc about its parent's origin
 * while easing height, radius and look-at point. _currentTarget carries the last look-at point
 * into the next move, so the aim blends from where it was.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageAssemblyLooker : MonoBehaviour {
	const float DURATION = 1.5f;

	GameObject _itweenTarget;

	void Awake() {
		GarageController.delegateOnAssemblySelected += OnAssemblySelected;
		GaragePageController.delegateOnPageChange += OnPageChanged;
		_itweenTarget = new GameObject("AssemblyLooker");
		_itweenTarget.transform.parent = transform;
	}

	void OnDestroy() {
		GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
		GaragePageController.delegateOnPageChange -= OnPageChanged;
	}

	/// <summary>
	/// Look-at points in the order body, engine, turbo, intake, nitro, gearbox, wheel, front
	/// bumper; each MoveTo method indexes into this array by that order.
	/// </summary>
	Vector3[] assemblyLookatTargets = {
		new Vector3(-0.139f, 0.53f, 0.79f),		// body
		new Vector3(0.76f, 0.79f, 1.43f),		// engine
		new Vector3(-0.03f, 0.57f, 1.51f),		// turbo
		new Vector3(-0.48f, 0.72f, -2.2f),		// intake
		new Vector3(0.41f, 0.72f, -2.2f),		// nitro
		new Vector3(-0.35f, 0.74f, 2),			// gearbox
		new Vector3(1.15f, 0.39f, 1.22f),		// wheel
		new Vector3(0, 0.36f, 0.67f)			// front bumper
	};

	static Vector3 targetOfBody = Vector3.zero;

	Vector3 _currentTarget = Vector3.zero;

	void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to) {
		switch (to) {
			case GaragePageController.PageType.Entry:
			case GaragePageController.PageType.Upgrade:
			case GaragePageController.PageType.Material:
				GetComponent<GarageLooker>().MakeFovTo(60);
				
				// Finds where the camera's forward ray meets the y = 0 plane. For example, a
				// camera at height 2 with forward.y -0.5 moves 4 units along forward and drops
				// exactly 2. This assumes a tilted camera, because a forward.y of zero divides by
				// zero.
				_currentTarget = transform.position - transform.forward * transform.position.y / transform.forward.y;
				
				break;
		}
	}

	public static void UpdateTargetInfo(CarAssemblyControl assemblyCtrl) {
		targetOfBody = assemblyCtrl.targetOfBody;
	}

	void OnAssemblySelected(CarAssembly assembly) {
		switch (assembly) {
			case CarAssembly.Body:
				// Above level 1, choosing the body frames the front bumper instead of the whole
				// body.
				if (GarageController.currentAssemblyLevel > 1) {
					MoveToBumper();
				} else {
					MoveToBody();
				}
				
				break;
			case CarAssembly.Turbo:
				MoveToTurbo();
				
				break;
			case CarAssembly.Tires:
				MoveToTires();
				
				break;
			case CarAssembly.Engine:
				MoveToEngine();
				
				break;
			case CarAssembly.Intake:
				MoveToIntake();
				
				break;
			case CarAssembly.Nitro:
				MoveToNitro();
				
				break;
			case CarAssembly.GearBox:
				MoveToGearBox();
				
				break;
				
		}
	}

	public void Stop() {
		iTween.Stop(_itweenTarget);
	}

	void MoveCamera(Vector3 start, Vector3 end, Vector3 startTarget, Vector3 endTarget) {
		AudioController.Play("cameraMove");
		Stop();
		// Height and horizontal position are handled separately: height is eased linearly, while
		// the flattened vector becomes a distance and a direction for the arc.
		_startY = start.y;
		_endY = end.y;
		start.y = 0;
		end.y = 0;
		_startDis = Vector3.Magnitude(start);
		_endDis = Vector3.Magnitude(end);
		_startDir = start.normalized;
		_endDir = end.normalized;
		_targetStart = startTarget;
		_targetEnd = endTarget;
		
		// Duration grows with horizontal travel at 6 units per second, so 3 units takes 0.5 s. The
		// tween lives on the helper object, so Stop cancels only this move.
		float distance = Vector3.Distance(end, start);
		iTween.ValueTo(_itweenTarget, iTween.Hash("from", 0, "to", 1, "time", distance / 6, 
		                                          "onupdatetarget", gameObject, "onupdate", "OnMoveUpdate", 
		                                          "easetype", iTween.EaseType.easeInOutCubic));
	}
	
	Vector3 _startDir;
	Vector3 _endDir;
	float _startY;
	float _endY;
	float _startDis;
	float _endDis;
	
	Vector3 _targetStart;
	Vector3 _targetEnd;
	
	void OnMoveUpdate(float t) {
		Vector3 axis = Vector3.Cross(_startDir, _endDir);
		// Parallel or opposite directions give a zero cross product. Turning about the world up
		// axis still carries opposite directions round the side, and parallel ones have a zero
		// angle anyway.
		if (axis == Vector3.zero) {
			axis = Vector3.up;
		}
		float angle = Vector3.Angle(_startDir, _endDir);
		
		// Rotating by the fraction t of the full angle keeps the camera on the arc between the two
		// directions instead of cutting straight through.
		Vector3 dir = Quaternion.AngleAxis(angle * t, axis) * _startDir;
		float dis = Mathf.Lerp(_startDis, _endDis, t);
		float y = Mathf.Lerp(_startY, _endY, t);
		Vector3 newPosition = dir * dis;
		newPosition.y = y;
		
		transform.localPosition = newPosition;
		
		_currentTarget = Vector3.Lerp(_targetStart, _targetEnd, t);
		transform.LookAt(_currentTarget);
	}

	void MoveToEntry() {
		Vector3 destination = new Vector3(-3.462078f, 2.43f, 2.300000f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, Vector3.zero);
	}

	void MoveToBumper() {
		Vector3 destination = new Vector3(-3.462078f, 2.43f, 2.300000f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[7]);
	}

	public void MoveToBody() {
		Vector3 destination = new Vector3(1.6f, 1.3f, 3.7f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[0]);
	}

	public void MoveToTires() {
		Vector3 destination = new Vector3(2.36f, 0.32f, 2.09f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[6]);
	}

	void MoveToTurbo() {
		Vector3 destination = new Vector3(-1.02f, 1.23f, 3.88f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[2]);
	}

	public void MoveToIntake() {
		Vector3 destination = new Vector3(-0.81f, 0.96f, -3.69f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[3]);
	}

	public void MoveToEngine() {
		Vector3 destination = new Vector3(2.22f, 1.69f, 3.12f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[1]);
	}

	void MoveToNitro() {
		Vector3 destination = new Vector3(1.397168f, 0.9660243f, -3.741076f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[4]);
	}

	void MoveToGearBox() {
		Vector3 destination = new Vector3(-1.4f, 1.31f, 3.75232f);
		
		MoveCamera(transform.localPosition, destination, _currentTarget, assemblyLookatTargets[5]);
	}
}
