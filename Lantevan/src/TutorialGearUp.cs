/*
 * Pulses a tutorial hint sprite. Setup places it at the setting's position with z -170 and alpha
 * 0. Show loops its alpha 0→1→0 through OnAnimUpdate, ignoring time scale, and Hide stops the
 * tween and deactivates the object.
 */
using UnityEngine;

public class TutorialGearUp : BaseMonoBehaviour 
{
	public void Setup( TutorialGearUpSetting setting )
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
public class TutorialGearUpSetting
{
	/// <summary>
	/// The default y subtracts UIFit.FitDeltaY, read each time a setting is constructed.
	/// </summary>
	public Vector2 position = new Vector2( 222.5f, -201 - UIFit.FitDeltaY );
}
