/*
 * A sound icon that hides itself on Awake and, when Show is called, activates and animates its
 * scale with iTween. Loop pulses it repeatedly, and Once pops it in from triple size.
 */
using System.Collections;
using UnityEngine;

public class StorySound : MonoBehaviour
{
	public enum AnimType
	{
		Loop,
		Once,
	}

	public AnimType animType;
	public Sprite image;
	public string soundName;
	
	void Awake()
	{
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		if (animType == AnimType.Loop)
		{
			StartCoroutine(AnimationLoopRoutine());
		}
		else if (animType == AnimType.Once)
		{
			StartCoroutine(AnimationOnceRoutine());
		}
	}

	IEnumerator AnimationLoopRoutine()
	{
		while (true)
		{
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.0f), "time", 0.2f, "easetype", iTween.EaseType.easeInCirc));
			// Each half-pulse tweens for 0.2 s and then waits 0.3 s, so one full cycle takes 0.6
			// s. It repeats until the coroutine is stopped, for example by deactivating the
			// object.
			yield return new WaitForSeconds(0.3f);
			
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeOutCirc));
			yield return new WaitForSeconds(0.3f);
		}
	}

	IEnumerator AnimationOnceRoutine()
	{
		// Jumps to triple size, then shrinks to normal over 0.2 s; the coroutine ends at once and
		// leaves the tween to iTween.
		this.transform.localScale = new Vector3(3.0f, 3.0f, 1.0f);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", iTween.EaseType.easeInCirc));
		yield break;
	}
}
