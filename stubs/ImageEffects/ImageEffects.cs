// Stand-in for the standard image effects on a camera: they hold their settings and draw nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}

public class ColorCorrectionCurves : MonoBehaviour { }
