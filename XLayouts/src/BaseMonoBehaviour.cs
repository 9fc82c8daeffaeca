/*
 * Base component that caches its Transform and the Rectangle, Sprite and TouchableObject on the
 * same GameObject the first time each is read, and exposes 2D world and local position accessors.
 * When a Rectangle is present and the object is selected in the editor, it draws a green wire box
 * around that rectangle.
 */
using UnityEngine;

public class BaseMonoBehaviour : MonoBehaviour
{
	public new Transform transform {
		get {
			if (_transform == null) {
				_transform = base.transform;
			}
			return _transform;
		}
	}

	private Transform _transform;

	public Vector2 Position {
		get {
			Vector3 temp = transform.position;
			return new Vector2 (temp.x, temp.y);
		}
		set {
			// Only x and y are replaced; the current z is kept so depth ordering survives 2D
			// moves.
			transform.position = new Vector3 (value.x, value.y, transform.position.z);
		}
	}

	public Vector2 LocalPosition {
		get {
			Vector3 temp = transform.localPosition;
			return new Vector2 (temp.x, temp.y);
		}
		set {
			transform.localPosition = new Vector3 (value.x, value.y, transform.localPosition.z);
		}
	}

	public Rectangle rectangle {
		get {
			// A null lookup is not cached, so the component is searched for again on the next
			// access and one added later is still found.
			if (_rectangle == null) {
				_rectangle = GetComponent<Rectangle> ();
			}
			return _rectangle;
		}
	}

	public Sprite sprite {
		get {
			if (_sprite == null) {
				_sprite = GetComponent<Sprite> ();
			}
			return _sprite;
		}
	}

	public TouchableObject touchableObject {
		get {
			if (_touchobject == null) {
				_touchobject = GetComponent<TouchableObject> ();
			}
			return _touchobject;
		}
	}

	private Rectangle _rectangle;
	private Sprite _sprite;
	private TouchableObject _touchobject;

	void OnDrawGizmosSelected ()
	{
		if (rectangle == null)
			return;
		Gizmos.color = Color.green;
		Vector2 center = rectangle.LossyBounds.center;
		Vector2 size = rectangle.Size;
		Gizmos.DrawWireCube (new Vector3 (center.x, center.y, transform.position.z), size);
	}
}
