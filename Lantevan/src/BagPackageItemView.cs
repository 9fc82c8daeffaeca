/*
 * Displays one part pack or random pack as a selectable bag cell, built the same way as the
 * material cell. Awake creates five stars and three bonus boxes, which packageLevel and
 * SetOpenBonus then restyle. Selecting through isSelected starts a looping scan sweep and a 0.2 s
 * width tween; each OnSizeUpdate step moves the open panel, sets the inherited offset and passes
 * the width to delegateOnSizeUpdate. InitToBeFree snaps the cell back to its collapsed look
 * without animating.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bag cell for one part pack or random pack. Height is fixed at 179. Width grows from 180 to 330
/// while selected to reveal the open panel with the description and the bonus boxes.
/// </summary>
public class BagPackageItemView : UIContainerItem
{
	[SerializeField] private NativeTextSprite _packageCount;
	[SerializeField] private NativeTextSprite _packageName;
	[SerializeField] private PackageIconView _packageIcon;
	[SerializeField] private Sprite _frameLevel;
	[SerializeField] private NormalScan _normalScan;
	[SerializeField] private Sprite _frameDown;
	[SerializeField] private Sprite _frameSelected;
	[SerializeField] private TouchableObject _bg;
	[SerializeField] private GameObject _starBar;
	[SerializeField] private GameObject PrefabStar;
	[SerializeField] private GameObject _operationPanel;
	[SerializeField] private NativeTextSprite _packageDes;
	[SerializeField] private CommonButton _openBtn;
	[SerializeField] private GameObject _openGetBar;
	[SerializeField] private GameObject PrefabChestQuestBox;

	public event System.Action<float> delegateOnSizeUpdate;

	private List<MaterialUpgradeStar> _stars = new List<MaterialUpgradeStar>();
	private List<ChestQuestBoxView> _chestQuestBoxes = new List<ChestQuestBoxView>();
	/// <summary>
	/// Current width and the start of each width tween. OnSizeUpdate keeps it up to date, so an
	/// interrupted tween resumes from the width reached.
	/// </summary>
	private float _size = 180;
	private bool _isSelected;
	/// <summary>
	/// True while the background or the open button is pressed; only then does NotifyTouchUp
	/// forward a release.
	/// </summary>
	private bool _isDown;

	void Awake()
	{
		// Five stars and three bonus boxes, as the chest cell has; packageLevel and SetOpenBonus
		// index into these.
		for (int i = 0; i < 5; i++) {
			MaterialUpgradeStar star = (Instantiate(PrefabStar) as GameObject).GetComponent<MaterialUpgradeStar>();
			star.transform.parent = _starBar.transform;
			star.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			star.transform.localPosition = new Vector3(65, -72.5f + 17.5f * i, 0);
			star.isClip = false;
			star.status = MaterialUpgradeStar.Status.Full;
			_stars.Add(star);
		}
		for (int i = 0; i < 3; i++) {
			ChestQuestBoxView box = (Instantiate(PrefabChestQuestBox) as GameObject).GetComponent<ChestQuestBoxView>();
			box.transform.parent = _openGetBar.transform;
			// Boxes 0, 1 and 2 start at x -40, 0 and 40; SetOpenBonus repacks them later.
			box.transform.localPosition = new Vector3(-40 + 40 * i, 0, 0);
			box.isClip = false;
			// Every box starts as a Quest bonus and shown.
			box.bonusType = ChestQuestBoxView.ChestQuestBonusType.Quest;
			box.isShow = true;
			_chestQuestBoxes.Add(box);
		}
		isDown = false;
		isSelected = false;
		_bg.SetDownEvent(() => {
			isDown = true;
		});
		_bg.SetUpEvent(() => {
			isDown = false;
		});
		// The open button writes the field directly, so its press does not show the down frame
		// that a background press shows.
		_openBtn.delegateOnDown += () => {
			_isDown = true;
		};
		_openBtn.delegateOnUp += () => {
			_isDown = false;
		};
	}

	public ChestQuestBoxView GetChestQuestBox(int index)
	{
		// There is no range check: index must be 0 to 2, the boxes made in Awake.
		return _chestQuestBoxes[index];
	}

	/// <summary>
	/// Visible boxes are packed from the left, 40 apart from -40.
	/// </summary>
	public void SetOpenBonus(bool showFirst, bool showSecond, bool showThird)
	{
		bool[] shows = { showFirst, showSecond, showThird };
		int visibleCount = 0;
		for (int i = 0; i < 3; i++) {
			// A hidden box keeps its last position. If only the second and third are shown, for
			// example, the second moves to -40 and the third to 0.
			_chestQuestBoxes[i].isShow = shows[i];
			if (shows[i]) {
				_chestQuestBoxes[i].transform.localPosition = new Vector3(-40 + 40 * visibleCount, 0, 0);
				visibleCount++;
			}
		}
	}

	public void InitToBeFree()
	{
		// Sets the fields rather than isSelected, so no width tween starts. It stops the panel
		// tween and resets the width to 180, the offset to 0 and the panel x to 0.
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

	public void SetOpenEvent(System.Action action)
	{
		_openBtn.touchableObject.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public int packageCount {
		set {
			_packageCount.text = "x" + value;
			_packageCount.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string packageName {
		set {
			_packageName.text = value;
			_packageName.GetComponent<TextScaleFit>().Fit();
		}
	}

	public string packageDes {
		set {
			_packageDes.SetTextWithLimitWidth(value, 240);
		}
	}

	public BlackShopPackageType packageType {
		set {
			_packageIcon.packageType = value;
		}
	}

	/// <summary>
	/// Level n shows n + 1 stars; the frame, the stars and the bonus boxes take the level colour.
	/// </summary>
	public int packageLevel {
		set {
			for (int i = 0; i < _stars.Count; i++) {
				// Level 1 shows two stars, level 4 or higher shows all five, and a negative level
				// shows none.
				_stars[i].gameObject.SetActive(i < value + 1);
				_stars[i].level = value;
			}
			// Clamping keeps the colour index inside LevelColors at both ends.
			_frameLevel.meshWrapper.Color = MaterialUpgradeStar.LevelColors[value < 0 ? 0 : Mathf.Min(value, MaterialUpgradeStar.LevelColors.Length - 1)];
			// Each bonus box is given the same level.
			foreach (ChestQuestBoxView box in _chestQuestBoxes)
				box.materialLevel = value;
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
		if (_isDown) {
			_bg.NotifyUp(w);
			_openBtn.touchableObject.NotifyUp(w);
		}
	}

	bool showNormalScan {
		set {
			// Stopping first keeps a repeated selection from stacking sweeps; a shown sweep
			// restarts at -1 and loops to 2.5 every 3 s.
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
			// The width runs from the current _size to 330 when shown or to 180 when hidden,
			// linearly over 0.2 s, through OnSizeUpdate.
			iTween.ValueTo(_operationPanel, iTween.Hash("from", _size, "to", value ? 180 + 150 : 180, "time", 0.2f, "onupdate", "OnSizeUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
		}
	}

	void OnSizeUpdate(float x)
	{
		// Width 180 gives offset 0 and width 330 gives -75; 255, for example, gives -37.5.
		offset = -0.5f * x + 90;
		_size = x;
		// The panel's x is the width beyond 180: 0 when collapsed, 150 when expanded.
		_operationPanel.transform.localPosition = new Vector3(x - 180, 0, 1);
		if (delegateOnSizeUpdate != null)
			delegateOnSizeUpdate(x);
	}

	public override Vector2 size {
		get {
			return new Vector2(_size, 179);
		}
	}
}
