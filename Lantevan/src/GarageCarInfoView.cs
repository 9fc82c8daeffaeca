/*
 * Shows a garage caption with a car's brand logo and a line of name, tier and score, where the
 * tier and score text is tinted by a per-tier color. Load instantiates it from a prefab. Awake
 * parks it at y 350, Show slides it to y 140, and Hide slides it back and then deactivates it.
 */
using UnityEngine;

public class GarageCarInfoView : MonoBehaviour {
	[SerializeField]
	private NativeRichText _carInfo;
	[SerializeField]
	private BrandLogoView _carLogo;
	[SerializeField]
	private GameObject _wrapper;
	
	void Awake () {
		transform.position = new Vector3(0, 350, -5);
	}
	
	public void SetCarInfo(string carLogoName, string carName, int tier, int score) {
		_carLogo.logoName = carLogoName;
		// The {0} slot gets "T<tier> <score>" below, so only that part is colored; tier 2 with
		// score 500 gives "carName / <color=#…>T2 500</color>".
		var wrapperText = " <color=#" + GetColrStringByT(tier) + ">{0}</color>";
		_carInfo.GetComponent<TextMesh>().text = string.Format(carName+" / "+wrapperText, "T"+tier+" "+score);
		
		// The logo sits left of the text by half the scaled text width plus 60; a 200-wide mesh at
		// scale 1 gives (200+60)/-2 = -130.
		float offsetX = (_carInfo.meshSize.x * _carInfo.transform.localScale.x + 60)/-2;
		_carLogo.transform.localPosition = new Vector3(offsetX,0,-1);
		
		_wrapper.transform.localPosition = new Vector3(25,0,0);
	}
	
	string GetColrStringByT(int tier) {
		// Tier is 1-based: tier 1 reads index 0, so tier 0 or a tier past the array length throws.
		var color = GameConstant.ColorsForT[tier -1];
		int r = (int)(color.r*255);
		int g = (int)(color.g*255);
		int b = (int)(color.b*255);
		var a = "ff";
		
		// Each 0–1 channel is scaled to 0–255, truncated and written as two uppercase hex digits
		// (1.0 becomes "FF"), followed by an "ff" alpha.
		return r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + a;
	}
	
	public void Show() {
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash("y", 140, "time", 0.5f));
	}
	
	public void Hide() {
		// OnHideEnd deactivates the object only after the 0.5 s slide finishes.
		iTween.MoveTo(gameObject, iTween.Hash("y", 350, "time", 0.5f, "oncomplete", "OnHideEnd"));
	}
	
	void OnHideEnd() {
		gameObject.SetActive(false);
	}
	
	public static GarageCarInfoView Load() {
		return (Instantiate(UIPrefabManager.Load("Garage/GarageCarInfo", false, false)) as GameObject).GetComponent<GarageCarInfoView>();
	}
}
