/*
 * Overlay for the club rank trigger. The first Show builds a down-pointing masked dialog with a
 * pass-through rectangle. Every Show then displays it with the caller's click callback. Entering
 * the Club page calls CompleteTrigger, which destroys the overlay and records ClubRank.
 */
using UnityEngine;

public class TuTriggerClubRankView : MonoBehaviour {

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
        if (to == MenuDirector.PageType.Club) {
            CompleteTrigger();
        }
    }

    public void Show(System.Action eventOnClick) {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
            TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
                message = "NewTutorialTrigger22",
                limitedMessageWidth = 400f,
                 direction = TutorialArrowDirection.Down,
                 arrowPositionPercent = 0.8f,
                dialogPosition = new Vector2(42, 167 + UIFit.FitDeltaY),
                isBottom = false,
            };


            _dialog.Setup(setting);
            // The dialog y and the cut-out height both follow UIFit.FitDeltaY. The height gains
            // the delta twice, so a delta of 20 gives a 585x440 area.
            _dialog.ShowPassRec(new Vector2(127, -29), new Vector2(585, 400 + 2 * UIFit.FitDeltaY), true, true);
           
        }

        // eventOnClick is forwarded on each call, outside the one-time setup.
        _dialog.Show(eventOnClick);
    }

    public void CompleteTrigger() {
        if (gameObject != null) {
            GameObject.Destroy(gameObject);
        }
        TutorialData.CompleteTrigger(TutorialTriggerStep.ClubRank);
    }

    // 加载 -------------------------------------------
    public static TuTriggerClubRankView Load() {
        return new GameObject("TuTriggerClubRankView").AddComponent<TuTriggerClubRankView>();
    }
}
