/*
 * Shows a description bar that swings back and forth between two local positions and hides itself
 * after five seconds. Show resets the position and restarts both the tween and the hide timer, so
 * each call restarts the five seconds. Hide stops both and puts the bar back at its start
 * position.
 */
using UnityEngine;
using System.Collections;

public class MainTaskEntryDesBar : MonoBehaviour {

	[SerializeField]
	private Sprite _desBG = null;
	[SerializeField]
	private NativeTextSprite _description = null;

	private Vector3 _fromPosition = new Vector3(-72.5f, 6.5f, -2f);
	private Vector3 _toPosition = new Vector3(-52.5f, 6.5f, -2f);

	public void Show()
	{
		gameObject.SetActive (true);

		// Stopping the named tween first keeps repeated Show calls from stacking several tweens.
		iTween.StopByName (gameObject, "AniDesBar");
		transform.localPosition = _fromPosition;

		iTween.ValueTo(gameObject, iTween.Hash ("from", 0, "to", 1, "onupdate", "OnAnimUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "name", "AniDesBar"));

		StopAllCoroutines ();

		// Unity cannot start a coroutine on an object that is inactive in the hierarchy, for
		// example under an inactive parent.
		if (gameObject.activeInHierarchy) 
		{
			StartCoroutine (RoutineTimerForHide ());
		}
	}

	private IEnumerator RoutineTimerForHide()
	{
		yield return new WaitForSeconds (5f);

		Hide ();
	}

	public void Hide()
	{
		iTween.StopByName (gameObject, "AniDesBar");
		transform.localPosition = _fromPosition;

		gameObject.SetActive (false);

		StopAllCoroutines ();
	}

	private void OnAnimUpdate(float t)
	{
		// With t at 0.5 the x position is -62.5.
		Vector3 position = Vector3.Lerp (_fromPosition, _toPosition, t);
		transform.localPosition = position;
	}
}
