/*
 * Stores a 2D size and notifies listeners on every set. LossyBounds scales that size by the lossy
 * scale, takes absolute values so mirrored objects still get a positive size, and centers the
 * result on the world position.
 */
using UnityEngine;

public class Rectangle : BaseMonoBehaviour
{

	[HideInInspector]
	[SerializeField]
	private Vector2 _size;

	public event System.Action<Vector2> delegateOnSizeChange;

	public Vector2 Size {
		get { return _size; }
		set {
			_size = value;

			if (delegateOnSizeChange != null)
				delegateOnSizeChange (value);
		}
	}

	public Rect LossyBounds {
		get {
			Vector2 center = Position;
			Vector3 scale = transform.lossyScale;
			float width = Mathf.Abs (Size.x * scale.x);
			float height = Mathf.Abs (Size.y * scale.y);
			return new Rect (center.x - width * 0.5f, center.y - height * 0.5f, width, height);
		}
	}
}
