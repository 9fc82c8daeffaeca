/*
 * Animates one story chapter panel into view and back out. Show activates the object and starts a
 * coroutine that runs several steps. It fades in an optional mask in parallel. It tweens the panel
 * from startPosition and startScale to the display pose with iTween, then queues a delayed return
 * to where it began. It reveals each direct child named "StorySound" in turn. It sets isDone once
 * the display and wait times have passed, so callers poll isDone after Show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryChapterView : MonoBehaviour
{
	const float MOVE_TIME = 0.5f;


	public Vector2 startPosition;
	public Vector2 displayPosition;
	public float displaySeconds = 1f;
	public float waitNextSeconds = 0.5f;

	public float startScale = 1f;
	public float displayScale = 1f;

	public iTween.EaseType moveInEaseType;

	bool _isDone;
	public bool isDone
	{
		get
		{
			return _isDone;
		}
	}
	
	void Awake()
	{
		
	}

	public void Show()
	{
		_isDone = false;
		gameObject.SetActive(true);

		StartCoroutine(OnShow());
	}

	
	public RGBARectangle mask;

	IEnumerator ShowMask()
	{
		var alpha = 0f;

		mask.gameObject.SetActive(true);
		mask.meshWrapper.alpha = 0;
		
		for (;;)
		{
			mask.meshWrapper.alpha = alpha;

			// Alpha rises by one per second, so the mask reaches 0.5 in about half a second; the
			// value that crosses 0.5 is never assigned, so the last alpha is just below it.
			alpha += 1f * Time.deltaTime;
			if (alpha > 0.5f)
			{
				break;
			}
			
			yield return null;
		}
		
		yield break;
	}
	
	IEnumerator OnShow()
	{
		if (mask != null)
		{
			StartCoroutine(ShowMask());
		}
		
		// Captured before repositioning, so the panel returns to its scene position rather than to
		// startPosition.
		var original = transform.localPosition;
		
		gameObject.SetActive(true);
		
		transform.localPosition = new Vector3(startPosition.x, startPosition.y, transform.localPosition.z);
		transform.localScale = new Vector3(startScale, startScale, 1);
		
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(displayPosition.x, displayPosition.y, transform.localPosition.z), "time", MOVE_TIME, "islocal", true, "easetype", moveInEaseType));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * displayScale, "time", MOVE_TIME, "islocal", true));
		
		yield return new WaitForSeconds(MOVE_TIME);
		
		// These tweens start now but wait displaySeconds, so the sound reveals below run during
		// the display period.
		iTween.MoveTo(gameObject, iTween.Hash("position", original, "time", MOVE_TIME, "islocal", true, "delay", displaySeconds));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", MOVE_TIME, "islocal", true, "delay", displaySeconds));

		for (var i=0; i<transform.childCount; i++)
		{
			var trans = transform.GetChild(i);
			if (trans.gameObject.name == "StorySound")
			{
				var sound = trans.GetComponent<StorySound>();
				sound.Show();
				
				// Each matching child adds 0.2 s. With two such children, displaySeconds 1 and
				// waitNextSeconds 0.5, isDone becomes true 0.5 + 0.4 + 1.5 = 2.4 s after Show.
				yield return new WaitForSeconds(0.2f);
			}
		}
		
		yield return new WaitForSeconds(displaySeconds + waitNextSeconds);
		
		_isDone = true;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
