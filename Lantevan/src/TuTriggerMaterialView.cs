using UnityEngine;
using System;

/// <summary>
/// Guides the first material upgrade: from the career page to the garage (Begin), then a material
/// slot, its equip button and the upgrade button, each under a pass-through rect at the given
/// position. FinishTutorial completes MaterialGet.
/// </summary>
public class TuTriggerMaterialView : MonoBehaviour {

	private static TuTriggerMaterialView _instance;
	public static TuTriggerMaterialView instance {
		get {
			// A destroyed view compares equal to null, so the next access builds a fresh one.
			if (_instance == null) {
				_instance = new GameObject("TuTriggerMaterialView").AddComponent<TuTriggerMaterialView>();
			}
			return _instance;
		}
	}

	private TutorialPersonDialogWithMask _dialog;
	private Action _onGo;

	private TutorialPersonDialogWithMask dialog {
		get {
			if (_dialog == null) {
				_dialog = TutorialPersonDialogWithMask.Load();
				_dialog.transform.parent = transform;
				_dialog.transform.localPosition = Vector3.zero;
				_dialog.SetMaskAlpha(0.5f);
			}
			return _dialog;
		}
	}

	void Awake() {
		transform.localPosition = new Vector3(0, 0, -170f);
	}

	public void SetGoEvent(Action action) {
		_onGo = action;
	}

	/// <summary>
	/// Begin shows the hint in the middle and a tap on the mask runs the go event. The other steps
	/// open a pass rect at pos (a material slot at index, the equip or the upgrade button) with the
	/// hint beside it.
	/// </summary>
	public void Show(Vector2 pos, TutorialEnhanceCarStep step, int index = 0) {
		gameObject.SetActive(true);
		TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting();
		setting.limitedMessageWidth = 400f;
		switch (step) {
			case TutorialEnhanceCarStep.Begin:
				setting.message = "NewTutorialTriggerMaterial1";
				setting.direction = TutorialArrowDirection.Down;
				setting.dialogPosition = pos;
				dialog.Setup(setting);
				dialog.HidePassRect();
				dialog.Show(() => {
					if (_onGo != null) _onGo();
				});
				return;
			case TutorialEnhanceCarStep.MaterialLight:
				setting.message = index == 0 ? "NewTutorialTriggerMaterial2" : "NewTutorialTriggerMaterial3";
				break;
			case TutorialEnhanceCarStep.Equip:
				setting.message = "NewTutorialTriggerMaterial4";
				break;
			case TutorialEnhanceCarStep.Upgrade:
				setting.message = "NewTutorialTriggerMaterial5";
				break;
		}
		// The hint sits on the side of the target that faces the screen centre.
		setting.direction = pos.x > 0 ? TutorialArrowDirection.Right : TutorialArrowDirection.Left;
		setting.dialogPosition = pos + new Vector2(pos.x > 0 ? -330 : 330, 0);
		dialog.Setup(setting);
		dialog.ShowPassRec(pos, step == TutorialEnhanceCarStep.Upgrade ? new Vector2(199, 58) : new Vector2(100, 100), true, true);
		dialog.Show();
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	public void FinishTutorial() {
		TutorialData.CompleteTrigger(TutorialTriggerStep.MaterialGet);
		GameObject.Destroy(gameObject);
	}
}
