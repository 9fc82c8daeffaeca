/// <summary>
/// Acts as a static hub for the race lifecycle: other code subscribes to its events, and its notify
/// methods raise an event only when it has subscribers. After RegisterSceneDelegate, the race
/// settings are captured from the attached object whenever the scene switches to a night or track
/// race. A few getters fall back to defaults when no settings exist, but most read _setting
/// directly and throw before a race scene has loaded. Replay raises reset, replay and ready in that
/// order. EndRacing passes one result object through processing and then submission.
/// </summary>
public class RacingController
{
    public static event System.Action delegateOnReset;
    public static event System.Action delegateOnStartActionDone;
    public static event System.Action delegateOnReady;
    public static event System.Action delegateOnGo;
    public static event System.Action delegateOnReplay;

    public static event System.Action<RacingResult, RacingResultDelegate> delegateOnProcessResult;
    public static event System.Action<RacingResult, RacingResultDelegate> delegateOnSubmitResult;
    public static event System.Action<RacingResult> delegateOnEnd;
    public static event System.Action<RacingResult> delegateOnQuickEnd;

    public static event System.Action<float> delegateOnNitroStart;
    public static event System.Action<int> delegateOnNitroEnd;

    public static event System.Action<bool> onPassCar;
    public static event System.Action<float /* 0-100 cost time */> onNewTimeTo100;
    public static event System.Action<float /* 0-60 cost time*/> onNewTimeTo60;
    public static event System.Action<float /* speed */> onNewFinishSpeed;

    public static event System.Action delegateOnCameraEndBegin;
    public static event System.Action delegateOnLoadDone;

    /// <summary>
    /// Settings for the current race, taken from the scene change and replaced on the next change
    /// into a race scene.
    /// </summary>
    private static RacingLoadSetting _setting;

    /// <summary>
    /// Each call adds another handler, so calling this twice makes PreSceneChange run twice per
    /// scene change.
    /// </summary>
    public static void RegisterSceneDelegate()
    {
        SceneController.delegatePreSceneChange += PreSceneChange;
    }

    public static void NotifyOnPassCar(bool self)
    {
        // The null check matters because raising an event with no subscribers would throw.
        if (onPassCar != null)
        {
            onPassCar(self);
        }
    }

    public static void NotifyNewFinishSpeed(float speed)
    {
        if (onNewFinishSpeed != null)
        {
            onNewFinishSpeed(speed);
        }
    }

    public static void NotifyNewTimeTo100(float costTime)
    {
        if (onNewTimeTo100 != null)
        {
            onNewTimeTo100(costTime);
        }
    }

    public static void NotifyNewTimeTo60(float costTime)
    {
        if (onNewTimeTo60 != null)
        {
            onNewTimeTo60(costTime);
        }
    }

    public static void BackToScene()
    {
        SceneController.Back(null);
    }

    public static void StartCameraEndTravel()
    {
        if (delegateOnCameraEndBegin != null)
        {
            delegateOnCameraEndBegin();
        }
    }

    private static void PreSceneChange(SceneController.Type from, SceneController.Type to, object attachedObject)
    {
        if (to == SceneController.Type.RaceNight || to == SceneController.Type.RaceTrack)
        {
            // When the attached object is not a RacingLoadSetting, the `as` cast yields null and
            // the settings are cleared. Changes to other scenes leave the settings untouched.
            _setting = attachedObject as RacingLoadSetting;
        }
    }

    public static bool hasOperatorTip
    {
        get {
            // Unlike most getters here, this one, racingType and racingLengthNumber return
            // defaults when no settings exist.
            if (_setting == null)
            {
                return false;
            }
            return _setting.hasOperatorTip;
        }
    }

    public static Lantevan.Jallabex.Protocol.Race.RacingType racingType
    {
        get {
            if (_setting == null)
            {
                return Lantevan.Jallabex.Protocol.Race.RacingType.Trainning;
            }
            return _setting.racingType;
        }
    }

    public static float racingLengthNumber
    {
        get {
            if (_setting == null)
            {
                return 0;
            }
            return _setting.racingLengthNumber;
        }
    }

    public static Lantevan.Jallabex.Protocol.Race.RacingLen racingLength
    {
        get {
            // No null guard here or in the getters below, so these throw NullReferenceException if
            // no race settings are set.
            return _setting.racingLength;
        }
    }

    public static bool isAIEnable
    {
        get {
            return _setting.isAIEnable;
        }
    }

    public static bool isNitroEnable
    {
        get {
            return _setting.isNitroEnable;
        }
    }

    public static bool isReplayMode
    {
        get {
            return _setting.isReplayMode;
        }
    }

    public static ToolsInfo myToolsInfo
    {
        get {
            return _setting.myTools;
        }
    }

    public static ToolsInfo oppTools
    {
        get {
            return _setting.oppTools;
        }
    }

    public static CarProfile myCarProfile
    {
        get {
            return _setting.myCarProfile;
        }
    }

    public static CarProfile oppCarProfile
    {
        get {
            return _setting.oppCarProfile;
        }
    }

    public static PlayerInfo myInfo
    {
        get {
            return _setting.myInfo;
        }
    }

    public static PlayerInfo oppInfo
    {
        get {
            return _setting.oppInfo;
        }
    }

    public static AISetting AISetting
    {
        get {
            return _setting.AISetting;
        }
    }

    public static CarReplay myReplay
    {
        get {
            return _setting.myReplay;
        }
    }

    public static bool autoStart
    {
        get
        {
            return _setting.autoStart;
        }
    }

    public static CarReplay oppReplay
    {
        get {
            return _setting.oppReplay;
        }
    }

    public static void UseNitro(float duration, int nitroCount = 1)
    {
        // The end callback is scheduled first and fires after the duration. It decrements
        // nitroCount inside the closure, so the default count of 1 reaches handlers as 0.
        GameTimer.INSTANCE.ExecuteDelay(() =>
        {
            if (delegateOnNitroEnd != null)
            {
                delegateOnNitroEnd(--nitroCount);
            }
        }, duration, "usingNitro");

        if (delegateOnNitroStart != null)
        {
            delegateOnNitroStart(duration);
        }
    }

    public static void EndRacing()
    {
        // The same result and delegate instances pass through both stages, so processing handlers
        // fill in the result before submit handlers read it.
        RacingResult result = new RacingResult();
        RacingResultDelegate delgate = new RacingResultDelegate();
        if (delegateOnProcessResult != null)
        {
            delegateOnProcessResult(result, delgate);
        }

        if (delegateOnSubmitResult != null)
        {
            delegateOnSubmitResult(result, delgate);
        }
    }

    public static void NotifyFinalEnd(RacingResult result)
    {
        // Outside elimination races, a loss raises the failure count and any other status resets
        // it. Elimination races leave the count unchanged.
        if (racingType != Lantevan.Jallabex.Protocol.Race.RacingType.Elimination)
            if (result.status == RacingResult.Status.Lose)
            {
                CarUpgradeDialogController.AddFailedCount();
            }
            else 
            {
                CarUpgradeDialogController.ResetFailedCount();
            }

        if (delegateOnEnd != null)
        {
            delegateOnEnd(result);
        }
    }

    public static void QuickEnd(RacingResult result)
    {
        if (delegateOnQuickEnd != null)
        {
            delegateOnQuickEnd(result);
        }
    }

    public static void Reset()
    {
        if (delegateOnReset != null)
        {
            delegateOnReset();
        }
    }

    public static void Replay()
    {
        // Subscribers are reset before the replay event, and the race then re-enters the ready
        // state.
        Reset();
        if (delegateOnReplay != null)
        {
            delegateOnReplay();
        }
        Ready();
    }

    public static void DoneStartAction()
    {
        if (delegateOnStartActionDone != null)
        {
            delegateOnStartActionDone();
        }
    }

    public static void Ready()
    {
        if (delegateOnReady != null)
        {
            delegateOnReady();
        }
    }

    public static void Go()
    {
        if (delegateOnGo != null)
        {
            delegateOnGo();
        }
    }

    public static void LoadDone()
    {
        if (delegateOnLoadDone != null)
        {
            delegateOnLoadDone();
        }
    }
}
