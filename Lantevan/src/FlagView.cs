using UnityEngine;

/// <summary>
/// A country flag. With clip set, the flag is drawn with the clip shader so a scrolling list's mask
/// cuts it; clip takes effect when the country is set, SetClip applies it at once.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class FlagView : BaseMonoBehaviour
{
	public bool clip = false;

	private string _country;

	public string country {
		get {
			return _country;
		}
		set {
			_country = value;
			sprite.SetImageRegion(FlagAssetManager.LoadImage(value));
			if (clip)
				SetClip(true);
		}
	}

	public void SetClip(bool isClip)
	{
		clip = isClip;
		sprite.ChangeShaderTo(isClip ? "Lantevan2D/TransColorZGreater" : "Lantevan2D/UnlitTransparentVertexColor");
	}
}
