/*
 * Gives a touchable button press feedback: on touch down it plays a click sound, shrinks to 90% of
 * defaultScale and greys the sprite, and on touch up it restores the scale and full white.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class CommonButtonPress : BaseMonoBehaviour
{
    public float defaultScale = 1;

    private void Awake()
    {
        touchableObject.SetDownEvent(()=>{
            AudioController.Play("buttonClick");
        	transform.localScale = new Vector3(0.9f * defaultScale, 0.9f * defaultScale, 1);
            if (sprite != null)
                sprite.meshWrapper.Color = new Color(0.8f, 0.8f, 0.8f, 1);
        });

        touchableObject.SetUpEvent(()=>{
            transform.localScale = new Vector3(defaultScale, defaultScale, 1);
            if (sprite != null)
                sprite.meshWrapper.Color = new Color(1, 1, 1, 1);
        });
    }
}
