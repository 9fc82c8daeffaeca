/*
 * Pairs a Vector2 position, starting at Vector2.zero, with an onTouch callback.
 */
using System;
using UnityEngine;

public class TutorialBootStrapSetting
{
	public Vector2 position = Vector2.zero;

	public Action onTouch;
}
