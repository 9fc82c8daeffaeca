using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The tier's opponents on the career page, one entry per level built from PrefabNPC. An entry
/// shows the NPC's avatar and name, a lock or complete mark and, for the current NPC, one progress
/// unit per race won. One shared light marks the selected NPC.
/// </summary>
public class CareerNPCAssemblyView : MonoBehaviour {

	public class NPCSetting {
		public int avatarID;
		public string name;
		public Vector2 position;
		public CareerRaceStatus status;
		public int progress;
		public bool needProgressAnimation;
		public Action clickEvent;
	}

	/// <summary>
	/// The parts of one entry, found by name under the prefab instance.
	/// </summary>
	class NPCItem {
		public GameObject root;
		public AvatarView avatar;
		public NativeTextSprite name;
		public GameObject lockMark;
		public GameObject completeMark;
		public CareerNpcProgressUnitView[] progress;
		public TouchableObject touch;
		public NPCSetting setting;
	}

	[SerializeField]
	private GameObject PrefabNPC;
	[SerializeField]
	private GameObject _selectLight;

	private List<NPCItem> _items = new List<NPCItem>();
	private int _currentNpcIndex;

	void Awake() {
		_selectLight.SetActive(false);
	}

	/// <summary>
	/// Index of the NPC the player is working on; later NPCs are locked.
	/// </summary>
	public int currentNpcIndex {
		get { return _currentNpcIndex; }
		set { _currentNpcIndex = value; }
	}

	NPCItem GetItem(int index) {
		while (_items.Count <= index) {
			GameObject go = Instantiate(PrefabNPC) as GameObject;
			go.transform.parent = transform;
			NPCItem item = new NPCItem();
			item.root = go;
			item.avatar = go.transform.Find("Avatar").GetComponent<AvatarView>();
			item.name = go.transform.Find("Name").GetComponent<NativeTextSprite>();
			item.lockMark = go.transform.Find("Lock").gameObject;
			item.completeMark = go.transform.Find("Complete").gameObject;
			item.progress = go.transform.GetComponentsInChildren<CareerNpcProgressUnitView>(true);
			item.touch = go.GetComponent<TouchableObject>();
			go.SetActive(false);
			_items.Add(item);
		}
		return _items[index];
	}

	public void SetNPCInfo(NPCSetting setting, int index) {
		NPCItem item = GetItem(index);
		item.setting = setting;
		item.root.transform.localPosition = new Vector3(setting.position.x, setting.position.y, -1);
		item.avatar.SetAvatarID(setting.avatarID, 0, null, true);
		item.avatar.isGray = setting.status == CareerRaceStatus.Lock;
		item.name.SetClipTextWithLimitWidth(setting.name, 120);
		item.lockMark.SetActive(setting.status == CareerRaceStatus.Lock);
		item.completeMark.SetActive(setting.status == CareerRaceStatus.Complete);
		// Only the current NPC shows its progress; a just-won race lights its unit with a delay.
		for (int i = 0; i < item.progress.Length; i++) {
			item.progress[i].gameObject.SetActive(setting.status == CareerRaceStatus.Current);
			bool won = i < setting.progress;
			item.progress[i].isvisiable = won && !(setting.needProgressAnimation && i == setting.progress - 1);
		}
		if (setting.needProgressAnimation && setting.status == CareerRaceStatus.Current && setting.progress > 0) {
			StartCoroutine(RoutineProgress(item.progress, setting.progress - 1));
		}
		// Locked NPCs cannot be picked.
		item.touch.isTouchAble = setting.status != CareerRaceStatus.Lock;
		item.touch.SetClickEvent(() => {
			if (setting.clickEvent != null) setting.clickEvent();
		});
	}

	System.Collections.IEnumerator RoutineProgress(CareerNpcProgressUnitView[] units, int index) {
		yield return new WaitForSeconds(0.5f);
		if (index < units.Length) {
			units[index].isvisiable = true;
		}
	}

	public void ShowAllNPC() {
		for (int i = 0; i < _items.Count; i++) {
			_items[i].root.SetActive(_items[i].setting != null);
		}
	}

	public void HideAllNPC() {
		for (int i = 0; i < _items.Count; i++) {
			_items[i].root.SetActive(false);
		}
		HideSelectLight();
	}

	/// <summary>
	/// Used by the forced tutorial: no NPC takes touches until it enables the one it points at.
	/// </summary>
	public void DisableAllNPC() {
		for (int i = 0; i < _items.Count; i++) {
			_items[i].touch.isTouchAble = false;
		}
	}

	public void EnableNPC(int index) {
		GetItem(index).touch.isTouchAble = true;
	}

	public Vector3 GetNPCPosition(int index) {
		return GetItem(index).root.transform.localPosition;
	}

	public void SelectNPC(int index) {
		NPCItem item = GetItem(index);
		_selectLight.SetActive(true);
		_selectLight.transform.parent = item.root.transform;
		_selectLight.transform.localPosition = new Vector3(0, 0, 1);
		_selectLight.transform.localScale = new Vector3(1, 1, 1);
	}

	public void HideSelectLight() {
		_selectLight.SetActive(false);
	}

	/// <summary>
	/// A newly unlocked NPC drops its lock and pops in from scale 0.
	/// </summary>
	public void ShowUnlockAnimation(int index) {
		if (index >= _items.Count) {
			return;
		}
		NPCItem item = _items[index];
		item.lockMark.SetActive(false);
		item.avatar.isGray = false;
		item.touch.isTouchAble = true;
		item.root.transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(item.root, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
}
