/*
 * Places a highlight sprite near the top-left of the screen and pulses its alpha between 0 and 1.
 * The y position follows the camera-fitted top edge, 28 below it. Awake hides the sprite, and Show
 * restarts the named ping-pong tween.
 */
using UnityEngine;

public class TutorialBackBtnHighLight : BaseMonoBehaviour {
	
	void Awake () {
		Vector3 topAnchor = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 240, 0));
		transform.localPosition = new Vector3(-387, topAnchor.y - 28, -160f);
		
		iTween.StopByName(gameObject, "AniRollHighLight");
		
		sprite.meshWrapper.alpha = 0;
	}
	
	public void Show()
    {
		Vector3 topAnchor = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 240, 0));
		transform.localPosition = new Vector3(-387, topAnchor.y - 28, -160f);
		
		// Stopping the named tween first keeps repeated Show calls from stacking a second looping
		// tween.
		iTween.StopByName(gameObject, "AniRollHighLight");
		
		sprite.meshWrapper.alpha = 0;
		
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 1,
			"onupdate", "OnHighLightUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"name", "AniRollHighLight"
		));
	}
	
	void OnHighLightUpdate(float t)
    {
		sprite.meshWrapper.alpha = t;
	}
}
