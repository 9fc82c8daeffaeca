/*
 * Draws the race top bar: a progress bar with a light marker for the player and another for the
 * opponent, plus the race timer and both names. Progress arrives as run meters from
 * RacingUIController, is turned into a fraction of RacingController.racingLengthNumber and laid
 * out along a 554-unit track whose left end is x = -339. Update shows
 * RacingObserver.timeSinceRacingStart each frame until a stop-time event freezes the final time,
 * and the controller's reset event unfreezes it. Reset puts both bars and the timer back to zero.
 */
using UnityEngine;

public class RacingTopBarView : MonoBehaviour {

    public TextureRegion finalIconNormal;
    public TextureRegion finalIconLose;
    public TextureRegion finalIconWin;

    [SerializeField]
    private Rect9Mesh _myRunMetersProgress;
    [SerializeField]
    private GameObject _myRunMetersProgressLight;
    [SerializeField]
    private Rect9Mesh _oppRunMetersProgress;
    [SerializeField]
    private GameObject _oppRunMetersProgressLight;
    [SerializeField]
    private NativeTextSprite _time;
    [SerializeField]
    private NativeTextSprite _myName;
    [SerializeField]
    private NativeTextSprite _oppName;
    [SerializeField]
    private Sprite _finalIcon;

    private bool _isTimeStop = false;
    private float _selfPercent;
    private float _oppPercent;

    /// <summary>
    /// Track geometry in local units: full bar length, left end x, and the light's unscaled width.
    /// </summary>
    private float _totalLength = 554;
    private float _beginPos = -339;
    private float _lightLength = 96;

    void Awake() {
        RacingUIController.delegateOnMineRunMetersUpdate += new System.Action<float>(UpdateMineRunMeters);
        RacingUIController.delegateOnOppRunMetersUpdate += new System.Action<float>(UpdateOppRunMeters);
        RacingUIController.delegateOnStopTime += new System.Action<float>(OnStopTime);
        RacingController.delegateOnReset += new System.Action(OnReset);
    }


	void OnDestroy() {
        RacingUIController.delegateOnMineRunMetersUpdate -= new System.Action<float>(UpdateMineRunMeters);
        RacingUIController.delegateOnOppRunMetersUpdate -= new System.Action<float>(UpdateOppRunMeters);
        RacingUIController.delegateOnStopTime -= new System.Action<float>(OnStopTime);
        RacingController.delegateOnReset -= new System.Action(OnReset);
	}

    void OnReset() {
        _isTimeStop = false;
    }

    void OnStopTime(float finalTime) {
        _isTimeStop = true;
        UpdateRunTime(finalTime);
    }

    /// <summary>
    /// The fraction is clamped to at most 1; anything under 0.01, including zero, becomes 0.002 so
    /// a sliver still shows. Example at 0.5: filled length 277, light at scale 1 with x = -339 +
    /// 277 - 48 = -110, bar ScaleFactor 13.85 at x = -200.5.
    /// </summary>
    void UpdateMineRunMeters(float runMeters) {
        _selfPercent = runMeters / RacingController.racingLengthNumber;
        if (_selfPercent > 1.0f)
        {
            _selfPercent = 1.0f;
        }
        else if (_selfPercent < 0.01f)
        {
            _selfPercent = 0.002f;
        }

        //lightºÍ³µµÄÎ»ÖÃÔö¼Ó
        if (_selfPercent * _totalLength < _lightLength + 40)
        {
            _myRunMetersProgressLight.transform.localScale = new Vector3(_selfPercent * _totalLength / _lightLength, 1f, 1f);
            _myRunMetersProgressLight.transform.localPosition = new Vector3(_beginPos + _selfPercent * _totalLength / 2, 0f, -1f);

        }
        else
        {
            _myRunMetersProgressLight.transform.localScale = new Vector3(1f, 1f, 1f); 
            _myRunMetersProgressLight.transform.localPosition = new Vector3(_beginPos + _selfPercent * _totalLength - _lightLength / 2, 0f, -1f);
        }

        //½ø¶ÈÌõÔö¼Ó
        if (_selfPercent * _totalLength < 20f)
        {
            _myRunMetersProgress.transform.localScale = new Vector3(_selfPercent * _totalLength / 20f, 1f, 1f);
            _myRunMetersProgress.transform.localPosition = new Vector3(_beginPos + _selfPercent * _totalLength / 2, 0f, 0f);
        }
        else
        {
            _myRunMetersProgress.transform.localScale = new Vector3(1f, 1f, 1f);
            _myRunMetersProgress.ScaleFactor = new Vector2(_selfPercent * _totalLength / 20f, 1f);
            _myRunMetersProgress.transform.localPosition = new Vector3(_beginPos + _selfPercent * _totalLength / 2, 0f, 0f);
        }
        
    }

    /// <summary>
    /// Same layout as UpdateMineRunMeters, applied to the opponent's bar and light.
    /// </summary>
    void UpdateOppRunMeters(float runMeters) {
        _oppPercent = runMeters / RacingController.racingLengthNumber;
        if (_oppPercent > 1.0f)
        {
            _oppPercent = 1.0f;
        }
        else if (_oppPercent < 0.01f)
        {
            _oppPercent = 0.002f;
        }


        //lightºÍ³µµÄÎ»ÖÃÔö¼Ó
        if (_oppPercent * _totalLength < _lightLength+40)
        {
            _oppRunMetersProgressLight.transform.localScale = new Vector3(_oppPercent * _totalLength / _lightLength, 1f,1f);
            _oppRunMetersProgressLight.transform.localPosition = new Vector3(_beginPos + _oppPercent * _totalLength / 2, 0f, -1f);

        }
        else
        {
            _oppRunMetersProgressLight.transform.localScale = new Vector3(1f,1f,1f);
            _oppRunMetersProgressLight.transform.localPosition = new Vector3(_beginPos + _oppPercent * _totalLength - _lightLength / 2, 0f, -1f);
        }

        //½ø¶ÈÌõÔö¼Ó
        if (_oppPercent * _totalLength < 20f)
        {
            _oppRunMetersProgress.transform.localScale = new Vector3(_oppPercent * _totalLength / 20f, 1f, 1f);
            _oppRunMetersProgress.transform.localPosition = new Vector3(_beginPos + _oppPercent * _totalLength / 2, 0f, 0f);
        }
        else
        {
            _oppRunMetersProgress.transform.localScale = new Vector3(1f, 1f, 1f);
            _oppRunMetersProgress.ScaleFactor = new Vector2(_oppPercent * _totalLength / 20f, 1f);
            _oppRunMetersProgress.transform.localPosition = new Vector3(_beginPos + _oppPercent * _totalLength / 2, 0f, 0f);
        }

    }

    void UpdateRunTime(float t) {
        // Three decimals plus "s", e.g. 12.3456 shows as 12.346s.
        _time.text = t.ToString("f3")+"s";
    }

    /// <summary>
    /// Leaves _isTimeStop as it is; only OnReset clears it.
    /// </summary>
    public void Reset() {
        UpdateMineRunMeters(0);
        UpdateOppRunMeters(0);
        UpdateRunTime(0);
    }

    public string myName {
        set {
            // Clips the name to a width of 150 units.
            _myName.SetClipTextWithLimitWidth(value, 150f);
        }
    }

    public string oppName {
        set {
            _oppName.SetClipTextWithLimitWidth(value, 150f);
        }
    }

    /// <summary>
    /// Runs every frame while this component is enabled; RacingUIView.disableUI leaves it enabled,
    /// so the timer keeps counting.
    /// </summary>
    void Update() {
        if (!_isTimeStop) {
            UpdateRunTime(RacingObserver.timeSinceRacingStart);
        }
    }
}
