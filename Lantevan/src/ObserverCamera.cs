/*
 * Drives the race camera through the phases of a race by reacting to static loader and controller
 * events. It stores the player's car when loading finishes, parks the camera above the bound
 * target on reset, starts racing travel and base motion blur on go, and detaches and deactivates
 * itself after the race ends. BindTarget must run before OnReset, OnTravelEnd or a null
 * BindOpponent, since each of those reads _target. LateUpdate runs each frame: while racing it
 * reports overtakes, and it estimates the time left to the end line to hand the camera over to
 * CameraTravelOnEnd.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(RacingObserver), typeof(CameraTravelBeforeRacing))]
public class ObserverCamera : SingletonMonoBehaviour<ObserverCamera>
{
    /// <summary>
    /// The player's car, taken from the loader context; LateUpdate does nothing until both it and
    /// _target are set.
    /// </summary>
    private Car _mine = null;
    private CameraTravelBeforeRacing _travelBeforeRacing;
    private CameraJitter _cameraJitter;
    private CameraTravelOnRacing _travelOnRacing;
    private CameraTravelOnEnd _travelOnEnd;
    private MotionBlur      _motionBlur;
    private float _racingfovx = 90.0f;
    public float olddeg = 0.0f;
    public bool reset = false;
    private float _deg = 0.0f;
    private GameObject vCam;
    private GameObject _minebody;
    private Transform _target = null;
    private Transform _opponent = null;
    private Vector3 _looktarget = Vector3.zero;
    /// <summary>
    /// Starts at zero, so no pass is reported before the first racing frame records a gap.
    /// </summary>
    private float _lastCarDis = 0.0f;  // 正數表示己方在對方前面、負數表示對方在己方前 

    void Awake()
    {
        _cameraJitter = GetComponent<CameraJitter> ();
        _travelBeforeRacing = GetComponent<CameraTravelBeforeRacing> ();
        _travelOnRacing = GetComponent<CameraTravelOnRacing> ();
        _travelOnEnd = GetComponent<CameraTravelOnEnd> ();
        _travelOnEnd.enabled = false;
        _motionBlur = GetComponent<MotionBlur> ();

        // Both the normal end and the quick end are routed to OnRacingEnd.
        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
        RacingController.delegateOnReset += OnReset;
        RacingController.delegateOnReady += OnReady;
        RacingController.delegateOnEnd += OnRacingEnd;
        RacingController.delegateOnQuickEnd += OnRacingEnd;
        RacingController.delegateOnGo += OnGo;
        RacingController.delegateOnNitroStart += StartNitroBlurForDuration;
        FitCameraViewportRect ();
        BlackFade.color = Color.black;

        // Blur stays enabled at zero strength until OnGo raises it to the 0.4 base.
        _motionBlur.enabled = true;
        _motionBlur.blurAmount = 0.0f;

        isColorCorrection = false;
    }

    void OnDestroy ()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
        RacingController.delegateOnReset -= OnReset;
        RacingController.delegateOnReady -= OnReady;
        RacingController.delegateOnEnd -= OnRacingEnd;
        RacingController.delegateOnQuickEnd -= OnQuickEnd;
        RacingController.delegateOnGo -= OnGo;
        RacingController.delegateOnNitroStart -= StartNitroBlurForDuration;
    }

    void Start ()
    {
        BlackFade.FadeOut (1.0f, 0.0f);

        // When the five-second measurement reports a rate under 24, motion blur is switched off;
        // OnReady repeats the check against PerformanceUtil.frameRate.
        PerformanceUtil.StartCheck (5.0f, rate => {
            if (rate < 24)
            {
                _motionBlur.enabled = false;
            }
        });
    }

    /// <summary>
    /// Write-only switch for a ColorCorrectionCurves component looked up by name, so that component
    /// has to be on this object.
    /// </summary>
    public bool isColorCorrection
    {
        set {
            ColorCorrectionCurves c = (ColorCorrectionCurves)GetComponent ("ColorCorrectionCurves");
            c.enabled = value;
        }
    }
	
    private void FitCameraViewportRect ()
    {
        Vector3 pos = Camera2D.instance.FitPosition (new Vector3 (0, 240, 0));
        float maxY = pos.y;
        float minY = Camera2D.instance.FitPosition (new Vector3 (0, -240, 0)).y;
        float yMinF = 1.0f - 45.0f / (maxY - minY); 
        camera.rect = new Rect (0,0,1,1);
    }

	
    private void OnLoadFinished (RacingLoader.Context ctx)
    {
        _mine = ctx.mine;
    }
	
    private void OnRacingEnd (RacingResult result)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so an
        // event arriving after destruction stops here.
        if (this == null) return;
        // Unparenting leaves the camera where it is while the car drives on.
        transform.parent = null;
        StartCoroutine (_OnRacingEnd ());
    }

    private void OnQuickEnd (RacingResult result)
    {
        gameObject.SetActive (false);
    }
	
    private IEnumerator _OnRacingEnd ()
    {
        yield return new WaitForSeconds(1.5f);
        // The AudioListener child is detached first so that it stays active when this object is
        // deactivated.
        transform.Find ("AudioListener").parent = null;
        gameObject.SetActive (false);
    }

    private void OnReady ()
    {
        _cameraJitter.StopJitter ();
        if (PerformanceUtil.frameRate < 24)
        {
            _motionBlur.enabled = false;
        }
    }

    private void OnGo ()
    {
        _travelOnRacing.Go ();
        _motionBlur.blurAmount = 0.4f;
    }

    /// <summary>
    /// Creates a VirtualCamera at the camera's x and y with z set to 0, parented to the target so
    /// it follows the car. The controller is made ready here only when a replay exists.
    /// </summary>
    private void OnTravelEnd ()
    {
        _racingfovx = 90.0f;
        vCam = new GameObject ("VirtualCamera");
        vCam.transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
        vCam.transform.parent = _target.transform;
        _cameraJitter.StartJitter ();
        if (RacingController.myReplay != null)
            RacingController.Ready ();
    }


    /// <summary>
    /// Starts the nitro blur for duration.
    /// </summary>
    /// <param name='duration'>
    /// Duration. 秒
    /// </param>
    public void StartNitroBlurForDuration (float duration)
    {
        StartCoroutine (RoutineStartNitroBlurForDuration (duration));
    }

    private IEnumerator RoutineStartNitroBlurForDuration (float duration)
    {
        // Blur changes by 0.8 per duration per second. For example, a duration of 2 gives 0.4 per
        // second: from 0.4 the blur reaches 0.8 after 1 second, falls back over the rest of the
        // time, and is finally set to 0.4.
        float deltaV = 0.8f / duration;
        float startTime = Time.time;
        int direction = 1;
        while ( (Time.time - startTime) < duration )
        {
            _motionBlur.blurAmount += direction * deltaV * Time.deltaTime;
            if (_motionBlur.blurAmount >= 0.8f)
            {
                _motionBlur.blurAmount = 0.8f;
                direction = -1;
            }
            // Waits one frame between steps.
            yield return 0;
        }
        _motionBlur.blurAmount = 0.4f;
    }

    public void BindTarget (Transform target)
    {
        _target = target;
        // The target must contain a MainBody/Body child; otherwise Find returns null and
        // .gameObject throws.
        _minebody = _target.transform.Find ("MainBody/Body").gameObject;
        _travelOnRacing.BindTarget (target);
    }

    public void BindOpponent (Transform opponent)
    {
        // With no opponent, the player's target takes its place and BindOpp is not called.
        if (opponent == null)
        {
            _opponent = _target;
            return;
        }
        _opponent = opponent;		
        _travelOnRacing.BindOpp (opponent);
    }

    private void OnReset ()
    {
        // Sits 4 units above the target looking down at it. The FOV shrinks with wider screens:
        // aspect 1.75 gives 35 / 1.75 = 20.
        transform.parent = _target;
        transform.localPosition = new Vector3 (0, 4, 0);
        transform.LookAt (_target);
        camera.fov = 35.0f / camera.aspect;
        olddeg = 0.0f;
        reset = false;
        _cameraJitter.Reset ();
        Time.timeScale = 1.0f;
    }

    private void LateUpdate ()
    {
        if (_target == null || _mine == null)
        {
            return;
        }

        // A pass is reported when the sign of the z gap flips. For example, a previous gap of -3
        // (opponent ahead) followed by a larger own z reports true. The gap is updated afterwards,
        // so each flip is reported only once.
        if (RacingObserver.INSTANCE.status == RacingProgress.Racing)
        {
            if (_lastCarDis < 0) { // 表示對方在己方前面
                if (_mine.transform.position.z > _opponent.transform.position.z) {
                    RacingController.NotifyOnPassCar (true);
                }
            } else if (_lastCarDis > 0) {
                if (_mine.transform.position.z < _opponent.transform.position.z) {
                    RacingController.NotifyOnPassCar (false);
                }
            }
            _lastCarDis = (_mine.transform.position.z - _opponent.position.z);
        }

        // The distance comes from the target's position, while speed and acceleration come from
        // the player's car.
        float toendline = (RacingController.racingLengthNumber - _target.position.z);
        float speed = _mine.speedHelper.speed;
        float accleration = _mine.speedHelper.accleration;

        // Solves toendline = speed*t + accleration*t*t/2 for t. Example: speed 10, accleration 2,
        // toendline 24 gives (-10 + sqrt(100+96))/2 = 2 seconds. With zero accleration, time is
        // toendline divided by speed.
        float time = accleration != 0 ? (-speed + Mathf.Sqrt(speed*speed+2*accleration*toendline))/accleration : toendline / speed;
        
        // Once the estimated time drops to the end-travel threshold, racing travel and blur stop,
        // end travel starts from the current speed, and the controller is notified.
        if (!_travelOnEnd.enabled && time <= CameraTravelOnEnd.startTimeBeforeEndline)
        {
            _travelOnRacing.enabled = false;
            _motionBlur.enabled = false;
            _travelOnEnd.Active (_target, _mine.speedHelper.speed);
            RacingController.StartCameraEndTravel ();
        }
    }

    public void ResetCamera ()
    {
        // Sets the reset flag and moves the detached camera to a fixed pose with a 45-degree FOV,
        // independent of any car.
        reset = true;
        camera.enabled = true;
        camera.fov = 45.0f;
        transform.parent = null;
        transform.position = new Vector3 (6.215f, 4.156f, 2.356f);
        transform.LookAt (new Vector3 (0, 4.656f, 2.356f));
    }
}
