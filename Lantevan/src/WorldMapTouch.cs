using UnityEngine;
using System;

/// <summary>
/// Drags the world map (the background this sits on) with the finger, keeping its edges on screen.
/// delegateOnMoveStart fires once per press when the drag starts, so pressed markers can let go.
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class WorldMapTouch : BaseMonoBehaviour
{
	public static event Action<TouchWrapper> delegateOnMoveStart;

	private bool _moving;

	void Awake()
	{
		touchableObject.SetDownEvent(() => {
			_moving = false;
			return false;
		});
		touchableObject.SetMoveEvent((TouchWrapper w) => {
			if (!_moving) {
				// The drag starts after more than 5 units of travel from the press point.
				if (Mathf.Abs(w.position.x - w.downPosition.x) <= 5 && Mathf.Abs(w.position.y - w.downPosition.y) <= 5)
					return;
				_moving = true;
				if (delegateOnMoveStart != null)
					delegateOnMoveStart(w);
			}
			MoveBy(w.deltaPosition);
		});
	}

	void MoveBy(Vector2 delta)
	{
		iTween.Stop(gameObject);
		// The map may move until its edge meets the screen edge: half the map size less half the
		// (fitted) screen size, on each side.
		Vector3 screenCorner = Camera2D.instance.FitPosition(new Vector3(-427, -240, 0));
		Rect bounds = rectangle.LossyBounds;
		float limitX = Mathf.Max(0, bounds.width / 2 + screenCorner.x);
		float limitY = Mathf.Max(0, bounds.height / 2 + screenCorner.y);
		Vector3 p = transform.localPosition;
		float x = p.x + delta.x;
		float y = p.y + delta.y;
		x = x > limitX ? limitX : x < -limitX ? -limitX : x;
		y = y > limitY ? limitY : y < -limitY ? -limitY : y;
		transform.localPosition = new Vector3(x, y, p.z);
	}
}
