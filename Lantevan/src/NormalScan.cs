using UnityEngine;

/// <summary>
/// The light band that sweeps over a selected bag item: offset moves the band's texture across the
/// item (the owner animates it).
/// </summary>
public class NormalScan : MonoBehaviour
{
	public Vector2 offset {
		get {
			return renderer.material.mainTextureOffset;
		}
		set {
			renderer.material.mainTextureOffset = value;
		}
	}
}
