using UnityEngine;

/// <summary>
/// Points to the newly unlocked taste race on the career page; selecting it completes TasteRace.
/// </summary>
public class TutriggerTasteRaceView : MonoBehaviour {

	private TutorialPersonDialogWithMask _dialog;

	void Awake() {
		transform.localPosition = new Vector3(0, 0, -170f);
		CareerEvent.OnTasteRaceSelected += CompleteTrigger;
	}

	void OnDestroy() {
		CareerEvent.OnTasteRaceSelected -= CompleteTrigger;
	}

	/// <summary>
	/// The pass rect sits over the taste race entry at (-347, -131), stretched like the entry.
	/// </summary>
	public void Show() {
		if (_dialog == null) {
			_dialog = TutorialPersonDialogWithMask.Load();
			_dialog.transform.parent = transform;
			_dialog.transform.localPosition = Vector3.zero;
			Vector2 pos = new Vector2(-347, -131 * (UIFit.FitDeltaY + 240) / 240);
			TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
				message = "NewTutorialTriggerTasteRace",
				direction = TutorialArrowDirection.Left,
				limitedMessageWidth = 400f,
				dialogPosition = pos + new Vector2(330, 0),
				isBottom = true,
			};
			_dialog.Setup(setting);
			_dialog.ShowPassRec(pos, new Vector2(150, 150), true, true);
		}
		_dialog.Show();
	}

	private void CompleteTrigger() {
		TutorialData.CompleteTrigger(TutorialTriggerStep.TasteRace);
		DestroySelf();
	}

	public void DestroySelf() {
		GameObject.Destroy(gameObject);
	}

	public static TutriggerTasteRaceView Load() {
		return new GameObject("TutriggerTasteRaceView").AddComponent<TutriggerTasteRaceView>();
	}
}
