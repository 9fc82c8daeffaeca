/*
 * Runs the roll-button step of the adjust tutorial in the same way as the confirm binding. Show
 * checks TutorialController, starts a ping-pong alpha tween on the _highLight sprite and opens the
 * shared tutorial dialog. Hide and Done stop the tween, clear the alpha and close the dialog, and
 * Done records AdjustClickRollBtn as finished. Only Show sets _inTutorial, so an early or repeated
 * Hide or Done does nothing. Unlike the confirm binding, the dialog sits at a fixed position
 * anchored to the top left rather than one derived from the camera fit.
 */
using UnityEngine;

/// <summary>
/// Adjust Roll Up Down
/// </summary>
public class TutorialAdjustRollBinding : MonoBehaviour
{
    bool _inTutorial;

    [SerializeField]
    Sprite _highLight;

    void Awake()
    {
        _inTutorial = false;
        _highLight.meshWrapper.alpha = 0;
    }

    public void Show()
    {
        if (!TutorialController.CheckAdjustClickRollBtnTutorial())
        {
            return;
        }

        _inTutorial = true;

        // Clears any running highlight tween of this name before starting a new one, so repeated
        // Show calls don't layer two loops.
        iTween.StopByName(gameObject, "AniRollHighLight");
        _highLight.meshWrapper.alpha = 0;
        // Alpha swings 0 to 1 and back every second (0.5 s each way) until a StopByName with the
        // same name.
        iTween.ValueTo(gameObject,
                       iTween.Hash("from", 0, "to", 1, "onupdate", "OnHighLightUpdate",
                        "looptype", iTween.LoopType.pingPong,
                        "islocal", true, "time", 0.5f, "name", "AniRollHighLight"));
        ShowTutorialCommonDialog();
    }

    void OnHighLightUpdate(float t)
    {
        _highLight.meshWrapper.alpha = t;
    }

    public void Hide()
    {
        if (!_inTutorial)
        {
            return;
        }
        _inTutorial = false;

        iTween.StopByName(gameObject, "AniRollHighLight");
        _highLight.meshWrapper.alpha = 0;
        HideCommonDialog();
    }

    public void Done()
    {
        if (!_inTutorial)
        {
            return;
        }
        _inTutorial = false;

        iTween.StopByName(gameObject, "AniRollHighLight");
        _highLight.meshWrapper.alpha = 0;
        HideCommonDialog();
        // Runs only after the highlight and dialog are cleared, and only once, because _inTutorial
        // was reset above.
        TutorialController.MarkDone(TutorialController.TriggerTutorial.AdjustClickRollBtn);
    }

    #region Common dialog  
    private void ShowTutorialCommonDialog()
    {
        var dailog = TutorialController.LoadCommonDialog();
        TutorialCommonDialogSetting setting = new TutorialCommonDialogSetting();
        // A fixed offset with no camera fitting, read together with isAnchorLeft and isAnchorUp
        // below.
        setting.position = new Vector2(-40f, -63f);
        setting.arrowPosition = new Vector2(-110f, -40.5f);
        setting.arrowRotation = new Vector3(0f, 0f, 0f);
        setting.message = StringConfig.GetString("TuneTestClick");
        setting.isAnchorLeft = true;
        setting.isAnchorUp = true;
        dailog.Setup(setting);
        dailog.Show();
    }
    private void HideCommonDialog()
    {
        var dialog = TutorialController.LoadCommonDialog();
        dialog.Hide();
    }
    #endregion
}
