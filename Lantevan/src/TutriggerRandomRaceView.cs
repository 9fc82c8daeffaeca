using UnityEngine;

/// <summary>
/// Points to the newly unlocked random race on the career page; selecting it completes RandomRace.
/// </summary>
public class TutriggerRandomRaceView : MonoBehaviour {

	private TutorialPersonDialogWithMask _dialog;

	void Awake() {
		transform.localPosition = new Vector3(0, 0, -170f);
		CareerEvent.OnRandomRaceSelected += CompleteTrigger;
	}

	void OnDestroy() {
		CareerEvent.OnRandomRaceSelected -= CompleteTrigger;
	}

	/// <summary>
	/// The pass rect sits over the random race entry, which CareerSpecialRaceAssemblyControl places
	/// at (-344, 33) stretched by the screen's extra height.
	/// </summary>
	public void Show() {
		if (_dialog == null) {
			_dialog = TutorialPersonDialogWithMask.Load();
			_dialog.transform.parent = transform;
			_dialog.transform.localPosition = Vector3.zero;
			Vector2 pos = new Vector2(-344, 33 * (UIFit.FitDeltaY + 240) / 240);
			TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
				message = "NewTutorialTriggerRandomRace",
				direction = TutorialArrowDirection.Left,
				limitedMessageWidth = 400f,
				dialogPosition = pos + new Vector2(330, 0),
				isBottom = false,
			};
			_dialog.Setup(setting);
			_dialog.ShowPassRec(pos, new Vector2(150, 150), true, true);
		}
		_dialog.Show();
	}

	private void CompleteTrigger() {
		TutorialData.CompleteTrigger(TutorialTriggerStep.RandomRace);
		DestroySelf();
	}

	public void DestroySelf() {
		GameObject.Destroy(gameObject);
	}

	public static TutriggerRandomRaceView Load() {
		return new GameObject("TutriggerRandomRaceView").AddComponent<TutriggerRandomRaceView>();
	}
}
