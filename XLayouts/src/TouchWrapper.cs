using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One touch as the touchables see it, in world units of the 2-D camera, so a delta moves a list one to one.
/// </summary>
public class TouchWrapper
{
	/// <summary>
	/// How many touches are down now.
	/// </summary>
	public static int touchCount { get; internal set; }

	public Vector2 position { get; internal set; }
	public Vector2 downPosition { get; internal set; }
	// Movement since the last event of this touch.
	public Vector2 deltaPosition { get; internal set; }

	// The touchables that took the press and still get its moves and release.
	internal readonly List<TouchableObject> receivers = new List<TouchableObject> ();
}
