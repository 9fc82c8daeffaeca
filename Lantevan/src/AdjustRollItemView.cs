/*
 * Renders one slot of the adjust roll ring: a numbered card whose background and title art come
 * from a Status tier and a Title attribute, plus a value label with an arrow beside it.
 * SetStatusAndTitle picks the textures, flips the arrow and recolours both arrow and label with
 * gradients. The value setter then writes the number and slides the arrow to the left of it. The
 * two calls change different arrow coordinates (y versus x), so they can run in either order.
 */
using UnityEngine;

public class AdjustRollItemView : MonoBehaviour {
	public enum Status {
		Good,
		Better,
		Best
	}
	
	public enum Title {
		GearBox,
		Grip,
		Power,
		Weight,
		Nitro
	}

	[SerializeField] NativeTextSprite _indexText;
	[SerializeField] Sprite _bg;
	[SerializeField] TextureRegion[] TextureBG;
	[SerializeField] Sprite _title;
	[SerializeField] TextureRegion[] TextureTitleGearBox;
	[SerializeField] TextureRegion[] TextureTitleGrip;
	[SerializeField] TextureRegion[] TextureTitlePower;
	[SerializeField] TextureRegion[] TextureTitleWeight;
	[SerializeField] TextureRegion[] TextureTitleNitro;
	[SerializeField] Sprite _arrow;
	[SerializeField] NativeTextSprite _value;

	int _index;
	public int index {
		get {
			return _index;
		}
		set {
			// Stores the slot number and also shows it on the index label.
			_index = value;
			_indexText.text = value.ToString();
		}
	}

	public void SetStatusAndTitle(Status status, Title title) {
		// The Status ordinal (Good 0, Better 1, Best 2) indexes every texture array, so TextureBG
		// and each TextureTitle array need at least three entries in that order.
		int index = (int)status;
		_bg.SetImageRegion(TextureBG[index]);
		// GearBox and Weight show the arrow flipped downward, while Grip, Power and Nitro show it
		// pointing up.
		switch (title) {
			case Title.GearBox:
				_title.SetImageRegion(TextureTitleGearBox[index]);
				isArrowUp = false;
				break;
			case Title.Grip:
				_title.SetImageRegion(TextureTitleGrip[index]);
				isArrowUp = true;
				break;
			case Title.Power:
				_title.SetImageRegion(TextureTitlePower[index]);
				isArrowUp = true;
				break;
			case Title.Weight:
				_title.SetImageRegion(TextureTitleWeight[index]);
				isArrowUp = false;
				break;
			case Title.Nitro:
				_title.SetImageRegion(TextureTitleNitro[index]);
				isArrowUp = true;
				break;
		}
		
		_arrow.meshWrapper.isColorGradual = true;
		_arrow.meshWrapper.gradientDirection = GradientDirection.Vertical;
		
		_value.textMesh.isColorGradual = true;
		switch (status) {
			case Status.Good:
				_arrow.meshWrapper.gradientColorStart = new Color(235.0f / 255, 239.0f / 255, 242.0f / 255);
				_arrow.meshWrapper.gradientColorEnd = new Color(140.0f / 255, 174.0f / 255, 190.0f / 255);
				
				_value.textMesh.gradientColorStart = new Color(254.0f / 255, 254.0f / 255, 254.0f / 255);
				_value.textMesh.gradientColorEnd = new Color(146.0f / 255, 178.0f / 255, 193.0f / 255);
				break;
			case Status.Better:
				_arrow.meshWrapper.gradientColorStart = new Color(237.0f / 255, 246.0f / 255, 251.0f / 255);
				_arrow.meshWrapper.gradientColorEnd = new Color(178.0f / 255, 230.0f / 255, 254.0f / 255);
				
				_value.textMesh.gradientColorStart = new Color(254.0f / 255, 254.0f / 255, 254.0f / 255);
				_value.textMesh.gradientColorEnd = new Color(182.0f / 255, 231.0f / 255, 254.0f / 255);
				break;
			case Status.Best:
				_arrow.meshWrapper.gradientColorStart = new Color(253.0f / 255, 250.0f / 255, 238.0f / 255);
				_arrow.meshWrapper.gradientColorEnd = new Color(254.0f / 255, 240.0f / 255, 176.0f / 255);
				
				_value.textMesh.gradientColorStart = new Color(254.0f / 255, 254.0f / 255, 254.0f / 255);
				_value.textMesh.gradientColorEnd = new Color(254.0f / 255, 241.0f / 255, 180.0f / 255);
				break;
		}
		_arrow.meshWrapper.ApplyGradient();
		_value.textMesh.ApplyGradient();
	}
	
	public int value {
		set {
			_value.text = value.ToString();
			
			Vector3 arrowPosition = _arrow.transform.localPosition;
			// Places the arrow at minus half of the scaled text width plus a 30-unit gap; for
			// example, text 40 wide at scale 1 gives (40 + 30) / -2 = -35.
			float posX = (_value.textMesh.LocalSize.x * _value.transform.localScale.x + 30) / -2;
			_arrow.transform.localPosition = new Vector3(posX, arrowPosition.y, arrowPosition.z);
		}
	}
	
	bool isArrowUp {
		// Up keeps normal scale at y -15, while down mirrors the arrow with y scale -1 and sits it
		// at y -17; x and z are left as they are.
		set {
			Vector3 arrowPosition = _arrow.transform.localPosition;
			if (value) {
				_arrow.transform.localScale = new Vector3(1, 1, 1);
				_arrow.transform.localPosition = new Vector3(arrowPosition.x, -15, arrowPosition.z);
			} else {
				_arrow.transform.localScale = new Vector3(1, -1, 1);
				_arrow.transform.localPosition = new Vector3(arrowPosition.x, -17, arrowPosition.z);
			}
		}
	}
}
