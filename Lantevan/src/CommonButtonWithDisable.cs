/*
 * Swaps the button sprite between the normal and press texture regions on touch. Callers can
 * disable it, which stops touches and switches the sprite to a greyscale shader.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(TouchableObject))]
public class CommonButtonWithDisable : BaseMonoBehaviour
{
    public TextureRegion normal;
    public TextureRegion press;
    
    private void Awake()
    {
        touchableObject.SetDownEvent( ()=>{
            sprite.SetImageRegion(press);
            AudioController.PlayButtonClick();
            return true;
        });
        
        touchableObject.SetUpEvent( ()=>{
            sprite.SetImageRegion(normal);
        });
    }
    
    /// <summary>
    /// Write-only; true sets isTouchAble and restores the transparent vertex-color shader, and
    /// false clears it and applies the greyscale shader.
    /// </summary>
    public bool buttonEnabled
    {
        set
        {
            if( value )
            {
                touchableObject.isTouchAble = true;
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
            else
            {
                touchableObject.isTouchAble = false;
                sprite.ChangeShaderTo("DragRacing/GreyScale");
            }
        }
    }
}
