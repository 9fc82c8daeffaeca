using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The touch dispatch Camera2D runs each frame. The mouse (which the device also drives from the first finger)
/// is the touch. A press goes to the touchables under it, nearest the camera first (lowest z; on equal z the one
/// enabled last), until one claims it; those get its moves and its release, and a release still over a
/// touchable that takes touches is a click on it.
/// </summary>
public static class TouchManager
{
	private static readonly List<TouchableObject> _touchables = new List<TouchableObject> ();
	private static TouchWrapper _touch;

	internal static void Add (TouchableObject touchable)
	{
		_touchables.Add (touchable);
	}

	internal static void Remove (TouchableObject touchable)
	{
		_touchables.Remove (touchable);
	}

	public static void DispatchEvent ()
	{
		bool pressed = Input.GetMouseButton (0);
		if (!pressed && _touch == null)
			return;

		Vector2 point = ToWorld (Input.mousePosition);
		if (_touch == null) {
			Down (point);
			return;
		}

		TouchWrapper touch = _touch;
		touch.deltaPosition = point - touch.position;
		touch.position = point;
		if (pressed) {
			if (touch.deltaPosition != Vector2.zero) {
				foreach (var t in touch.receivers.ToList ())
					if (Holds (touch, t))
						t.Move (touch);
			}
			return;
		}

		_touch = null;
		TouchWrapper.touchCount = 0;
		foreach (var t in touch.receivers.ToList ()) {
			if (!Holds (touch, t))
				continue;
			t.Up (touch);
			if (t.isTouchAble && t.Hit (point))
				t.Click (touch);
		}
	}

	public static void Quit ()
	{
		_touchables.Clear ();
		_touch = null;
		TouchWrapper.touchCount = 0;
	}

	static void Down (Vector2 point)
	{
		TouchWrapper touch = _touch = new TouchWrapper { position = point, downPosition = point };
		TouchWrapper.touchCount = 1;
		var hits = Enumerable.Reverse (_touchables).Where (t => t.isTouchAble && t.Hit (point))
			.OrderBy (t => t.transform.position.z).ToList ();
		foreach (var t in hits) {
			// A handler before it may have hidden or removed it.
			if (!_touchables.Contains (t))
				continue;
			touch.receivers.Add (t);
			if (t.Down (touch))
				break;
		}
	}

	// A handler may hide, disable or destroy a holder, or release it with NotifyUp; then it gets nothing more.
	static bool Holds (TouchWrapper touch, TouchableObject touchable)
	{
		return touch.receivers.Contains (touchable) && _touchables.Contains (touchable);
	}

	// Screen pixels to world units through the 2-D camera.
	static Vector2 ToWorld (Vector3 screen)
	{
		Camera2D camera2D = Camera2D.instance;
		float halfHeight = camera2D.camera.orthographicSize;
		float halfWidth = halfHeight * camera2D.camera.aspect;
		Vector3 origin = camera2D.transform.position;
		return new Vector2 (origin.x + (screen.x * 2f / Screen.width - 1) * halfWidth,
			origin.y + (screen.y * 2f / Screen.height - 1) * halfHeight);
	}
}
