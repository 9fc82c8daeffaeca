/*
 * Shows two shift hints on the racing HUD, a "get ready" tip and a "shift now" text, driven by
 * tip-light levels that RacingUIController broadcasts. Awake subscribes to the boot, tip-light and
 * gear-up events and starts both texts fully transparent, and OnDestroy removes the same handlers.
 * A local gear counter starts at 0, becomes 1 on boot and rises by one per gear-up, and it picks
 * which tip levels may show the ready tip. Every show or hide runs a 0.25 s iTween fade from the
 * text's current alpha, applied through a named update callback.
 */
using UnityEngine;

public class RacingTipBarView : MonoBehaviour {

    [SerializeField]
    private RectMesh _readyText;
    [SerializeField]
    private GameObject _tipGetReady;
    [SerializeField]
    private RectMesh _shiftText;

    /// <summary>
    /// Local gear count: 0 before boot, so levels 4 and 5 are ignored until OnBoot sets it to 1.
    /// </summary>
    private int _currentGear;
    /// <summary>
    /// Set after each gear-up from SpeedHelper; once true, every tip update returns early.
    /// </summary>
    private bool _isGearMax;

    void Awake() {
        RacingUIController.delegateOnBoot += new System.Action<SpeedHelper>(OnBoot);
        RacingUIController.delegateOnTipLightUpdate += new System.Action<int>(OnTipLightUpdate);
        RacingUIController.delegateOnGearUp += new System.Action<SpeedHelper>(OnGearUp);

        _tipGetReady.SetActive(false);
        _readyText.alpha = 0;
        _shiftText.alpha = 0;
        _currentGear = 0;
    }

	void OnDestroy() {
        RacingUIController.delegateOnBoot -= new System.Action<SpeedHelper>(OnBoot);
        RacingUIController.delegateOnTipLightUpdate -= new System.Action<int>(OnTipLightUpdate);
        RacingUIController.delegateOnGearUp -= new System.Action<SpeedHelper>(OnGearUp);
	}

    void OnBoot(SpeedHelper speedHelper) {
        _currentGear = 1;
    }

    /// <summary>
    /// Level 2 shows the ready tip only in gears 1 and 2, level 3 only from gear 3 up, 4 swaps the
    /// ready tip for shift-now, and 5 fades shift-now out; any other level changes nothing.
    /// Example: in gear 3 a level 2 update does nothing.
    /// </summary>
    void OnTipLightUpdate(int tipLevel) {
        if(_isGearMax) {
            return;
        }
        if(tipLevel == 2) {
            if (_currentGear == 1 || _currentGear == 2) {
                ShowTipGetReady();
            }
        }
        else if(tipLevel == 3) {
            if(_currentGear >= 3) {
                ShowTipGetReady();
            }
        }
        else if(tipLevel == 4) {
            if(_currentGear > 0) {
                HideTipGetReady();
                ShowTipShiftNow();
            }
        }
        else if(tipLevel == 5) {
            if (_currentGear > 0) {
                HideTipShiftNow();
            }
        }
    }

    void OnGearUp(SpeedHelper speedHelper) {
        _currentGear++;
        HideTipGetReady();
        HideTipShiftNow();
        // Compares SpeedHelper's own current gear, not _currentGear, against maxGear.
        _isGearMax = speedHelper.GetCurrentGear() >= speedHelper.maxGear;
    }

    void ShowTipGetReady() {
        _readyText.gameObject.SetActive(true);
        _tipGetReady.SetActive(true);
        iTween.Stop(_tipGetReady.gameObject);
        // Starting from the current alpha keeps a fade that is reversed midway from jumping;
        // "onupdate" calls the method by its name, so renaming OnTipGetReadyAlphaUpdate stops the
        // fade from reaching the text.
        iTween.ValueTo(gameObject, iTween.Hash("from", _readyText.Color.a, "to", 1, "time", 0.25f,
               "easetype", iTween.EaseType.easeOutExpo, "onupdate", "OnTipGetReadyAlphaUpdate", "ignoretimescale", true));
    }

    void HideTipGetReady() {
        // The tip object disappears at once while _readyText fades out.
        _tipGetReady.SetActive(false);
        iTween.Stop(_tipGetReady.gameObject);
        iTween.ValueTo(gameObject, iTween.Hash("from", _readyText.Color.a, "to", 0, "time", 0.25f,
               "easetype", iTween.EaseType.easeOutExpo, "onupdate", "OnTipGetReadyAlphaUpdate", "ignoretimescale", true));
    }

    void OnTipGetReadyAlphaUpdate(float alpha) {
        _readyText.alpha = alpha;
    }

    void ShowTipShiftNow() {
        _shiftText.gameObject.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", _shiftText.Color.a, "to", 1, "time", 0.25f,
               "easetype", iTween.EaseType.easeOutExpo, "onupdate", "OnTipShiftNowAlphaUpdate", "ignoretimescale", true));
    }

    void HideTipShiftNow() {
        // Only the alpha falls; _shiftText's object stays active.
        iTween.ValueTo(gameObject, iTween.Hash("from", _shiftText.Color.a, "to", 0, "time", 0.25f,
               "easetype", iTween.EaseType.easeOutExpo, "onupdate", "OnTipShiftNowAlphaUpdate", "ignoretimescale", true));
    }

    void OnTipShiftNowAlphaUpdate(float alpha) {
        _shiftText.alpha = alpha;
    }

}
