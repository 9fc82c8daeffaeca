/*
 * Overlay for the club-open trigger. Show configures a left-pointing masked dialog without a
 * pass-through rectangle on the first call only, then shows it. Entering the Club page records
 * ClubOpen and destroys the overlay. OnDestroy then unsubscribes it from page changes.
 */
using UnityEngine;

public class TuTriggerClubOpenView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;

    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        MenuDirector.onPageChanged += OnPageChanged;
    }

    void OnDestroy() {
        MenuDirector.onPageChanged -= OnPageChanged;
    }

    // 外部事件处理 -----------------------------------
    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object atteched) {
        // Only the destination page is checked, so leaving Club has no effect.
        if (to == MenuDirector.PageType.Club) {
            TutorialData.CompleteTrigger(TutorialTriggerStep.ClubOpen);
            DestroySelf();
        }
    }

    public void Show() {
        // Later calls skip setup and just show the existing dialog again.
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = "NewTutorialTrigger6",
                direction = TutorialArrowDirection.Left,
                limitedMessageWidth = 400f,
                dialogPosition = new Vector2(-223, -26),
                isBottom = false,
            };
           

            _dialog.Setup(setting);
            _dialog.HidePassRect();
        }

        _dialog.Show();
    }

    public void DestroySelf() {
        GameObject.Destroy(gameObject);
    }

    // 加载 --------------------------
    public static TuTriggerClubOpenView Load() {
        return new GameObject("TuTriggerClubOpenView").AddComponent<TuTriggerClubOpenView>();
    }
}
