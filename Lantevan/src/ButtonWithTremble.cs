/*
 * Button that snaps to half size on touch down and springs back to full size with an elastic ease
 * on touch up.
 */
using UnityEngine;

public class ButtonWithTremble : BaseMonoBehaviour {

	void Awake()
	{
		touchableObject.isCustomTouchBounds = true;
		// The touch area is a 60×60 square centred on the object's origin.
		touchableObject.customBounds = new Rect(-30f, -30f, 60f, 60f);
		touchableObject.SetDownEvent(() =>
		{
			// Stopping the spring-back tween lets a new press shrink the button even in the middle
			// of the animation.
			iTween.Stop(gameObject);

			transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		});
		
		touchableObject.SetUpEvent(() =>
		{
			// Returns to scale 1 over one second.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		});
	}
}
