/*
 * Button that swaps both the background and the icon to their pressed images on touch down and
 * back on touch up; the label text is set once in Initialize.
 */
using UnityEngine;

public class ButtonWithIconAndLabel : BaseMonoBehaviour 
{
	public Sprite icon;
	public NativeTextSprite label;

	public void Initialize(TextureRegion background, TextureRegion backgroundPressed, 
	                       TextureRegion iconImage, TextureRegion iconImagePressed, string labelText)
	{
		sprite.SetImageRegion(background);
		icon.SetImageRegion(iconImage);

		touchableObject.SetDownEvent(() =>
		{
			sprite.SetImageRegion(backgroundPressed);
			icon.SetImageRegion(iconImagePressed);
		});
		
		touchableObject.SetUpEvent(() =>
		{
			sprite.SetImageRegion(background);
			icon.SetImageRegion(iconImage);
		});

		label.text = labelText;
    }
}
