/*
 * Carries one Vector2 position, which stays at zero until assigned.
 */
using UnityEngine;

public class TutorialNitroSetting  {
	public Vector2 position;
	public TutorialNitroSetting(){
		
	}
}
