/*
 * Swaps the sprite between the normal and press regions on touch down and up, plays a sound on
 * down and raises matching events. Down and Up give code the same visuals and events without a
 * touch.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite))]
[RequireComponent(typeof(TouchableObject))]
public class CommonButton : BaseMonoBehaviour
{
    public TextureRegion normal;
    public TextureRegion press;
    /// <summary>
    /// Default sound played on press; it can be replaced through soundName.
    /// </summary>
    string _soundName = "buttonClick";

    [SerializeField]
    NativeTextSprite _label;

    public event System.Action delegateOnDown;
    public event System.Action delegateOnUp;

    void Awake()
    {
        touchableObject.SetDownEvent(() =>
            {
                sprite.SetImageRegion(press);
                AudioController.Play(soundName);
                if (delegateOnDown != null)
                {
                    delegateOnDown();
                }
                return true;
            }
        );

        touchableObject.SetUpEvent(() =>
            {
                sprite.SetImageRegion(normal);
                if (delegateOnUp != null)
                {
                    delegateOnUp();
                }
            }
        );
    }

    public string soundName
    {
        get
        {
            return _soundName;
        }
        set
        {
            _soundName = value;
        }
    }

    /// <summary>
    /// Can be null.
    /// </summary>
    public NativeTextSprite label
    {
        get
        {
            return _label;
        }
    }

    /// <summary>
    /// Matches the touch-down handler, but the sound is optional.
    /// </summary>
    public void Down(bool needSound)
    {
        sprite.SetImageRegion(press);

        if (needSound) {
            AudioController.Play(soundName);
        }

        if (delegateOnDown != null)
        {
            delegateOnDown();
        }
    }

    public void Up()
    {
        sprite.SetImageRegion(normal);
        if (delegateOnUp != null)
        {
            delegateOnUp();
        }
    }

    /// <summary>
    /// Disabling switches to a grey-scale shader and stops touches; enabling always sets
    /// UnlitTransparentVertexColor, whatever shader the sprite had before.
    /// </summary>
    public void SetEnable(bool _status){
    	if (_status) {
			sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			touchableObject.isTouchAble = true;
		}else{
			sprite.ChangeShaderTo("DragRacing/GreyScale");
			touchableObject.isTouchAble = false;
		}
    }
}
