/*
 * Keeps one shared highlight object: Load creates it once and reuses it, and Setup places, sizes
 * and shows it from a setting.
 */
using UnityEngine;

public class TutorialHighLight : MonoBehaviour {

	private float _intensity;
	static GameObject _highLight;

	public void Setup(TutorialHighLightSetting setting){
		transform.localPosition = new Vector3(setting.position.x,setting.position.y,-180);
		// Size is divided by ten, so a 200 by 100 rect gives a scale of 20 by 10.
		transform.localScale = new Vector3(setting.rect.x/10,setting.rect.y/10,1);
		intensity = setting.intensity;
		Show();
	}

	float intensity{
		set{
			_intensity = value;
		}
	}
	public void Show(){
		gameObject.SetActive(true);
	}

	public void Hide(){
		gameObject.SetActive(false);
	}

	public static TutorialHighLight Load(){
		if (_highLight == null) {
			GameObject highLight = Instantiate(UIPrefabManager.Load("Tutorial/TutorialHighLight" )) as GameObject;
			_highLight = highLight;
		}
		return _highLight.GetComponent("TutorialHighLight") as TutorialHighLight;
	}
}
