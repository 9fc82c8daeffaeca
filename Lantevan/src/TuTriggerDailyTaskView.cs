/*
 * Overlay shared by the daily-task and main-task triggers. The first Show builds a down-pointing
 * masked dialog, choosing its message by isMain and placing it at pos. Later calls only show it
 * again. Entering the DailyTask page completes DailyTask, and opening the main task dialog
 * completes MainTask. Either event then destroys the overlay.
 */
using UnityEngine;

public class TuTriggerDailyTaskView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;

    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        MenuDirector.onPageChanged += OnPageChanged;               
        TaskController.onMainTaskDialogOpen += OnMainTaskDialogOpen;
    }

    

    void OnDestroy() {        
        MenuDirector.onPageChanged -= OnPageChanged;
        TaskController.onMainTaskDialogOpen -= OnMainTaskDialogOpen;
    }

    // 外部事件处理 -----------------------------------
    private void OnPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object atteched) {
        // Each event completes its own step, whichever message isMain selected.
        if (to == MenuDirector.PageType.DailyTask) {       
            TutorialData.CompleteTrigger(TutorialTriggerStep.DailyTask);
            DestroySelf();
        }
    }

    private void OnMainTaskDialogOpen() {
        TutorialData.CompleteTrigger(TutorialTriggerStep.MainTask);
        DestroySelf();
    }

    public void Show(bool isMain, Vector2 pos) {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting;
            // isMain and pos only matter on the first call. Later calls keep the first message and
            // position.
            if (isMain) {
                setting = new TutorialPersonDialogSetting() {
                    message = "NewTutorialTriggerMainTask",
                };
            } else {
                setting = new TutorialPersonDialogSetting() {
                    message = "NewTutorialTrigger1",
                };
            }
            
            // Width, arrow, position and placement are the same for both messages, so they are set
            // after the branch.
            setting.limitedMessageWidth = 400f;
            setting.direction = TutorialArrowDirection.Down;           
            setting.dialogPosition = pos;
            setting.isBottom = false;

            _dialog.Setup(setting);
        }

        _dialog.Show();
    }

    public void DestroySelf() {
        GameObject.Destroy(gameObject);        
    }

    // 加载 -------------------------------------------
    public static TuTriggerDailyTaskView Load() {
        return new GameObject("TuTriggerDailyTaskView").AddComponent<TuTriggerDailyTaskView>();

    }
}
