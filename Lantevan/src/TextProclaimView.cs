/*
 * A text item for a UI container. It reports a fixed size of 600 by 400 whatever its text, so the
 * container lays it out at that size.
 */
using UnityEngine;

public class TextProclaimView : UIContainerItem {
	#region variable
	#region inspector values
	[SerializeField] NativeTextSprite _text;
	#endregion inspector values
	#endregion variables

	#region public methods
	public string text {
		set {
			_text.text = value;
		}
	}
	#endregion public methods

	#region UIContainerItem
	public override Vector2 size {
		get {
			return new Vector2(600f, 400f);
		}
	}
	#endregion UIContainerItem
}
