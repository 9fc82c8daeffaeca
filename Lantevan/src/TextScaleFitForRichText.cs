using UnityEngine;

/// <summary>
/// TextScaleFit for a NativeRichText label: the width is measured on the rendered text mesh.
/// </summary>
public class TextScaleFitForRichText : MonoBehaviour
{
	public float limitWidth = 100;
	public float defaultScale = 1;

	public void Fit()
	{
		if (limitWidth <= 0)
			return;
		float width = GetComponent<NativeRichText>().meshSize.x;
		float scale = defaultScale;
		if (width * scale > limitWidth)
			scale = limitWidth / width;
		transform.localScale = new Vector3(scale, scale, transform.localScale.z);
	}
}
