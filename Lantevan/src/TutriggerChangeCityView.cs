/*
 * Overlay for the change-city step, kept as one shared instance that Load creates once and returns
 * afterward. ShowChangeCity and ShowBuyCar lazily create the same masked dialog and reapply their
 * own setting, so the last call decides what is shown. A tier update records ChangeCity but does
 * not destroy the overlay; only DestroySelf does that.
 */
using UnityEngine;

public class TutriggerChangeCityView : MonoBehaviour {


    private TutorialPersonDialogWithMask _dialog;

        

    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        // Unsubscribed in OnDestroy, so a destroyed overlay stops recording tier updates.
        UserProfile.onTierUpdate += ChangeTier;
    }


    void OnDestroy() {
        UserProfile.onTierUpdate -= ChangeTier;
    }

    /*
     * 这里用升段来判定完成教学步骤Changecity
     */
    private void ChangeTier(int tier) {
        // The tier value is ignored, so any update completes the step.
        TutorialData.CompleteTrigger(TutorialTriggerStep.ChangeCity);
    }

    // 显示换城市
    public void ShowChangeCity() {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
        }
        TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
            message = "Guide512",
            arrowPositionPercent = 0.8f,
            direction = TutorialArrowDirection.Up,
            limitedMessageWidth = 500f,
            dialogPosition = new Vector2(240, 114),
            isTop = true,
        };
        _dialog.Setup(setting);
        _dialog.Show();
    }

    // 显示可以购买车了
    public void ShowBuyCar() {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;

        }
        // The setting is applied on every call, so it always replaces the current text.
        TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
            message = "Guide513",
            arrowPositionPercent = 0.5f,
            direction = TutorialArrowDirection.Down,
            limitedMessageWidth = 500f,
            dialogPosition = new Vector2(98, 0),
            isTop = true,
        };
        _dialog.Setup(setting);
        _dialog.Show();
    }


    public void DestroySelf() {
        GameObject.Destroy(gameObject);
    }


    // 生成 ------------------
    private static TutriggerChangeCityView _instance;
    public static TutriggerChangeCityView Load() {
        // After DestroySelf, Unity's overloaded null check treats the destroyed component as null,
        // so the next Load builds a fresh overlay.
        if (_instance == null)
            _instance = new GameObject("TutriggerChangeCity").AddComponent<TutriggerChangeCityView>();
        return _instance;
    }
}
