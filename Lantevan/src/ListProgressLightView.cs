using UnityEngine;

/// <summary>
/// The light that runs beside a scrolling list to show where the list is: it moves along a track as
/// long as the list's viewport, top to bottom (or left to right when isLandscape).
/// </summary>
public class ListProgressLightView : MonoBehaviour
{
	[SerializeField]
	private Sprite _light;

	public bool isLandscape;

	private float _length;
	private float _progress;

	public void SetLenth(float length)
	{
		_length = length;
		SetProgress(_progress);
	}

	public void SetProgress(float progress)
	{
		_progress = Mathf.Clamp01(progress);
		Vector2 size = _light.rectangle.Size;
		// The light stays inside the track, so the travel is the length less the light's own size.
		float travel = _length - (isLandscape ? size.x : size.y);
		float offset = travel / 2f - _progress * travel;
		Vector3 p = _light.transform.localPosition;
		_light.transform.localPosition = isLandscape ? new Vector3(-offset, p.y, p.z) : new Vector3(p.x, offset, p.z);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
