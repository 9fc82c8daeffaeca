/*
 * Drives a rev-counter dial: setting maxEngineSpeed builds the tick marks and places the red-zone
 * anchor, and setting engineSpeed turns the needle, both over the same 200-degree sweep in _angle.
 */
using UnityEngine;

public class EngineSpeedPointerView:MonoBehaviour
{
	public GameObject PrefabGraduation;
	public GameObject PrefabGraduationSmall;
	
	[SerializeField]
	private Transform _engineSpeedPointer;
	
	[SerializeField]
	private Transform _redGraduationAnchor;
	
	private float _maxEngineSpeed = 10000;
	public float maxEngineSpeed{
		get{return _maxEngineSpeed;}
		set{
			_maxEngineSpeed = value;
			// Passes twice the maximum because GenerateGraduation makes one tick per 500 units; a
			// maximum of 10000 gives 20 ticks.
			GenerateGraduation((int)value*2);
		}
	}
	
	private float _angle = 200;
	
	public float engineSpeed
	{
		set{
			// The needle angle is 10 minus 200 degrees times the speed fraction; with max 10000, a
			// speed of 5000 gives -90.
			_engineSpeedPointer.localRotation = Quaternion.Euler(0, 0, 10-_angle * value /_maxEngineSpeed);
		}
	}
	
	private void GenerateGraduation(int speedRange){
		//生成刻度
		float percent = _angle/speedRange*2;
		int i, k=speedRange/1000;
		for(i=1; i<k+1; i++){
			if(i%2 == 0){
				int h = i / 2;
				
				GameObject go1 = Instantiate(PrefabGraduation) as GameObject;
				go1.transform.parent = transform;
				go1.transform.localScale = Vector3.one;
				go1.transform.localPosition = new Vector3(0, 49, -1.1f);
				
				// Even ticks are labelled in thousands; with max 10000, h runs from 1 to 10 and
				// the rotation 110 - 20h runs from 90 to -90, each tick swung around a point 82
				// units below it.
				go1.transform.RotateAround(go1.transform.position+new Vector3(0,-82,0),Vector3.forward,10+_angle/2 -h * 1000 * percent);
				
				go1.transform.Find("Image").localRotation = Quaternion.Euler(new Vector3(0,0,90));				
				
				NativeTextSprite ts = go1.transform.Find("Number").GetComponent<NativeTextSprite>();
				ts.gameObject.SetActive(true);
				ts.text = h.ToString();
				// Resets the world rotation so the number stays upright after the swing.
				ts.transform.rotation = Quaternion.identity;
			}
			else{
				float h = i / 2F;
				
				GameObject go1 = Instantiate(PrefabGraduationSmall) as GameObject;
				go1.transform.parent = transform;
				go1.transform.localPosition = new Vector3(0, 49, -1.1f);
				
				go1.transform.RotateAround(go1.transform.position+new Vector3(0,-82,0),Vector3.forward,10+_angle/2 -h * 1000 * percent);
				go1.transform.Find("Image").localRotation = Quaternion.Euler(new Vector3(0,0,90));	
			}
		}
		
		// With max 10000 this is 0.02 * 20000 * 0.1 = 40, putting the red anchor at -42 degrees.
		float a = percent*speedRange*0.1F;
		_redGraduationAnchor.localRotation 
					= Quaternion.Euler(0, 0, -82 + a);
	}
	
	public void Reset(){
		// Puts the needle at the 1000 mark, which is -10 degrees with the default maximum.
		engineSpeed = 1000;
	}
}
