/*
 * Wraps a common tutorial dialog that Awake creates under this object and keeps inactive. Show
 * reactivates this object and applies a bottom-anchored setting with the given text and position,
 * 200 units wide. Hide only hides the dialog and leaves this object active.
 */
using UnityEngine;

public class TutorialRacingGearView : MonoBehaviour {

    private TutorialCommonDialog _box;

    void Awake() {
        if (_box == null) {
            _box = TutorialCommonDialog.Load();
            _box.transform.parent = transform;            
            _box.gameObject.SetActive(false);            
        }
    }

    public void Show(string text, Vector2 pos) {
        gameObject.SetActive(true);
        TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting() {
            message = text,
            isBottom = true,
            dialogPosition = pos,
            limitedMessageWidth = 200f
        };
        _box.Setup(setting);
        _box.Show();
    }

    public void Hide() {
        if (_box != null) {
            _box.Hide();
        }
    }


    // 加载 -------------------------
    public static TutorialRacingGearView Load() {
        return new GameObject("TutorialGear").AddComponent<TutorialRacingGearView>();
    }
}
