using System.Collections;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// Referee of the race scene (it sits on the observer camera): loads the cars, counts down from
/// Ready to Go, keeps the race clock, pauses the race, and ends it once my car has crossed the
/// line. The clock is the time since Go at the start of the frame: cars add this frame's
/// deltaTime themselves, and it advances in LateUpdate after they have moved.
/// </summary>
public class RacingObserver : MonoBehaviour
{
    public const float CountDownSeconds = 3f;

    private static RacingObserver _instance;
    private RacingProgress _status = RacingProgress.Wait;
    private bool _isPaused;
    private bool _isClockRunning;
    private bool _isMineArrived;
    private Car _mine;
    private Car _opp;

    public static RacingObserver INSTANCE { get { return _instance; } }

    public static RacingObserver instance { get { return _instance; } }

    public static float timeSinceRacingStart { get; private set; }

    /// <summary>
    /// Setting a phase also ends a pause, which the pause button's "continue" relies on.
    /// </summary>
    public RacingProgress status
    {
        get { return _status; }
        set
        {
            _status = value;
            if (_isPaused) Resume();
        }
    }

    void Awake()
    {
        _instance = this;
        timeSinceRacingStart = 0;
        RacingController.delegateOnReset += OnReset;
        RacingController.delegateOnStartActionDone += OnStartActionDone;
        RacingController.delegateOnReady += OnReady;
        RacingController.delegateOnProcessResult += OnProcessResult;
        AddBinding();
    }

    /// <summary>
    /// The binding that submits the race's result, by the race's type; the career screen's races
    /// (career and taste races are General) share one.
    /// </summary>
    private void AddBinding()
    {
        switch (RacingController.racingType)
        {
            case RacingType.General:
            case RacingType.RandomRace: gameObject.AddComponent<CareerRacingBinding>(); break;
            case RacingType.RankRace: gameObject.AddComponent<LadderRacingBinding>(); break;
            case RacingType.Elimination: gameObject.AddComponent<EliminationRacingBinding>(); break;
            case RacingType.PVP: gameObject.AddComponent<PVPRaceBinding>(); break;
            case RacingType.Vs3: gameObject.AddComponent<Race3v3RaceBinding>(); break;
            case RacingType.Approach: gameObject.AddComponent<ApproachRaceBinding>(); break;
            case RacingType.Tutorial: gameObject.AddComponent<TutorialRacingBindingNew>(); break;
        }
    }

    void OnDestroy()
    {
        RacingController.delegateOnReset -= OnReset;
        RacingController.delegateOnStartActionDone -= OnStartActionDone;
        RacingController.delegateOnReady -= OnReady;
        RacingController.delegateOnProcessResult -= OnProcessResult;
        if (_instance == this) _instance = null;
        Time.timeScale = 1f;
    }

    IEnumerator Start()
    {
        yield return RacingLoader.LoadResources();
        SceneController.UnloadLoadingDialog();
        RacingController.LoadDone();
    }

    public void ObserveMyCar(Car car)
    {
        _mine = car;
        car.delegateArrived += time => _isMineArrived = true;
    }

    public void ObserveOppCar(Car car)
    {
        _opp = car;
    }

    /// <summary>
    /// Freezes time; the phase stays, so input of that phase (a shift, nitro) still counts.
    /// </summary>
    public void Pause()
    {
        _isPaused = true;
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        _isPaused = false;
        Time.timeScale = 1f;
    }

    private void OnReset()
    {
        StopAllCoroutines();
        _status = RacingProgress.Wait;
        _isClockRunning = false;
        _isMineArrived = false;
        timeSinceRacingStart = 0;
    }

    private void OnStartActionDone()
    {
        if (_status == RacingProgress.Wait) _status = RacingProgress.BeforeReady;
    }

    /// <summary>
    /// A second Ready (the replay path sends two) is ignored once the count has begun.
    /// </summary>
    private void OnReady()
    {
        if (_status == RacingProgress.Ready || _status == RacingProgress.Racing) return;
        _status = RacingProgress.Ready;
        StartCoroutine(RoutineCountDown());
    }

    private IEnumerator RoutineCountDown()
    {
        yield return new WaitForSeconds(CountDownSeconds);
        timeSinceRacingStart = 0;
        _isClockRunning = true;
        _status = RacingProgress.Racing;
        RacingController.Go();
    }

    void LateUpdate()
    {
        if (!_isClockRunning) return;
        // The race ends after both cars have moved this frame, so an opponent crossing in the
        // same frame is already counted.
        if (_isMineArrived && _status == RacingProgress.Racing)
        {
            _status = RacingProgress.Wait;
            RacingController.EndRacing();
        }
        timeSinceRacingStart += Time.deltaTime;
    }

    /// <summary>
    /// I win unless the opponent crossed first; a tie is mine. Without an opponent I win.
    /// </summary>
    private void OnProcessResult(RacingResult result, RacingResultDelegate del)
    {
        result.myPerformance = _mine.performance;
        result.myReplay = _mine.replayData;
        result.oppCarProfile = RacingController.oppCarProfile;
        result.oppPerformance = _opp != null ? _opp.performance : new RacingPerformanceData();
        bool oppFirst = _opp != null && _opp.isArrived && _opp.performance.costTime < _mine.performance.costTime;
        result.status = oppFirst ? RacingResult.Status.Lose : RacingResult.Status.Win;
    }
}
