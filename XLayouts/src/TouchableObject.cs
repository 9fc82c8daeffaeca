using UnityEngine;
using System;

/// <summary>
/// Makes an object take touches. The hit area is its Rectangle, or customBounds (local units, around the
/// position) when isCustomTouchBounds is set, cut to the clip rect a container sends. TouchManager calls the
/// handlers: down, then move and up for the same touch, and click when the touch is released over the object.
/// </summary>
[RequireComponent (typeof(Rectangle))]
public class TouchableObject : TouchableBase
{
	public bool isTouchAble = true;
	public bool isCustomTouchBounds;
	public Rect customBounds;

	private bool _isClipped;
	private Rect _clipBounds;

	public void SetDownEvent (Func<bool> handler)
	{
		SetDownEvent (handler == null ? null : (Func<TouchWrapper, bool>)(w => handler ()));
	}

	public void SetDownEvent (Action handler)
	{
		SetDownEvent (handler == null ? null : (Action<TouchWrapper>)(w => handler ()));
	}

	public void SetUpEvent (Action handler)
	{
		SetUpEvent (handler == null ? null : (Action<TouchWrapper>)(w => handler ()));
	}

	public void SetClickEvent (Action handler)
	{
		SetClickEvent (handler == null ? null : (Action<TouchWrapper>)(w => handler ()));
	}

	/// <summary>
	/// Ends this object's part in the touch now: it gets the up event and no click. Lists call it on their
	/// items when a drag starts. Nothing happens if the object does not hold the touch.
	/// </summary>
	public void NotifyUp (TouchWrapper touch)
	{
		if (touch.receivers.Remove (this) && upEvent != null)
			upEvent (touch);
	}

	// Sent by UIContainerItem.EnableClip and by lists to their items.
	void EnableClipBoundsAndSetTo (Rect bounds)
	{
		_isClipped = true;
		_clipBounds = bounds;
	}

	void DisableClipBounds ()
	{
		_isClipped = false;
	}

	internal bool Hit (Vector2 point)
	{
		Rect area = rectangle.LossyBounds;
		if (isCustomTouchBounds) {
			Vector3 scale = transform.lossyScale;
			float sx = Mathf.Abs (scale.x), sy = Mathf.Abs (scale.y);
			Vector2 center = Position;
			area = new Rect (center.x + customBounds.x * sx, center.y + customBounds.y * sy, customBounds.width * sx, customBounds.height * sy);
		}
		return area.Contains (point) && (!_isClipped || _clipBounds.Contains (point));
	}

	internal bool Down (TouchWrapper touch)
	{
		return downEvent != null && downEvent (touch);
	}

	internal void Move (TouchWrapper touch)
	{
		if (moveEvent != null)
			moveEvent (touch);
	}

	internal void Up (TouchWrapper touch)
	{
		if (upEvent != null)
			upEvent (touch);
	}

	internal void Click (TouchWrapper touch)
	{
		if (clickEvent != null)
			clickEvent (touch);
	}

	void OnEnable ()
	{
		TouchManager.Add (this);
	}

	void OnDisable ()
	{
		TouchManager.Remove (this);
	}
}
