/*
 * Each time the object is enabled, it waits delay seconds and then plays audioName.
 */
using UnityEngine;

public class StoryAudioPlayer : MonoBehaviour {

	public float delay;
	public string audioName;
	
	void OnEnable()
	{
		StartCoroutine(Play());
	}
	
    System.Collections.IEnumerator Play()
	{
		yield return new WaitForSeconds(delay);
		AudioController.Play(audioName);
	}
}
