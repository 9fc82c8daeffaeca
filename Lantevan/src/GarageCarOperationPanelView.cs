/*
 * Lays out the garage's operation buttons around the car: three regular items from one prefab and
 * a plate entry from another, each placed under its own wrapper. The items are created once,
 * either in Awake or on the first read of opItems, and each item's list index equals its
 * GarageOperationType value. Show slides the wrappers into view when a car is selected, and Hide
 * slides them out through showCarOwnedBar. The owned and not-owned bars can also be switched after
 * a delay by a coroutine, which any newer call cancels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GarageCarOperationPanelView : MonoBehaviour {
	[SerializeField]
	private GameObject preafabOperationItem;
	[SerializeField]
	private GameObject preafaPlateEntry;
	GarageCarOperationItem _plateEntryItem;
	[SerializeField]
	private GameObject _carOwnedBar;
	[SerializeField]
	private GameObject _carNotOwnedBar;
	[SerializeField]
	private TextureRegion[] _itemIcons = new TextureRegion[3];
	[SerializeField]
	private GameObject[] _itemsWrapper = new GameObject[3];
	
	/// <summary>
	/// String keys looked up with StringConfig; InitialItems reads only the first three.
	/// </summary>
	private string[] _label = new string[] {
		"LabelUpgrade",
		"LabelDeepUpgrade",
		"LabelCustomize",
		"LossMaintance"
	};
	
	/// <summary>
	/// Local position of each item inside its wrapper, indexed like _itemsWrapper; entry 3 is for
	/// the plate entry.
	/// </summary>
	private Vector2[] _itemPosition = new Vector2[] {
		new Vector2(-253, 111),
		new Vector2(-317, -89),
		new Vector2(252, -64),
		new Vector2(244, 100)
	};
	
	private List<GarageCarOperationItem> _opItems = new List<GarageCarOperationItem>();
	
	public List<GarageCarOperationItem> opItems {
		get {
			// Reading the list creates the items first, so callers get filled items even before
			// Awake has run.
			InitialItems();
			return _opItems;
		}
	}
	
	void Awake () {
		// These are off-screen start points; ShowOpItems tweens them in, for example wrapper 1
		// from x -400 to x 0.
		Utils.SetPosition(_itemsWrapper[0], new Vector2(15, 270));
		Utils.SetPosition(_itemsWrapper[1], new Vector2(-400, 16));
		Utils.SetPosition(_itemsWrapper[2], new Vector2(400, -10));
		Utils.SetPosition(_itemsWrapper[3], new Vector2(12, 270));
		
		InitialItems();
	}
	
	void InitialItems() {
		// The count check makes creation happen once; later calls return at once.
		if(_opItems.Count == 0) {
			for(int i=0; i< 3; i++){
				var go = Instantiate(preafabOperationItem) as GameObject;
				go.transform.parent = _itemsWrapper[i].transform;
				go.transform.localPosition = new Vector3(_itemPosition[i].x, _itemPosition[i].y, -1);
				_opItems.Add(go.GetComponent<GarageCarOperationItem>());
			}
			
			for(int i=0; i< 3; i++){
				_opItems[i].opName = StringConfig.GetString(_label[i]);
				_opItems[i].opIcon = _itemIcons[i];
				// The cast maps indices 0–2 to enum values, and SetItemClickEvent indexes back
				// with (int)type. List order therefore has to match enum values, so the plate item
				// added fourth is found only if (int)Plate is 3.
				_opItems[i].type = (GarageOperationType)i;
			}
			
			var plateEntry = Instantiate(preafaPlateEntry) as GameObject;
			plateEntry.transform.parent = _itemsWrapper[3].transform;
			plateEntry.transform.localPosition = new Vector3(_itemPosition[3].x, _itemPosition[3].y, -1);
			_plateEntryItem = plateEntry.GetComponent<GarageCarOperationItem>();
			_opItems.Add(_plateEntryItem);
			_plateEntryItem.type = GarageOperationType.Plate;
		}
	}
	
	public void SetItemClickEvent(GarageOperationType oprationType, System.Action action) {
		_opItems[(int)oprationType].SetClickEvent(action);
	}
	
	public void Show() {
		// Without a selected car in GarageController.myCar, the panel stays as it is.
		if (GarageController.myCar == null) {
			return;
		}
		gameObject.SetActive(true);
		// Setting isCarOwned also cancels any pending delayed change.
		isCarOwned = true;
		ShowOpItems();
	}
	
	public void Hide() {
		// Items slide out through showCarOwnedBar; passing false to showCarNotOwnedBar changes
		// nothing.
		showCarOwnedBar = false;
		showCarNotOwnedBar = false;
	}
	
	void OnHideComplete() {
		gameObject.SetActive(false);
	}
	
	void OnHideCarOwnedBarComplete() {
		_carOwnedBar.SetActive(false);
	}
	
	void OnHideCarNotOwnedBarComplete() {
		_carNotOwnedBar.SetActive(false);
	}
	
	public bool buttonEnable {
		set {
			for(int i=0; i< _opItems.Count; i++) {
				_opItems[i].buttonEnabled = value;
			}
		}
	}
	
	public bool isCarOwned {
		set {
			// Cancelling here lets a direct set win over an older pending SetCarOwnedDelayRoutine.
			StopAllCoroutines();
			showCarOwnedBar = value;
			showCarNotOwnedBar = !value;
		}
	}
	
	public void SetCarOwnedDelay(bool owned, float delay) {
		StopAllCoroutines();
		// Unity cannot start a coroutine on an inactive object, so while the panel is inactive
		// this call only cancels pending changes.
		if (gameObject.activeInHierarchy) {
			StartCoroutine(SetCarOwnedDelayRoutine(owned, delay));
		}
	}
	
	IEnumerator SetCarOwnedDelayRoutine(bool owned, float delay) {
		yield return new WaitForSeconds(delay);
		isCarOwned = owned;
	}
	
	bool showCarOwnedBar {
		set {
			if (value) {
				_carOwnedBar.SetActive(value);
			} else if (_carOwnedBar.activeInHierarchy){
				iTween.MoveTo(_itemsWrapper[0], iTween.Hash("y", 300, "time", 0.5f));
				iTween.MoveTo(_itemsWrapper[1], iTween.Hash("x", -400, "time", 0.5f));
				iTween.MoveTo(_itemsWrapper[2], iTween.Hash("x", 400, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnHideCarOwnedBarComplete"));
				iTween.MoveTo(_itemsWrapper[3], iTween.Hash("y", 300, "time", 0.5f));
			}
		}
	}
	
	void ShowOpItems() {
		iTween.MoveTo(_itemsWrapper[0], iTween.Hash("y", -23, "time", 0.5f));
		iTween.MoveTo(_itemsWrapper[1], iTween.Hash("x", 0, "time", 0.5f));
		iTween.MoveTo(_itemsWrapper[2], iTween.Hash("x", 12, "time", 0.5f));
		iTween.MoveTo(_itemsWrapper[3], iTween.Hash("y", -10, "time", 0.5f));
	}
	
	bool showCarNotOwnedBar {
		set {
			// False is ignored, so this setter never hides the not-owned bar.
			if (value) {
				_carNotOwnedBar.SetActive(true);
			}
		}
	}
}
