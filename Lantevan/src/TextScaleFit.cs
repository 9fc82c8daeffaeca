using UnityEngine;

/// <summary>
/// Scales a text label down so its width fits limitWidth; text that already fits keeps
/// defaultScale. A limitWidth of 0 or less leaves the label as it is.
/// </summary>
public class TextScaleFit : MonoBehaviour
{
	public float limitWidth = 100;
	public float defaultScale = 1;
	public bool needFitOnStart = true;

	void Start()
	{
		if (needFitOnStart)
			Fit();
	}

	public void Fit()
	{
		if (limitWidth <= 0)
			return;
		float width = GetComponent<TextMeshWrapper>().LocalSize.x;
		float scale = defaultScale;
		if (width * scale > limitWidth)
			scale = limitWidth / width;
		transform.localScale = new Vector3(scale, scale, transform.localScale.z);
	}
}
