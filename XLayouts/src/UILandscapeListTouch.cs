using UnityEngine;
using System;
using XLayouts;

/// <summary>
/// Drives an XLandscapeScroll by touch: a press stops it, a drag moves the content with the finger and a release
/// flings it at the speed of the drag (the scroll springs back past either end).
/// </summary>
[RequireComponent (typeof(TouchableObject))]
public class UILandscapeListTouch : BaseMonoBehaviour
{
	public event Action delegateOnDownEvent;
	// Fired once per press, when the drag passes 5 units; listeners release the touch on their items.
	public event Action<TouchWrapper> delegateOnMoveStart;

	private XLandscapeScroll _scroll;
	private bool _moved;
	private float _v;

	private XLandscapeScroll scroll {
		get {
			if (_scroll == null)
				_scroll = GetComponent<XLandscapeScroll> ();
			return _scroll;
		}
	}

	void Awake ()
	{
		touchableObject.SetDownEvent (() => {
			_moved = false;
			_v = 0;
			scroll.Stop ();
			if (delegateOnDownEvent != null)
				delegateOnDownEvent ();
			return false;
		});
		touchableObject.SetMoveEvent ((TouchWrapper wrapper) => {
			if (!_moved && Mathf.Abs (wrapper.position.x - wrapper.downPosition.x) > 5) {
				_moved = true;
				if (delegateOnMoveStart != null)
					delegateOnMoveStart (wrapper);
			}
			scroll.Move (wrapper.deltaPosition.x);
			// Units per second, averaged with the last step to smooth the jitter.
			if (Time.deltaTime > 0)
				_v = (_v + wrapper.deltaPosition.x / Time.deltaTime) / 2;
		});
		touchableObject.SetUpEvent (() => {
			// A tap leaves the content where it is, unless the press caught it past an end.
			if (_v != 0 || scroll.progress < 0 || scroll.progress > 1)
				scroll.Slide (_v);
		});
	}
}
