/*
 * Shows the shift-timing lamp: tipLevel lights the first tipLevel point sprites and recolours the
 * pointer, centre circle and red-zone line, with level 5 turning them red and blinking the fourth
 * point. isMax overrides this with a steady red fourth point and blue parts, and blocks further
 * tipLevel changes until it is cleared. The blink coroutine watches _tipLevel and ends by itself
 * once the level leaves 5.
 */
using UnityEngine;
using System.Collections;

public class GearLightView : MonoBehaviour {
    [SerializeField]
    private Sprite _pointer;

    public Sprite[] points;

    public TextureRegion redTipPoint;
    public TextureRegion greenTipPoint;

    public TextureRegion bluePointerImage;
    public TextureRegion blueCircleImage;
    public TextureRegion blueRedRegionImage;

    public TextureRegion redPointerImage;
    public TextureRegion redCircleImage;
    public TextureRegion redRedRegionImage;

    [SerializeField]
    private Sprite _redLine;

    [SerializeField]
    private Sprite _centerCircle;

    //==================================================
    //  life cycle
    //==================================================  
    void Awake() {

    }

    //==================================================
    //  api
    //================================================== 
    private int _tipLevel = 0;
    public int tipLevel {
        get {
            return _tipLevel;
        }
        set {
            // While max is set, level changes are ignored entirely, including the stored value.
            if (_isMax) return;
            _tipLevel = value;

            for (int i = 0; i < points.Length; i++) {
                // Points at indexes below value are shown; value 3 shows points 0 to 2, and value
                // 0 hides all of them.
                points[i].gameObject.SetActive(i < value);
            }

            // Levels 4 and 5 both recolour points[3], so the points array needs at least four
            // entries.
            if (value == 5) {
                //如果完美操作，将第四变亮
                points[3].SetImageRegion(redTipPoint);
                SetLightState(true);

                StartFlash();
            }
            else if (value == 4) {
                points[3].SetImageRegion(greenTipPoint);
                SetLightState(false);
            }
            else {
                SetLightState(false);
            }
        }
    }

    private bool _isMax;
    public bool isMax {
        set {
            if (value) {
                // Runs before _isMax is set, so the setter still applies and starts the blink,
                // which the StopAllCoroutines call below cancels, leaving points[3] steady red.
                tipLevel = 5;//tipLevel的显示为区域４亮
                points[3].SetImageRegion(redTipPoint);
                SetLightState(false);
                _isMax = value;
                StopAllCoroutines();
            }
            else {
                _isMax = value;
                // Reapplies the stored level now that the max guard is off.
                tipLevel = tipLevel;  //强制刷新区域
            }
        }
    }

    //==================================================
    //  private method
    //================================================== 
    private void SetLightState(bool isRed) {
        if (isRed) {
            _centerCircle.SetImageRegion(redCircleImage);
            _pointer.SetImageRegion(redPointerImage);
            _redLine.SetImageRegion(redRedRegionImage);
        }
        else {
            _centerCircle.SetImageRegion(blueCircleImage);
            _pointer.SetImageRegion(bluePointerImage);
            _redLine.SetImageRegion(blueRedRegionImage);
        }
    }

    private void StartFlash() {
        // Unity cannot start a coroutine on an inactive object, so no blink runs in that case.
        if (!gameObject.activeInHierarchy) return;
        StartCoroutine(RoutineStartFlash());
    }

    private IEnumerator RoutineStartFlash() {
        bool lit = true;
        while (true) {
            // Ends the blink as soon as the level changes; the tipLevel setter has already shown
            // or hidden points[3] for the new level.
            if (_tipLevel != 5) 
                yield break;
            points[3].gameObject.SetActive(lit);
            lit = !lit;
            yield return new WaitForSeconds(0.2F);
        }
    }

    public void Reset() {
        tipLevel = 0;
    }
}
