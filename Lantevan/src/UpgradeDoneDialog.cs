/*
 * Reports a finished upgrade of a car part. It shows the part's icon, the car's level as stars,
 * and one row for each stat that changed between the previous and the current level. Setup clears
 * the old rows, binds the OK and No actions, looks the car up by UUID, builds rows through
 * CreateAttribute and then positions them with Layout. The title is built once, in Awake. OnShow
 * slides a character sprite and the panel in from opposite sides while the mask darkens, and both
 * buttons hide the dialog after running their action.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class UpgradeDoneDialog : IDialog {
	#region inspector values
	[SerializeField] GameObject PrefabAttribute;
	[SerializeField] CommonButtonWithMask _okButton;
	[SerializeField] CommonButtonWithMask _noButton;
	[SerializeField] RGBARectangle _mask;
	[SerializeField] GameObject _dialog;
	[SerializeField] Sprite _icon;

	[SerializeField] TextureRegion _bodyImage;
	[SerializeField] TextureRegion _engineImage;
	[SerializeField] TextureRegion _gearboxImage;
	[SerializeField] TextureRegion _intakeImage;
	[SerializeField] TextureRegion _nitrousImage;
	[SerializeField] TextureRegion _tireImage;
	[SerializeField] TextureRegion _turboImage;

	[SerializeField] GameObject[] _stars;
	[SerializeField] NativeTextSprite _description;

	[SerializeField] Sprite _npc;
	#endregion inspector values

	#region normal variable
	DialogTitleView _dialogTitle;
	/// <summary>
	/// Loaded on first use and parented under the panel, with local scale 1 at (0, 97, -2). Later
	/// reads reuse the same instance.
	/// </summary>
	DialogTitleView dialogTitle {
		get {
			if(_dialogTitle == null) {
				_dialogTitle = DialogTitleView.Load();
				_dialogTitle.transform.parent = _dialog.transform;
				_dialogTitle.transform.localScale = new Vector3(1f, 1f, 1f);
				_dialogTitle.transform.localPosition = new Vector3(0f, 97f, -2f);
			}
			return _dialogTitle;
		}
	}

	/// <summary>
	/// The rows currently shown. Setup destroys and clears them before building new ones, so
	/// repeated Setup calls do not stack rows.
	/// </summary>
	List<UpgradeDoneAttribute> _attributes = new List<UpgradeDoneAttribute>();
	#endregion normal variable

	#region monobehaviour
	void Awake() {
		_mask.touchableObject.SetDownEvent(() => {
			return true;
		});

		_description.SetTextWithLimitWidth(StringConfig.GetString("TipsUpgradeDoneDes"), 500f);

		dialogTitle.SetTitle("TipsUpgradeDoneTitle", true);
		dialogTitle.scaleFit.limitWidth = 400f;
		// The title here fits within 400 units from a base scale of 0.75, smaller than the base
		// scale of 1 used in the other dialogs.
		dialogTitle.scaleFit.defaultScale = 0.75f;
		dialogTitle.scaleFit.Fit();
	}
	#endregion monobehaviour

	#region public methods
	public void SetOkEvent(System.Action onOK) {
		_okButton.touchableObject.SetClickEvent(() =>{
			if(onOK != null) {
				onOK();
			}
			Hide();
		});
	}

	public void SetNoEvent(System.Action onNo) {
		_noButton.touchableObject.SetClickEvent(() => {
			if(onNo != null) {
				onNo();
			}
			Hide();
		});
	}

	public void Setup(UpgradeDoneDialogSetting setting) {
		// Clearing must come first, because Layout places every row in the list and stale rows
		// would push the new ones out of position.
		DestroyAllAttribute();
		SetOkEvent(setting.onOK);
		SetNoEvent(setting.onNo);

		// An assembly value with no matching case leaves the icon as it was after the last Setup.
		switch(setting.assembly) {
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Body:
			_icon.SetImageRegion(_bodyImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Engine:
			_icon.SetImageRegion(_engineImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.GearBox:
			_icon.SetImageRegion(_gearboxImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Intake:
			_icon.SetImageRegion(_intakeImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Nitro:
			_icon.SetImageRegion(_nitrousImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Tires:
			_icon.SetImageRegion(_tireImage);
			break;
		case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Turbo:
			_icon.SetImageRegion(_turboImage);
			break;
		}

		CarProfile carinfo = GarageProfile.FindCarByUUID(setting.carUUID, false);
		// If the car is not found, Setup stops here with the buttons already bound. No rows are
		// shown and the stars keep their previous state.
		if(carinfo == null) {
			Debug.LogError("Find Car Failed.....");
			return;
		}

		int currentLevel = carinfo.GetLevel(setting.assembly);
		// The setter lights one star per level, for levels 1 to 5. A level outside that range is
		// logged and the stars are left unchanged.
		carLevel = currentLevel;

		// Each stat is read at currentLevel - 1 and at currentLevel, and a row is added only when
		// the two differ. Power and grip treat a rise as good; weight and gear treat a fall as
		// good.
		int oldPower = carinfo.GetDisplayPower(setting.assembly, currentLevel - 1);
		int newPower = carinfo.GetDisplayPower(setting.assembly, currentLevel);
		if(oldPower != newPower) {
			_attributes.Add(CreateAttribute(StringConfig.GetString("LabelPower"), UpgradeDoneAttribute.AttributeType.UpGreenDownRed, oldPower, newPower));
		}

		int oldWeight = carinfo.GetDisplayWeight(setting.assembly, currentLevel - 1);
		int newWeight = carinfo.GetDisplayWeight(setting.assembly, currentLevel);
		if(oldWeight != newWeight) {
			_attributes.Add(CreateAttribute(StringConfig.GetString("LabelWeight"), UpgradeDoneAttribute.AttributeType.UpRedDownGreen, oldWeight, newWeight));
		}

		int oldGrip = carinfo.GetDisplayGrip(setting.assembly, currentLevel - 1);
		int newGrip = carinfo.GetDisplayGrip(setting.assembly, currentLevel);
		if(oldGrip != newGrip) {
			_attributes.Add(CreateAttribute(StringConfig.GetString("LabelGrip"), UpgradeDoneAttribute.AttributeType.UpGreenDownRed, oldGrip, newGrip));
		}

		int oldGear = carinfo.GetDisplayGear(setting.assembly, currentLevel - 1);
		int newGear = carinfo.GetDisplayGear(setting.assembly, currentLevel);
		if(oldGear != newGear) {
			_attributes.Add(CreateAttribute(StringConfig.GetString("LabelGearbox"), UpgradeDoneAttribute.AttributeType.UpRedDownGreen, oldGear, newGear));
		}

		Layout();
	}

	/// <summary>
	/// Rows are placed relative to the panel. One row sits at y 0 and two rows at 15 and -15. Three
	/// or more start at 25 and step down by 25, so four rows sit at 25, 0, -25 and -50. With no
	/// rows the loop does nothing.
	/// </summary>
	private void Layout() {
		int count = _attributes.Count;
		if(count == 1) {
			_attributes[0].transform.localPosition = new Vector3(-50f, 0f, -2f);
		}
		else if(count == 2) {
			_attributes[0].transform.localPosition = new Vector3(-50f, 15f, -2f);
			_attributes[1].transform.localPosition = new Vector3(-50f, -15f, -2f);
		}
		else {
			for(int i = 0; i < _attributes.Count; i++) {
				_attributes[i].transform.localPosition = new Vector3(-50f, 25 - i * 25, -2f);
			}
		}
	}

	void DestroyAllAttribute() {
		for(int i = 0; i < _attributes.Count; i++) {
			// Unity destroys these objects at the end of the frame, but the list is cleared at
			// once, so Layout never sees the old rows.
			UnityEngine.Object.Destroy(_attributes[i].gameObject);
		}
		_attributes.Clear();
	}

	UpgradeDoneAttribute CreateAttribute(string name, UpgradeDoneAttribute.AttributeType type, int oldValue, int newValue) {
		 UpgradeDoneAttribute attribute = ((GameObject)Instantiate(PrefabAttribute)).GetComponent<UpgradeDoneAttribute>();
		attribute.SetAttribute(name, type, oldValue, newValue);
		// The row is parented after SetAttribute. Its final position is set later by Layout.
		attribute.transform.parent = _dialog.transform;
		return attribute;
	}

	public int carLevel {
		set {
			if(value < 1 || value > 5) {
				Debug.LogError("Bound Exceed");
				return;
			}

			// This needs at least five star objects. Star i is shown when i < value, so level 3
			// lights stars 0, 1 and 2.
			for(int i = 0; i < 5; i++) {
				_stars[i].SetActive(i < value);
			}
		}
	}
	#endregion public methods

	#region IPopup
	protected override void OnShow()
	{
		gameObject.SetActive(true);

		iTween.Stop(_dialog.gameObject);
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);

		// Start positions are reset on every open, so the slide replays each time. The character
		// moves 400 units right, from x -660 to -260, and the panel moves 600 units left, from 685
		// to 85, both over 0.5 s.
		_npc.transform.localPosition = new Vector3(-660f, 205f, -1f);
		_dialog.transform.localPosition = new Vector3(685f, 255f, 0f);
		// The mask fades to 0.86 alpha in 0.2 s. iTween calls OnMaskUpdate by name for each step,
		// so that method must keep its name.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0,
			"to", 0.86f,
			"time", 0.2f,
			"onupdate", "OnMaskUpdate"));

		iTween.MoveTo(_npc.gameObject, iTween.Hash(
			"position", new Vector3(-260f, 205f, -1f),
			"islocal", true,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutExpo));

		iTween.MoveTo(_dialog, iTween.Hash(
			"position", new Vector3(85f, 255f, 0f),
			"islocal", true,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutExpo));
	}

	void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}

	protected override void OnHide() {
		iTween.Stop(_dialog.gameObject);
		gameObject.SetActive(false);
	}

	public bool isVisible() {
		return gameObject.activeInHierarchy;
	}
	#endregion IPopup
}
