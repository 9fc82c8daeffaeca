/*
 * Labelled button with a normal and a pressed background, swapped on touch down and touch up.
 */
using UnityEngine;

public class ButtonWithLabel : BaseMonoBehaviour 
{
	public NativeTextSprite label;
	public TextureRegion background;
	public TextureRegion backgroundPressed;

	private void Awake ()
	{
		// The handlers read the background fields at touch time, so Initialize can replace the
		// images without registering the handlers again.
		touchableObject.SetDownEvent(() =>
		{
			sprite.SetImageRegion(backgroundPressed);
		});
		
		touchableObject.SetUpEvent(() =>
		{
			sprite.SetImageRegion(background);
		});
	}

	public void Initialize(TextureRegion background, TextureRegion backgroundPressed, string labelText)
	{
		this.background = background;
		this.backgroundPressed = backgroundPressed;

		Initialize(labelText);
	}

	/// <summary>
	/// Uses whatever background is currently stored, such as one set in the inspector.
	/// </summary>
	public void Initialize(string labelText)
	{
		sprite.SetImageRegion(background);
		label.text = labelText;
	}
}
