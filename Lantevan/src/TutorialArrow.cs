/*
 * Shows a pointing arrow that slides back and forth between two local positions while fading in
 * and out. Load instantiates the arrow prefab. Setup places the root and stores both end points,
 * and Show restarts the looping tween that drives OnAnimUpdate. Show starts from _fromPosition, so
 * Setup should come first. Hide stops every tween on the object and deactivates it.
 */
using UnityEngine;
using System;

public class TutorialArrow : MonoBehaviour
{
	Vector3 _fromPosition;
	Vector3 _toPosition;
	
	[SerializeField]
	Transform _arrowTransform;
	
	public void Setup(TutorialArrowSetting setting)
	{
        // The root's z is always forced to -170, whatever the setting holds.
        transform.localPosition = new Vector3(setting.position.x,
                                setting.position.y, -170f);
        _arrowTransform.localEulerAngles = setting.rotation;
		
		_arrowTransform.localPosition = setting.fromPosition;
		_fromPosition = setting.fromPosition;
		_toPosition = setting.toPosition;
		
        _arrowTransform.GetComponent<Sprite>().meshWrapper.alpha = 0;
	}
	
	public void Show()
	{
		_arrowTransform.localPosition = _fromPosition;
		_arrowTransform.GetComponent<Sprite>().meshWrapper.alpha = 0;
		gameObject.SetActive(true);
		// Stop without a name clears every iTween on this object, so only one arrow loop ever
		// runs.
		iTween.Stop(gameObject);
		// With ignoretimescale, the arrow keeps moving even while Time.timeScale is 0.
		iTween.ValueTo(gameObject, 
			iTween.Hash("from",0,"to",1,"onupdate","OnAnimUpdate",
						"looptype", iTween.LoopType.pingPong,
						"islocal",true, "time", 0.5f, 
						"ignoretimescale", true));
	}
	
	void OnAnimUpdate(float t)
	{
		// At t = 0.5 the arrow sits midway between the two points at half alpha; at t = 1 it
		// reaches _toPosition fully opaque.
		Vector3 pos = Vector3.Lerp(_fromPosition, _toPosition, t);
		_arrowTransform.localPosition = pos;
        _arrowTransform.GetComponent<Sprite>().meshWrapper.alpha = t;
	}
	
	public void Hide()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
	
	public static TutorialArrow Load()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(
            UIPrefabManager.Load("Tutorial/TutorialArrow",false,false)) as GameObject;
		return gameObject.GetComponent<TutorialArrow>();
	}
}
