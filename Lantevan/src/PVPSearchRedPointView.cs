/*
 * Shows a red point with a pop-in, fade-out and shrink-away animation when this object's 2D
 * trigger is entered by an object named "WorldScanCollider". It animates only while canShow is
 * true; otherwise the point is hidden. Reset clears canShow, so callers must set it again before
 * each Show. Awake hides the point at start.
 */
using UnityEngine;

public class PVPSearchRedPointView : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Reset ();
	}
	
	[SerializeField]
	private Sprite _redPoint;
	
	private bool _canShow;
	public bool canShow{
		get{
			return _canShow;
		}
		set{
			_canShow = value;
		}
	}
	
	public void Show(){
		if (!canShow) {
			// Reset also clears canShow, so a Show call made while it is false leaves the point
			// hidden and reset.
			Reset();
			return;
		}
		_redPoint.gameObject.SetActive(true);
		// Stopping any running tweens first means a repeated trigger restarts from zero scale
		// instead of stacking animations.
		iTween.Stop(_redPoint.gameObject);
		_redPoint.transform.localScale = new Vector3 (0, 0, 1);
		_redPoint.meshWrapper.alpha = 1;
		iTween.ScaleTo (_redPoint.gameObject, iTween.Hash ("scale", new Vector3 (1, 1, 1), "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (_redPoint.gameObject, iTween.Hash ("delay", 1f, "scale", new Vector3 (0, 0, 1), "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInElastic));
		// The timeline is: scale up over 0–1s, alpha from 1 to 0 over 0.5–1.5s, and scale down
		// over 1–2s. The alpha is driven by OnPointUpdate, which is called by name on this object.
		iTween.ValueTo (_redPoint.gameObject, iTween.Hash ("delay", 0.5f, "from", 1, "to", 0, "onupdate", "OnPointUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear, "islocal", true, "time", 1f));
		
	}
	void OnPointUpdate(float t){
		_redPoint.meshWrapper.alpha = t;
	}
	public void Reset(){
		_canShow = false;
		iTween.Stop(_redPoint.gameObject);
		_redPoint.transform.localScale = new Vector3 (0, 0, 1);
		_redPoint.meshWrapper.alpha = 1;
		_redPoint.gameObject.SetActive (false);
	}
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.name == "WorldScanCollider"){
			Show();
		}
	}
	void OnTriggerStay2D(Collider2D coll){
	}
	void OnTriggerExit2D(Collider2D coll){
	}
}
