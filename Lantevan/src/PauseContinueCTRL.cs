/*
 * Toggles a pause button and a continue button so only one is visible and touchable at a time.
 * Pausing stores RacingObserver's status before calling Pause, and continuing writes that stored
 * status back instead of calling a resume method.
 */
using UnityEngine;

public class PauseContinueCTRL : MonoBehaviour {

	public GameObject pause;
	public GameObject con;
	
	private RacingProgress _statusSaved;
	
	private TouchableObject _pauseTouch;
	private TouchableObject _conTouch;
	
	void Awake(){
		_pauseTouch = pause.GetComponent<TouchableObject>();
		_conTouch = con.GetComponent<TouchableObject>();
		
		con.renderer.enabled = false;
		// Starts in the running state, with only the pause button active.
		_conTouch.isTouchAble = false;
		
		_pauseTouch.SetClickEvent(()=>{
			_statusSaved=RacingObserver.INSTANCE.status;
			RacingObserver.INSTANCE.Pause();
			
			pause.renderer.enabled = false;
			_pauseTouch.isTouchAble = false;
			
			con.renderer.enabled = true;
			_conTouch.isTouchAble = true;
		});
		
		_conTouch.SetClickEvent(()=>{
			// Restores the status saved at the most recent pause.
			RacingObserver.INSTANCE.status=_statusSaved;
			
			con.renderer.enabled = false;
			_conTouch.isTouchAble = false;
			
			pause.renderer.enabled = true;
			_pauseTouch.isTouchAble = true;
		});
	}
	
	void Update(){
		
	}
}
