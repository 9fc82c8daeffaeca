/*
 * Loads a gear tip view in Awake. During a race, tip light updates at level 4 or higher show a
 * timed NPC tip. The race end stops any pending timer and hides the view.
 */
using UnityEngine;
using System.Collections;

public class TutorialRacingGearControl : MonoBehaviour {

    private TutorialRacingGearView _view;        // 提示文本
    private int _tipLightCount = 0;     // 闪电更新次数统计

    void Awake() {
        _view = TutorialRacingGearView.Load();

        RacingUIController.delegateOnTipLightUpdate += OnTipLightUpdate;
        RacingController.delegateOnEnd += OnEnd;
    }

    void OnDestroy() {
        RacingUIController.delegateOnTipLightUpdate -= OnTipLightUpdate;
        RacingController.delegateOnEnd -= OnEnd;
    }

    private void ShowNPCTips(string text, Vector2 pos) {
        // Stopping earlier routines makes a new tip restart the 2-second timer, instead of an
        // older routine hiding it early.
        StopAllCoroutines();
        StartCoroutine(RoutineShow(text, pos, 2));        
    }

    private IEnumerator RoutineShow(string text, Vector2 pos, float seconds) {        
        _view.Show(text, pos);
        yield return new WaitForSeconds(seconds);
        _view.Hide();
    }

    private void OnTipLightUpdate(int tipLevel) {        
        if (tipLevel >= 4 && RacingObserver.INSTANCE.status == RacingProgress.Racing) {
            // Only qualifying updates are counted. The first (count 0) shows NewTutorial3, the
            // third (count 2) shows NewTutorial4, and all others show nothing.
            if (_tipLightCount == 0) {
                ShowNPCTips("NewTutorial3", new Vector2(211, -163));
            } else if (_tipLightCount == 2) {
                ShowNPCTips("NewTutorial4", new Vector2(-205, -163));                
            }
            _tipLightCount++;
        }
    }
    private void OnEnd(RacingResult result) {
        StopAllCoroutines();
        _view.Hide();
    }
}
