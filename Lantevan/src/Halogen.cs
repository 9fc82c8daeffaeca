using UnityEngine;

/// <summary>
/// The halo behind an upgraded material: its sprites take the colour of the material level.
/// </summary>
public class Halogen : MonoBehaviour
{
	[SerializeField]
	private Sprite[] _lights;

	private Color _color = Color.white;

	public Color color {
		get {
			return _color;
		}
		set {
			_color = value;
			foreach (Sprite light in _lights)
				light.meshWrapper.Color = value;
		}
	}
}
