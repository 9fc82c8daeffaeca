/*
 * Overlay for the personal rank trigger. The first Show builds a right-pointing masked dialog and
 * hides it right after setup. Every Show then displays it. Entering the PersonalRank page records
 * PersonalRankEnter and destroys the overlay.
 */
using UnityEngine;

public class TutriggerPersonalRankView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;

    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        // Removed in OnDestroy, which runs once DestroySelf's deferred destruction takes effect.
        MenuDirector.onPageChanged += OnPageChanged;
    }

    void OnDestroy() {
        MenuDirector.onPageChanged -= OnPageChanged;
    }

    // 外部事件处理 -----------------------------------
    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object atteched) {
        // Only the destination is checked, so any route into PersonalRank completes the step.
        if (to == MenuDirector.PageType.PersonalRank) {
            TutorialData.CompleteTrigger(TutorialTriggerStep.PersonalRankEnter);
            DestroySelf();
        }
    }

    public void Show() {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = "NewTutorialTrigger17",
                direction = TutorialArrowDirection.Right,
                limitedMessageWidth = 400f,
                arrowPositionPercent = 0.6f,
                dialogPosition = new Vector2(309, 146 + UIFit.FitDeltaY),
                isBottom = false,
            };


            _dialog.Setup(setting);
            _dialog.Hide();
        }

        _dialog.Show();
    }

    public void DestroySelf() {
        GameObject.Destroy(gameObject);
    }

    // 加载 -------------------------------------------
    public static TutriggerPersonalRankView Load() {
        return new GameObject("TutriggerPersonalRankView").AddComponent<TutriggerPersonalRankView>();
    }

}
