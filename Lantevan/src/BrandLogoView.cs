using UnityEngine;

/// <summary>
/// A car brand logo: setting logoName loads the logo region of that name.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class BrandLogoView : BaseMonoBehaviour
{
	private string _logoName;

	public string logoName {
		get {
			return _logoName;
		}
		set {
			_logoName = value;
			if (string.IsNullOrEmpty(value))
				sprite.SetImageRegionToNull();
			else
				sprite.SetImageRegion(LogoAssetManager.LoadImage(value));
		}
	}
}
