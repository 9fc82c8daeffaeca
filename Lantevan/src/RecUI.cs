/*
 * Pulses a sprite's alpha while the object is shown, and stops the pulse when it is hidden.
 */
using UnityEngine;

public class RecUI : MonoBehaviour 
{
	[SerializeField]
	private Sprite _rec;
	
	public void Show()
	{
		gameObject.SetActive(true);
		// The ping-pong loop runs 0 to 1 and back in 0.5 s steps until Hide stops it.
		iTween.ValueTo(gameObject, 
				iTween.Hash("from", 0, 
							"to", 1, 
							"time", 0.5f,
							"looptype", iTween.LoopType.pingPong,
							"onupdate", "OnAlphaUpdate"));
	}
	
	
	public void Hide()
	{
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
	
	private void OnAlphaUpdate(float t)
	{
		_rec.meshWrapper.alpha = t;
	}
}
