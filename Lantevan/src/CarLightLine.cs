/*
 * Scales z by 1 − angle/135 between the camera direction and the parent's forward: 67.5° gives
 * 0.5, and beyond 135° gives zero.
 */
using UnityEngine;

public class CarLightLine : MonoBehaviour
{
	void Update ()
	{
		if (Camera.main == null)
			return;
		
		float angle = Vector3.Angle((Camera.main.transform.position - transform.position), transform.parent.forward);
		if (angle > 135f) {
			transform.localScale = new Vector3(1,1,0);
		} else {
			transform.localScale = new Vector3(1,1,1-angle/135f);
		}
	}
}
