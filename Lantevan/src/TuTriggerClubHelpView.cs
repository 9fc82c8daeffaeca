/*
 * Overlay for the club help trigger. Awake subscribes to three club controller events, and
 * OnDestroy removes them. ShowClickFavor creates the masked dialog pointing left with no cut-out.
 * The controller's show event reconfigures that same dialog as the help prompt, with a
 * pass-through rectangle over the button. A help click, or the unread count reaching zero,
 * destroys the overlay and records ClubHelp.
 */
using UnityEngine;

public class TuTriggerClubHelpView : MonoBehaviour {

    private TutorialPersonDialogWithMask _dialog;

    void Awake() {
        transform.localPosition = new Vector3(0, 0, -170f);
        ClubFavorController.delegateOnShow += OnShowHelp;
        ClubFavorController.delegateOnHelp += OnHelpClick;
        ClubFavorController.delegateOnMsgChange += OnUnReadMsgChange;
    }
    
    void OnDestroy() {
        ClubFavorController.delegateOnShow -= OnShowHelp;
        ClubFavorController.delegateOnHelp -= OnHelpClick;
        ClubFavorController.delegateOnMsgChange -= OnUnReadMsgChange;
    }

    // 外部事件处理 -----------------------------------
    private void OnUnReadMsgChange(int count) {
        // Reaching zero unread messages counts the same as pressing help.
        if (count == 0) {
            OnHelpClick();
        }
    }

    private void OnShowHelp() {
        ShowClickHelp();

    }


    private void OnHelpClick() {
        // Unity defers the actual destruction to the end of the frame, so the trigger below is
        // still recorded.
        DestroySelf();
        TutorialData.CompleteTrigger(TutorialTriggerStep.ClubHelp);
    }

    public void ShowClickFavor() {
        if (_dialog == null) {
            _dialog = TutorialPersonDialogWithMask.Load();

            _dialog.transform.parent = transform;
            _dialog.transform.localPosition = Vector3.zero;
        }
        TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
            message = "NewTutorialTriggerHelp",
            direction = TutorialArrowDirection.Left,
            limitedMessageWidth = 400f,
            dialogPosition = new Vector2(-370, -163),
            isTop = true,
        };
        _dialog.Setup(setting);
        _dialog.HidePassRect();
        _dialog.Show();

    }


    public void ShowClickHelp() {
        TutorialPersonDialogSetting setting = new TutorialPersonDialogSetting() {
            message = "NewTutorialTrigger5",
            direction = TutorialArrowDirection.Down,
            arrowPositionPercent = 0.8f,
            limitedMessageWidth = 500f,
            dialogPosition = new Vector2(302, -154 - UIFit.FitDeltaY),            
            isBottom = false,
        };


        // This method does not create _dialog, so ShowClickFavor must have run first.
        _dialog.Setup(setting);
        // Both the cut-out and the dialog are lowered by the same UIFit.FitDeltaY, so they stay
        // aligned on every screen fit.
        _dialog.ShowPassRec(new Vector2(311, -193 - UIFit.FitDeltaY), new Vector2(199, 58), true, true);
        _dialog.Show();
    }

    public void DestroySelf() {
        GameObject.Destroy(gameObject);
    }
    

    // 加载 ----------------------
    public static TuTriggerClubHelpView Load() {
        return new GameObject("TuTriggerClubHelpView").AddComponent<TuTriggerClubHelpView>();
    }
}
