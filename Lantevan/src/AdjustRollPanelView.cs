/*
 * Drives the ten-slot roll panel, a ring of AdjustRollItemView cards with a highlight that spins
 * around them and stops on a slot chosen by AdjustController. Awake builds the ring and wires the
 * button and a joystick drag, then hides the panel, and Show and Hide slide it in and out with
 * iTween. UpdateUI fills the cards and sets the roll action: start the spin, ask
 * AdjustController.AdjustSlot for a result, then pass it to StopRollAt. Both roll coroutines share
 * _selectedIndex, _rollSpeed and _canStartRoll, so the stop coroutine ends the start coroutine's
 * loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class AdjustRollPanelView : MonoBehaviour {
	[SerializeField] RGBARectangle _mask;
	[SerializeField] GameObject _totalBar;
	[SerializeField] GameObject _topBar;
	[SerializeField] GameObject _middleBar;
	[SerializeField] GameObject _bottomBar;
	[SerializeField] GameObject PrefabAdjustRollItem;
	[SerializeField] Sprite _joystickUp;
	[SerializeField] Sprite _joystickDown;
	[SerializeField] CommonButton _rollBtn;
	[SerializeField] CurrencyIconView _priceIcon;
	[SerializeField] TextSprite _price;
	[SerializeField] Sprite _highLight;
	[SerializeField] TouchableObject _joystickTouch;
	[SerializeField] GameObject _rollBtnBar;

	List<AdjustRollItemView> _adjustRollItems = new List<AdjustRollItemView>();

	TutorialAdjustRollBinding _tutorial;

	/// <summary>
	/// Highlight positions per slot index, in the same clockwise ring order that AddAdjustRollItem
	/// uses: top row left to right, right middle, bottom row right to left, then left middle.
	/// </summary>
	Vector3[] HighLightPos = new Vector3[] {
		new Vector3(-343, 121.5f, -2.5f),
		new Vector3(-183, 121.5f, -2.5f),
		new Vector3(-23, 121.5f, -2.5f),
		new Vector3(137, 121.5f, -2.5f),
		new Vector3(137, 18.5f, -2.5f),
		new Vector3(137, -84.5f, -2.5f),
		new Vector3(-23, -84.5f, -2.5f),
		new Vector3(-183, -84.5f, -2.5f),
		new Vector3(-343, -84.5f, -2.5f),
		new Vector3(-343, 18.5f, -2.5f)
	};
	
	void Awake() {
		// Both controller events rebuild the cards through Setup, and because they are only
		// removed in OnDestroy they also fire while the panel is inactive.
		AdjustController.onConfirmEnd += Setup;
		AdjustController.onInitComplete += Setup;

		_mask.meshWrapper.Color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		
		for (int i = 0; i < 10; i++) {
			AddAdjustRollItem (i);
		}
		
		isDown = false;
		
		_rollBtn.delegateOnUp += delegate {
			isDown = false;
			AudioController.Play("joystickup");
		};
		
		_rollBtn.delegateOnDown += delegate {
			isDown = true;
			AudioController.Play("joystickdown");
		};
		
		_joystickTouch.SetMoveEvent( (TouchWrapper w) => {
			Vector2 p = w.position;
			// A drag more than 50 units below the press point holds the button down, and moving
			// back above that line releases it; the isDown checks stop Down or Up being sent again
			// on every move.
			if (p.y - w.downPosition.y < -50) {
				if (!isDown) {
					_rollBtn.Down(false);
				}
			} else {
				if (isDown) {
					_rollBtn.Up();
				}
			}
		});
		
		_tutorial = GetComponent<TutorialAdjustRollBinding>();

		gameObject.SetActive(false);
	}

	void OnDestroy() {
		AdjustController.onConfirmEnd -= Setup;
		AdjustController.onInitComplete -= Setup;
	}

	bool _isDown;
	bool isDown {
		get {
			return _isDown;
		}
		set {
			_isDown = value;
			_joystickUp.gameObject.SetActive(!value);
			_joystickDown.gameObject.SetActive(value);
		}
	}

	public void SetRollEvent(Action onRoll) {
		_rollBtn.touchableObject.SetClickEvent (delegate {
			if (onRoll != null) {
				DoneTutorial();
				onRoll();
			}
		});

		_joystickTouch.SetUpEvent ( (TouchWrapper w) => {
			_rollBtn.Up();
			Vector2 p = w.position;
			// Releasing the joystick always lifts the button, but it only counts as a roll when
			// the finger ends more than 50 units below where it went down.
			if (p.y - w.downPosition.y < -50) {
				if (onRoll != null) {
					DoneTutorial();
					onRoll();
				}
			}
		});
	}
	
	public void SetPrice(Lantevan.JallaBex.Protocol.Common.PurchaseType type, int value) {
		_priceIcon.purchaseType = type;
		_price.text = value.ToString();
	}

	bool isRollBtnTouchAble {
		set {
			_rollBtn.touchableObject.isTouchAble = value;
			_joystickTouch.isTouchAble = value;
			if (value) {
				// BroadcastMessage reaches every component under the button, so a disabled button
				// switches to a greyscale shader and an enabled one switches back;
				// DontRequireReceiver lets objects without ChangeShaderTo ignore it.
				_rollBtn.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
			} else {
				_rollBtn.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void AddAdjustRollItem(int index) {
		GameObject go = Instantiate(PrefabAdjustRollItem) as GameObject;
		AdjustRollItemView item = go.GetComponent<AdjustRollItemView>();
		// Indexes 0 to 3 go on the top bar at x -340, -180, -20 and 140. Indexes 4 and 9 go on the
		// middle bar (4 gives -340 + 96 * 5 = 140, and 9 gives -340). Indexes 5 to 8 run in
		// reverse on the bottom bar, so 5 gives x 140.
		if (index < 4) {
			item.transform.parent = _topBar.transform;
			item.transform.localPosition = new Vector3(-340 + 160 * index, 120, -1);
		} else if (index % 5 == 4) {
			item.transform.parent = _middleBar.transform;
			item.transform.localPosition = new Vector3(-340 + 96 * (9 - index), 17, -1);
		} else {
			item.transform.parent = _bottomBar.transform;
			item.transform.localPosition = new Vector3(-340 + 160 * (3 - index % 5), -86, -1);
		}
		
		item.index = index;
		_adjustRollItems.Add(item);
	}
	
	public AdjustRollItemView GetAdjustRollItemAt(int index) {
		return _adjustRollItems[index];
	}

	int _selectedIndex;
	void Select (int index) {
		_highLight.transform.localPosition = HighLightPos[index];
		_selectedIndex = index;
		AudioController.Play("slot");
	}

	void ResetRoll() {
		// Puts the highlight back on the controller's current slot and re-enables rolling.
		Select(AdjustController.selectedIndex);
		isRollBtnTouchAble = true;
	}

	float _rollSpeed = 0.3f;
	bool _canStartRoll = true;
	public void StartRoll() {
		// Unity will not run coroutines on an inactive object, so a roll requested while the panel
		// is hidden does nothing.
		if (!gameObject.activeInHierarchy) {
			return;
		}
		StopAllCoroutines();
		_rollSpeed = 0.3f;
		_canStartRoll = true;
		isRollBtnTouchAble = false;
		StartCoroutine(RoutineStartRoll());
	}

	IEnumerator RoutineStartRoll() {
		while (_canStartRoll) {
			_selectedIndex++;
			if (_selectedIndex > 9) {
				_selectedIndex = 0;
			}
			Select(_selectedIndex);
			
			// Each step cuts the delay by 0.025 s from 0.3 s until it reaches the 0.05 s floor, so
			// the spin speeds up over about ten steps and then holds full speed until
			// _canStartRoll turns false.
			if (_rollSpeed > 0.05f) {
				_rollSpeed -= 0.025f;
			} else {
				_rollSpeed = 0.05f;
			}
			yield return new WaitForSeconds(_rollSpeed);
		}
	}

	bool _canAddRollSpeed;
	public void StopRollAt(int index, Action onDone = null) {
		if (!gameObject.activeInHierarchy) {
			return;
		}
		_canAddRollSpeed = false;
		StartCoroutine(RoutineStopRollAt(index, onDone));
	}

	float _aniTime = 0.5f;
	IEnumerator RoutineStopRollAt(int index, Action onDone) {
		// The spin keeps going for two seconds before stopping begins. Clearing _canStartRoll then
		// ends RoutineStartRoll's loop after its current wait, leaving this coroutine alone to
		// move the highlight.
		yield return new WaitForSeconds(2);
		
		_canStartRoll = false;
		_rollSpeed = 0.05f;
		while (true) {
			_selectedIndex++;
			if (_selectedIndex > 9) {
				_selectedIndex = 0;
			}
			Select (_selectedIndex);
			// Nothing slows until the highlight first lands on the target; from the next step each
			// move adds 0.025 s. The loop ends on a later landing on the target once the delay
			// reaches 0.3 s, then re-enables the button and calls onDone.
			if (_canAddRollSpeed) {
				_rollSpeed += 0.025f;
			}
			if (_selectedIndex == index) {
				_canAddRollSpeed = true;
				if (_rollSpeed >= 0.3f) {
					isRollBtnTouchAble = true;
					if (onDone != null) {
						onDone();
					}
					break;
				}
			}
			yield return new WaitForSeconds(_rollSpeed);
		}
	}

	public void Show() {
		// Snaps the bar back to x -650 before sliding it to 0, so every Show starts from the same
		// place. The mask fades from its current alpha to 0.8, and the tutorial appears once the
		// fade finishes.
		_totalBar.transform.localPosition = new Vector3(-650, 0, -1);
		
		gameObject.SetActive(true);
		StopAllCoroutines();

		iTween.Stop (gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0.8f, "time", _aniTime, 
                                               "onupdate", "OnMaskUpdate", "oncomplete", "ShowTutorial"));
		
		iTween.MoveTo(_totalBar, iTween.Hash("position", new Vector3(0, 0, -1), "islocal", true, "time", _aniTime));
		UpdateUI ();
	}

	void OnMaskUpdate(float alpha) {
		_mask.meshWrapper.Color = new Color(0.0f, 0.0f, 0.0f, alpha);
	}

	void ShowTutorial() {
		if (_tutorial != null) {
			_tutorial.Show();
		}
	}

	void HideTutorial() {
		if (_tutorial != null) {
			_tutorial.Hide();
		}
	}

	void DoneTutorial() {
		if (_tutorial != null) {
			_tutorial.Done();
		}
	}

	public void Hide () {
		StopAllCoroutines();
		iTween.Stop (gameObject);
		// Reverses Show: the mask fades to 0 and the bar slides out, but the object is deactivated
		// only in OnHideComplete, after the fade.
		iTween.ValueTo(gameObject, iTween.Hash("from", _mask.meshWrapper.Color.a, "to", 0, "time", _aniTime, 
                                               "onupdate", "OnMaskUpdate", "oncomplete", "OnHideComplete"));
		
		iTween.MoveTo(_totalBar, iTween.Hash("position", new Vector3(-650, 0, -1), "islocal", true, "time", _aniTime));
		HideTutorial();
	}

	void OnHideComplete() {
		gameObject.SetActive(false);
	}

	void UpdateUI() {
		List<SafeInteger> list = AdjustController.itemList;

		AdjustRollItemView.Title title = AdjustRollItemView.Title.Power;
		// Engine, Intake and Turbo all show Power, which is also the default for any other
		// assembly.
		switch (GarageController.currentAssembly) {
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Body:
				title = AdjustRollItemView.Title.Weight;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Engine:
				title = AdjustRollItemView.Title.Power;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.GearBox:
				title = AdjustRollItemView.Title.GearBox;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Intake:
				title = AdjustRollItemView.Title.Power;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Nitro:
				title = AdjustRollItemView.Title.Nitro;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Tires:
				title = AdjustRollItemView.Title.Grip;
				break;
			case Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Turbo:
				title = AdjustRollItemView.Title.Power;
				break;
		}
		
		float min = AdjustController.attributeRangeMin;
		float max = AdjustController.attributeRangeMax;
		
		// Status comes from the raw value and the label from displayValue; the list must hold at
		// most ten entries, since each index addresses a card.
		for (int i = 0; i < list.Count; i++) {
			float value;
			AdjustRollItemView.Status status;
			SafeInteger item = list[i];
			value = item.value;
			status = AdjustController.GetItemStatus(value);
			GetAdjustRollItemAt(i).SetStatusAndTitle(status, title);
			GetAdjustRollItemAt(i).value = list [i].displayValue;
		}
		
		SetRollEvent ( ()=>{
			// Nothing happens without enough cash; otherwise the spin starts at once and stops on
			// the index AdjustSlot reports, and NotifySlotEnd runs after the highlight settles.
			if (AdjustController.CheckHasEnoughCash()) {
				StartRoll();
				AdjustController.AdjustSlot( idx =>{
					StopRollAt(idx, ()=> {
						AdjustController.NotifySlotEnd();
					});
				});
			}
		});
		
		SetPrice(PurchaseType.Dollar, AdjustController.slotCost);
		
		ResetRoll ();
	}

	void Setup() {
		AdjustController.RefreshItems();
		UpdateUI();
	}

}
