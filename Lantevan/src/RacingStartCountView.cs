/*
 * Shows a countdown: StartCount activates the view at zero scale and runs RoutineCount.
 * RoutineCount changes the sprite image once a second, plays a sound, pops the view in and out,
 * and then hides it.
 */
using UnityEngine;

/// <summary>
/// 比赛开始倒数
/// </summary>
public class RacingStartCountView : BaseMonoBehaviour
{
	public TextureRegion imageOne;
	public TextureRegion imageTwo;
	public TextureRegion imageTree;
	public TextureRegion imageGo;

	public void Reset()
	{
		gameObject.SetActive( false );
	}

	public void StartCount()
	{
		gameObject.SetActive( true );
		transform.localScale = new Vector3( 0, 0, 1 );

		StartCoroutine( RoutineCount() );
	}

	private void ScaleSelf()
	{
		// The view grows over 0.5s, then shrinks starting 0.5s later, so each pop fits inside the
		// one-second step.
		iTween.ScaleTo( gameObject, iTween.Hash( "scale", new Vector3( 1, 1, 1 ), "time", 0.5f, "islocal", true ) );
		iTween.ScaleTo( gameObject, iTween.Hash( "scale", new Vector3( 0, 0, 1 ), "time", 0.5f, "islocal", true, "delay", 0.5f ) );
	}

	private System.Collections.IEnumerator RoutineCount()
	{
		// The count goes imageTree, imageTwo, imageOne, one image per second.
		sprite.SetImageRegion( imageTree );
		ScaleSelf();
		AudioController.Play( "startCount" );
		yield return new WaitForSeconds( 1.0f );
		sprite.SetImageRegion( imageTwo );
		ScaleSelf();
		AudioController.Play( "startCount" );
		yield return new WaitForSeconds( 1.0f );
		sprite.SetImageRegion( imageOne );
		ScaleSelf();
		AudioController.Play( "startCount" );
		yield return new WaitForSeconds( 1.0f );
		gameObject.SetActive( false );
	}

}
