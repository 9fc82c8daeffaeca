/*
 * Shows the pressed texture regions on both the background sprite and the icon sprite while
 * touched, and returns both to their normal regions on release; label is not used by this code.
 */
using UnityEngine;

[RequireComponent( typeof( Sprite ), typeof( TouchableObject ) )]
public class CommonButtonWithIconAndLabel : BaseMonoBehaviour 
{
    public TextureRegion backgroundNormal;
	public TextureRegion backgroundPress;
    
    public TextureRegion iconNormal;
    public TextureRegion iconPress;
    
    public Sprite icon;
    public	NativeTextSprite label;
    
	private void Awake()
	{
		touchableObject.SetDownEvent( ()=>{
			sprite.SetImageRegion(backgroundPress);
			icon.SetImageRegion(iconPress);
		});
		
		touchableObject.SetUpEvent( ()=>{
			sprite.SetImageRegion(backgroundNormal);
            icon.SetImageRegion(iconNormal);
		});
	}
}
