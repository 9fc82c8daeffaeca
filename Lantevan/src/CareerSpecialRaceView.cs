using UnityEngine;
using System;

/// <summary>
/// One special race entry on the career page (random or taste race). A locked entry is grey and
/// shows what unlocks it; an unlocked one takes clicks.
/// </summary>
public class CareerSpecialRaceView : MonoBehaviour {

	[SerializeField]
	private Sprite _icon;
	[SerializeField]
	private TextureRegion _randomRaceIcon;
	[SerializeField]
	private TextureRegion _tasteRaceIcon;
	[SerializeField]
	private NativeTextSprite _title;
	[SerializeField]
	private NativeTextSprite _tierText;
	[SerializeField]
	private NativeTextSprite _unlockText;
	[SerializeField]
	private GameObject _lockMark;
	[SerializeField]
	private GameObject _selectLight;
	[SerializeField]
	private TouchableObject _touch;

	private CareerRaceStatus _state = CareerRaceStatus.Lock;
	private Action _onClick;
	private float _z;

	void Awake() {
		_selectLight.SetActive(false);
		_touch.SetClickEvent(() => {
			// A locked entry ignores the tap.
			if (_state != CareerRaceStatus.Lock && _onClick != null) {
				_onClick();
			}
		});
	}

	public CareerRaceType type {
		set {
			_icon.SetImageRegion(value == CareerRaceType.RandomRace ? _randomRaceIcon : _tasteRaceIcon);
			_title.text = StringConfig.GetString(value == CareerRaceType.RandomRace ? "CareerRandomRace" : "CareerTasteRace");
		}
	}

	public CareerRaceStatus state {
		set {
			_state = value;
			bool locked = value == CareerRaceStatus.Lock;
			_lockMark.SetActive(locked);
			_unlockText.gameObject.SetActive(locked);
			_icon.ChangeShaderTo(locked ? "DragRacing/GreyScale" : "Lantevan2D/UnlitTransparentVertexColor");
		}
	}

	public Vector2 pos {
		set {
			transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z);
		}
	}

	public int tier {
		set {
			_tierText.text = "T" + (value + 1);
			_tierText.textMesh.Color = GameConstant.ColorsForCareerT[value];
		}
	}

	public string unlockString {
		set {
			_unlockText.SetTextWithLimitWidth(value, 150);
		}
	}

	public Action eventOnClick {
		set { _onClick = value; }
	}

	public bool isSelected {
		set { _selectLight.SetActive(value); }
	}

	public void Show() {
		gameObject.SetActive(true);
		transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// The lock falls away and the entry pulses once.
	/// </summary>
	public void ShowUnlockAnimation() {
		_lockMark.SetActive(false);
		_unlockText.gameObject.SetActive(false);
		_icon.transform.localScale = new Vector3(1.3f, 1.3f, 1);
		iTween.ScaleTo(_icon.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Lifts the entry in front of a tutorial mask (z -190); MoveDown puts it back.
	/// </summary>
	public void MoveUp() {
		_z = transform.position.z;
		transform.position = new Vector3(transform.position.x, transform.position.y, -190f);
	}

	public void MoveDown() {
		transform.position = new Vector3(transform.position.x, transform.position.y, _z);
	}
}
