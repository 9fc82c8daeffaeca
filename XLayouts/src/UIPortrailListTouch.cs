using UnityEngine;
using System;
using XLayouts;

/// <summary>
/// Drives an XPortraitScroll by touch: a press stops it, a drag moves the content with the finger and a release
/// flings it at the speed of the drag (the scroll springs back past either end).
/// </summary>
[RequireComponent (typeof(TouchableObject))]
public class UIPortrailListTouch : BaseMonoBehaviour
{
	// Fired once per press, when the drag passes 5 units; listeners release the touch on their items.
	public event Action<TouchWrapper> delegateOnMoveStart;

	private XPortraitScroll _scroll;
	private bool _moved;
	private float _v;

	private XPortraitScroll scroll {
		get {
			if (_scroll == null)
				_scroll = GetComponent<XPortraitScroll> ();
			return _scroll;
		}
	}

	void Awake ()
	{
		touchableObject.SetDownEvent (() => {
			_moved = false;
			_v = 0;
			scroll.Stop ();
			return false;
		});
		touchableObject.SetMoveEvent ((TouchWrapper wrapper) => {
			if (!_moved && Mathf.Abs (wrapper.position.y - wrapper.downPosition.y) > 5) {
				_moved = true;
				if (delegateOnMoveStart != null)
					delegateOnMoveStart (wrapper);
			}
			scroll.Move (wrapper.deltaPosition.y);
			if (Time.deltaTime > 0)
				_v = (_v + wrapper.deltaPosition.y / Time.deltaTime) / 2;
		});
		touchableObject.SetUpEvent (() => {
			// A tap leaves the content where it is, unless the press caught it past an end.
			if (_v != 0 || scroll.progress < 0 || scroll.progress > 1)
				scroll.Slide (_v);
		});
	}
}
