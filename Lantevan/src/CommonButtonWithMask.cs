/*
 * Shows a Sprite9 mask overlay while the button is held and raises delegateOnDown and
 * delegateOnUp, either from real touches or from Down and Up called by code. Awake hides the mask,
 * so it starts hidden. soundName picks the clip played on press and defaults to buttonClick.
 * buttonEnabled toggles touch input and changes the shader on every Sprite and Sprite9 under the
 * object, choosing the ZGreater variants when isClip is set.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(TouchableObject))]
public class CommonButtonWithMask : BaseMonoBehaviour
{
    [SerializeField]
    private Sprite9 _mask;
    public bool isClip;

    public Sprite9 pressMask
    {
        get
        {
            return _mask;
        }
    }
   
    public event Action delegateOnDown;
   
    public event Action delegateOnUp;
    private void Awake()
    {
        // The handler reads soundName at press time, so a later change to soundName applies from
        // the next touch.
        touchableObject.SetDownEvent( () => { 
            _mask.gameObject.SetActive(true); 
            AudioController.Play(soundName); 
            if(delegateOnDown != null)
                delegateOnDown();
            return true;
        });

        touchableObject.SetUpEvent( () => { 
            _mask.gameObject.SetActive(false); 
            if(delegateOnUp != null)
                delegateOnUp();
        });

        _mask.gameObject.SetActive(false);
    }

    private string _soundName = "buttonClick";
    public string soundName
    {
        get{return _soundName;}
        set{_soundName = value;}
    }    
    
    /// <summary>
    /// Mirrors the touch-down handler for presses driven by code; needSound false skips only the
    /// sound, and the mask and delegateOnDown still fire.
    /// </summary>
    public void Down(bool needSound = true)
    {
        _mask.gameObject.SetActive(true);
        if (needSound)
            AudioController.Play(soundName);
                            
        if(delegateOnDown != null)
            delegateOnDown();
   }

    public void Up ()
    {
        _mask.gameObject.SetActive(false);
        if(delegateOnUp != null)
            delegateOnUp();
    }
    
    public bool buttonEnabled
    {
        set
        {
            if( value )
            {
                touchableObject.isTouchAble = true;
                if(!isClip)
                {
                ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                }
                else
                {
                    ChangeShaderTo("Lantevan2D/TransColorZGreater");
                }
                    
            }
            else
            {
                touchableObject.isTouchAble = false;
                if(!isClip)
                {
                ChangeShaderTo("DragRacing/GreyScale");
                }
                else
                {
                    ChangeShaderTo("DragRacing/GreyScaleZGreater");
                }
            }
        }
    }
    
    /// <summary>
    /// Passing true to GetComponentsInChildren includes children that are currently inactive, so
    /// they get the new shader as well.
    /// </summary>
    private void ChangeShaderTo(string shaderName)
    {
        foreach(Sprite sprite in GetComponentsInChildren<Sprite>( true ))
        {
            sprite.ChangeShaderTo(shaderName);
        }
        
        foreach(Sprite9 s in GetComponentsInChildren<Sprite9>(true))
        {
            s.ChangeShaderTo(shaderName);
        }
    }
}
