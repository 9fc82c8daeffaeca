/*
 * Holds a highlight's position, rect and intensity, with intensity defaulting to 1.
 */
using UnityEngine;

public class TutorialHighLightSetting 
{
	public Vector2 position;
	public Vector2 rect;
	public float intensity = 1;
}
