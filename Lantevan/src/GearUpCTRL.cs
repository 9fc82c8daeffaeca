/*
 * Gear-shift button: pressing shrinks it to 90% and triggers a gear up, which plays the shift
 * sound and raises delegateOnGearUp; releasing restores full size.
 */
using UnityEngine;
using System.Collections;
using System;

public class GearUpCTRL : BaseMonoBehaviour {

	public event Action delegateOnGearUp;
	
	void Awake () {
		RectMesh rectMesh = GetComponent<RectMesh>();
		touchableObject.SetDownEvent(()=>{
			rectMesh.ScaleFactor = new Vector2(0.9f,0.9f);
			GearUp();
		});
		
		touchableObject.SetUpEvent(()=>{
			rectMesh.ScaleFactor = new Vector2(1f,1f);
		});
	}
	
	public void GearUp(){
        AudioController.Play("shift");
		if(delegateOnGearUp != null){
			delegateOnGearUp();
		}
	}
	
	public void SimulateClick(){
		// SimulateClick only plays the press animation for 0.5 s and does not shift gear; calling
		// it again cancels the pending restore and restarts the timer.
		StopAllCoroutines();
		StartCoroutine(RoutineSimulateClick());
	}
	
	IEnumerator RoutineSimulateClick(){
		RectMesh rm = GetComponent<RectMesh>();
		rm.ScaleFactor = new Vector2(0.9f,0.9f);
		yield return new WaitForSeconds(0.5f);
		rm.ScaleFactor = new Vector2(1f,1f);
	}
}
