/*
 * Nitrous tutorial during a race. The second tip light update at level 4 or higher shows a tip and
 * an animated circle. Using nitrous records UseNitrous and hides both, and the race end also hides
 * both. Once UseNitrous is complete, further updates are ignored.
 */
using UnityEngine;

public class TutriggerNitrousView : MonoBehaviour {

    private TutorialRacingGearView _view;              // 不超多层级 复用 TutorialRacingGear 的view
    private TutorialCircleAnimationView _circle;
    private int _tipLightCount = 0; 

    void Awake() {
        _view = TutorialRacingGearView.Load();        

        RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
        RacingUIController.delegateOnNitroUsed += OnNitroUsed;
        RacingController.delegateOnEnd += OnEnd;
    }

    void OnDestroy() {
        RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
        RacingController.delegateOnEnd -= OnEnd;
        RacingUIController.delegateOnNitroUsed -= OnNitroUsed;
    }

    /// <summary>
    /// The circle is loaded on first use, so OnEnd or OnNitroUsed creates it even when it was never
    /// shown.
    /// </summary>
    private TutorialCircleAnimationView circle {
        get {
            if (_circle == null) {
                _circle = TutorialCircleAnimationView.Load();
            }
            return _circle;
        }
    }

    private void OnNitroUsed() {        
        TutorialData.CompleteTrigger(TutorialTriggerStep.UseNitrous);
        _view.Hide();
        circle.Hide();
    }

    private void OnTipLightUpdate(int tipLevel) {
        if (TutorialData.IsTriggerCompleted(TutorialTriggerStep.UseNitrous)) {
            return;
        }        
        if (tipLevel >= 4 && RacingObserver.INSTANCE.status == RacingProgress.Racing) {            
            // Count 1 means the second qualifying update. The circle goes below the tip, lowered
            // further by UIFit.FitDeltaY.
            if (_tipLightCount == 1) {
                _view.Show("NewTutorial4", new Vector2(-205, -163) );
                circle.Show(new Vector3(-205, -210 - UIFit.FitDeltaY, -180f));
            }
            _tipLightCount++;
        }
    }

    private void OnEnd(RacingResult result) {
        StopAllCoroutines();
        _view.Hide();
        circle.Hide();
    }   
}
