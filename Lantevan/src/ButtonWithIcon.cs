/*
 * Button whose background swaps to the pressed image on touch down and back on touch up, while the
 * icon stays the same.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class ButtonWithIcon : BaseMonoBehaviour 
{
	public Sprite icon;

	public void Initialize(TextureRegion background, TextureRegion backgroundPressed, 
	                       TextureRegion iconImage)
	{
		sprite.SetImageRegion(background);
		icon.SetImageRegion(iconImage);
		
		touchableObject.SetDownEvent(() =>
		{
			sprite.SetImageRegion(backgroundPressed);
		});
		
		touchableObject.SetUpEvent(() =>
         {
			sprite.SetImageRegion(background);
		});
	}
}
