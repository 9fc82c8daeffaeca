/*
 * Pulses a nitro tutorial hint in the same way as TutorialGearUp. Setup sets the position at z
 * -170 with alpha 0, Show loops alpha 0→1→0 every 0.5 s ignoring time scale, and Hide stops it and
 * deactivates the object.
 */
using UnityEngine;

public class TutorialNitro : BaseMonoBehaviour 
{
	public void Setup( TutorialNitroSetting setting )
	{
		this.transform.localPosition = new Vector3( setting.position.x, setting.position.y, -170 );
		this.sprite.meshWrapper.alpha = 0;
	}

	public void Show()
	{
		this.sprite.meshWrapper.alpha = 0;
		this.gameObject.SetActive( true );
		
		iTween.Stop( this.gameObject );
		iTween.ValueTo( this.gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "OnAnimUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "ignoretimescale", true) );
	}
	
	private void OnAnimUpdate(float t)
	{
		sprite.meshWrapper.alpha = t;
	}
	
	public void Hide()
	{
		iTween.Stop( this.gameObject );
		this.gameObject.SetActive( false );
	}
}
