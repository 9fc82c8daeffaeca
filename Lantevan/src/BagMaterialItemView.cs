/*
 * Displays one bag material as a selectable cell and animates its expansion. Selecting it through
 * isSelected starts two iTween tweens: a looping scan sweep, and a 0.2 s width change whose
 * per-step OnSizeUpdate moves the sell panel, sets the inherited offset and reports the width
 * through delegateOnSizeUpdate. Awake must run before the setters that index the star and
 * attribute lists. InitToBeFree resets the cell's look at once, without animating.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Bag cell for one material. Height is fixed at 179. Width grows from 180 to 330 while selected to
/// reveal the sell panel with the description, the attribute gains and the sell price.
/// </summary>
public class BagMaterialItemView : UIContainerItem
{
	[SerializeField] private NativeTextSprite _materialCount;
	[SerializeField] private NativeTextSprite _materialName;
	[SerializeField] private Sprite _materialIcon;
	[SerializeField] private Sprite _frameLevel;
	[SerializeField] private NormalScan _normalScan;
	[SerializeField] private Sprite _frameDown;
	[SerializeField] private Sprite _frameSelected;
	[SerializeField] private TouchableObject _bg;
	[SerializeField] private GameObject _starBar;
	[SerializeField] private GameObject PrefabStar;
	[SerializeField] private GameObject _operationPanel;
	[SerializeField] private NativeTextSprite _materialDes;
	[SerializeField] private GameObject _attributeBar;
	[SerializeField] private GameObject PrefabAttributeChangeItem;
	[SerializeField] private CommonButton _sellBtn;
	[SerializeField] private AwardView _sellGet;

	public event System.Action<float> delegateOnSizeUpdate;

	/// <summary>
	/// Filled once in Awake with five stars and six attribute rows; materialLevel and
	/// SetAttributeChange walk these lists.
	/// </summary>
	private List<MaterialUpgradeStar> _stars = new List<MaterialUpgradeStar>();
	private List<MaterialUpgradeAttrChangeItemView> _attributes = new List<MaterialUpgradeAttrChangeItemView>();
	/// <summary>
	/// Current cell width, kept up to date by OnSizeUpdate. showOperationPanel starts each tween
	/// from it, so reversing a half-finished tween continues from the width reached; collapsing at
	/// 255, for example, runs 255 → 180.
	/// </summary>
	private float _size = 180;
	private bool _isSelected;
	/// <summary>
	/// Set by a press on the background or on the sell button, and NotifyTouchUp forwards a release
	/// only while it is true. The sell button writes the field directly, so its press does not show
	/// the down frame.
	/// </summary>
	private bool _isDown;

	void Awake()
	{
		for (int i = 0; i < 5; i++) {
			MaterialUpgradeStar star = (Instantiate(PrefabStar) as GameObject).GetComponent<MaterialUpgradeStar>();
			star.transform.parent = _starBar.transform;
			star.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			// Stars are stacked 17.5 apart, from y -72.5 up to -2.5.
			star.transform.localPosition = new Vector3(65, -72.5f + 17.5f * i, 0);
			star.isClip = false;
			star.status = MaterialUpgradeStar.Status.Full;
			_stars.Add(star);
		}
		// One row per attribute, in AttributeType order; SetAttributeChange shows the gains only.
		for (int i = 0; i < 6; i++) {
			MaterialUpgradeAttrChangeItemView attribute = (Instantiate(PrefabAttributeChangeItem) as GameObject).GetComponent<MaterialUpgradeAttrChangeItemView>();
			attribute.transform.parent = _attributeBar.transform;
			attribute.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			attribute.attributeType = (MaterialUpgradeAttrChangeItemView.AttributeType)i;
			_attributes.Add(attribute);
		}
		// Running the setters here puts the frames, scan and panel into their unselected state;
		// isSelected = false also starts a width tween from 180 to 180.
		isDown = false;
		isSelected = false;
		_bg.SetDownEvent(() => {
			isDown = true;
		});
		_bg.SetUpEvent(() => {
			isDown = false;
		});
		_sellBtn.delegateOnDown += () => {
			_isDown = true;
		};
		_sellBtn.delegateOnUp += () => {
			_isDown = false;
		};
	}

	public void InitToBeFree()
	{
		// Writes the fields directly instead of going through isSelected, so no width tween
		// starts. The panel's tween is stopped, and width, offset and panel position snap back to
		// their collapsed values.
		_isSelected = false;
		_frameSelected.gameObject.SetActive(false);
		showNormalScan = false;
		iTween.Stop(_operationPanel);
		offset = 0;
		_size = 180;
		_operationPanel.transform.localPosition = new Vector3(0, 0, 1);
		_isDown = false;
		_frameDown.gameObject.SetActive(false);
	}

	public void SetClickEvent(System.Action action)
	{
		_bg.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void SetSellEvent(System.Action action)
	{
		_sellBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public void SetSellGet(AwardType type, int value)
	{
		_sellGet.awardType = type;
		_sellGet.awardValue = value;
	}

	public int materialCount {
		set {
			// A count of 3, for example, shows "x3"; TextScaleFit then scales the text to its box.
			_materialCount.text = "x" + value;
			_materialCount.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string materialName {
		set {
			_materialName.text = value;
			_materialName.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string materialDes {
		set {
			// The description is limited to a width of 240.
			_materialDes.SetTextWithLimitWidth(value, 240);
		}
	}

	public TextureRegion materialIcon {
		set {
			_materialIcon.SetImageRegion(value);
		}
	}

	/// <summary>
	/// Level n shows n + 1 stars, and the frame and stars take the level colour.
	/// </summary>
	public int materialLevel {
		set {
			for (int i = 0; i < _stars.Count; i++) {
				// Level 2 shows stars 0 to 2, level 4 or more shows all five, and a negative level
				// shows none.
				_stars[i].gameObject.SetActive(i < value + 1);
				_stars[i].level = value;
			}
			// The colour index is clamped to the table, so a negative level takes the first colour
			// and a level past the table takes the last.
			_frameLevel.meshWrapper.Color = MaterialUpgradeStar.LevelColors[value < 0 ? 0 : Mathf.Min(value, MaterialUpgradeStar.LevelColors.Length - 1)];
		}
	}

	/// <summary>
	/// Only gains above zero are listed, stacked from the top in the order speed, weight, gearbox,
	/// grip, power, nitrous.
	/// </summary>
	public void SetAttributeChange(float maxSpeedChange, float weightChange, float gearBoxChange, float gripChange, float powerChange, float nitrousChange)
	{
		// The order must match the AttributeType order given to the rows in Awake, since values[i]
		// goes to row i.
		float[] values = { maxSpeedChange, weightChange, gearBoxChange, gripChange, powerChange, nitrousChange };
		int shown = 0;
		for (int i = 0; i < _attributes.Count; i++) {
			_attributes[i].gameObject.SetActive(values[i] > 0);
			if (values[i] > 0) {
				_attributes[i].attributeValue = values[i];
				// With only weight and grip above zero, for example, weight sits at y 0 and grip
				// at y -14; zero and negative gains are hidden.
				_attributes[i].transform.localPosition = new Vector3(0, -14 * shown, -1);
				shown++;
			}
		}
	}

	public bool isSelected {
		get {
			return _isSelected;
		}
		set {
			_isSelected = value;
			_frameSelected.gameObject.SetActive(value);
			showNormalScan = value;
			showOperationPanel = value;
		}
	}

	bool isDown {
		set {
			_isDown = value;
			_frameDown.gameObject.SetActive(value);
		}
	}

	public void NotifyTouchUp(TouchWrapper w)
	{
		// A release is forwarded to both touch targets only if one of them is currently pressed.
		if (_isDown) {
			_bg.NotifyUp(w);
			_sellBtn.touchableObject.NotifyUp(w);
		}
	}

	bool showNormalScan {
		set {
			// Any running sweep is stopped first, so repeated selection never stacks loops. When
			// shown, the offset restarts at -1 and loops to 2.5 every 3 s through
			// OnNormalScanOffsetUpdate.
			iTween.Stop(_normalScan.gameObject);
			_normalScan.gameObject.SetActive(value);
			if (value) {
				_normalScan.offset = new Vector2(0, -1);
				iTween.ValueTo(_normalScan.gameObject, iTween.Hash("from", -1f, "to", 2.5f, "time", 3f, "onupdate", "OnNormalScanOffsetUpdate", "onupdatetarget", gameObject, "looptype", iTween.LoopType.loop));
			}
		}
	}

	void OnNormalScanOffsetUpdate(float value)
	{
		_normalScan.offset = new Vector2(0, value);
	}

	bool showOperationPanel {
		set {
			iTween.Stop(_operationPanel);
			// iTween calls OnSizeUpdate on this object at each step with the width. The width runs
			// to 330 when shown and to 180 when hidden, over 0.2 s at a linear rate.
			iTween.ValueTo(_operationPanel, iTween.Hash("from", _size, "to", value ? 180 + 150 : 180, "time", 0.2f, "onupdate", "OnSizeUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
		}
	}

	void OnSizeUpdate(float x)
	{
		// Width 180 gives offset 0 and panel x 0; width 330 gives offset -75 and panel x 150.
		offset = -0.5f * x + 90;
		_size = x;
		// The panel's x follows the growth beyond 180; width 255, for example, puts it at 75.
		_operationPanel.transform.localPosition = new Vector3(x - 180, 0, 1);
		// Listeners get the new width on every tween step.
		if (delegateOnSizeUpdate != null)
			delegateOnSizeUpdate(x);
	}

	public override Vector2 size {
		get {
			return new Vector2(_size, 179);
		}
	}
}
