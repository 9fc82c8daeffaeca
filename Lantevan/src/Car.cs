/*
 * Simulates one drag-racing car. Init builds a SpeedHelper from the profile and wraps each
 * assembly wheel. The race controller's reset, go, replay and end events then drive its state,
 * while Update advances it in fixed 0.01 s steps. Speed comes from SpeedHelper: Run moves the
 * transform and spins the wheels by the same distance, and CheckIsArrived stamps the finish time.
 * Input arrives through PressAcc, ReleaseAcc, GearUp and UseNitro, with gear changes deferred to
 * the end of a running Update. When recording, shifts, nitro use and results go into a CarReplay;
 * in replay mode the recorded operations are played back at their timestamps instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Car : MonoBehaviour
{
    /// <summary>
    /// X coordinate given to the player's car by RegisteAsMine; oppPos plays the same role for
    /// RegisteAsOpp.
    /// </summary>
    public const float minePos = 1.83f; // 我的车的位置
    public const float oppPos = -1.57f;   // 对手的车的位置

    /// <summary>
    /// Created anew by Init. Every speed, rpm, gear and nitro query in this class goes through it,
    /// so Init must run before Update or any input method.
    /// </summary>
    public SpeedHelper speedHelper;
    bool _isArrived = false;       // 是否到达终点

    /// <summary>
    /// 设置出发时间点动作
    /// </summary>
    /// <param name="speed">Speed.</param>
    public event Action<SpeedHelper> delegateOnPreBoot;
    /// <summary>
    /// 发动时刻
    /// </summary>
    /// <param name="speed">Speed.</param>
    public event Action<SpeedHelper> delegateOnBoot;
    /// <summary>
    /// 换档时刻
    /// </summary>
    public event Action<SpeedHelper> delegateOnGearUp;
    /// <summary>
    /// 引擎转速更新，每小帧更新一次
    /// </summary>
    public event Action<SpeedHelper> delegateEngineSpeedUpdated;
    /// <summary>
    /// Receives the value computed in UpdateTipLight, raised only when it differs from the last
    /// value sent.
    /// </summary>
    public event Action<int> delegateTipLightUpdated;
    /// <summary>
    /// Raised once per running Update with the car's z position after that frame's motion.
    /// </summary>
    public event Action<float> delegatePositionUpdated;
    /// <summary>
    /// 到达终点
    /// </summary>
    public event Action<float> delegateArrived;
    /// <summary>
    /// 达到100MPH
    /// </summary>
    public event Action<float> onGetMile100;
    /// <summary>
    /// 达到60MPH
    /// </summary>
    public event Action<float> onGetMile60;
    /// <summary>
    /// 速度速度计算前
    /// </summary>
    public event Action delegateBeforeSpeedCaculate;
    /// <summary>
    /// 尼秃秃集
    /// </summary>
    public event Action delegateOnNitroUsed;

    /// <summary>
    /// Wheel components created in Init, one per assembly wheel, all rotated together by Run.
    /// </summary>
    private List<Wheel> _wheelList = new List<Wheel>();
    private CarProfile _carProfile;
    private CarAssemblyControl _assemblyCtrl = null;
    /// <summary>
    /// 比赛数据(不写log的都为空)
    /// </summary>
    private RacingPerformanceData _performanceData = new RacingPerformanceData();
    /// <summary>
    /// Stays null until recording is switched on or a replay is assigned through replayData;
    /// turning on enableReplayMode needs it set.
    /// </summary>
    private CarReplay _replayData;

    private bool _isWriteReplayEnable = false;
    private bool _isReplayMode = false;
    private bool _isRunning = false;
    private ToolsInfo _toolsInfo;
    /// <summary>
    /// Last tip light value raised; -1 before any has been computed.
    /// </summary>
    private int _currentTipLight = -1;

    /// <summary>
    /// 该帧计算中剩下没有计算的时间
    /// </summary>
    private float _timeLack = 0;

    void Awake()
    {
        // These subscriptions are static, so OnDestroy must remove the same five handlers. Both
        // normal and quick ends route to OnEnd.
        RacingController.delegateOnReset += ResetCar;
        RacingController.delegateOnReplay += OnReplay;
        RacingController.delegateOnGo += OnGo;
        RacingController.delegateOnEnd += OnEnd;
        RacingController.delegateOnQuickEnd += OnEnd;
    }

    void OnDestroy()
    {
        RacingController.delegateOnReset -= ResetCar;
        RacingController.delegateOnReplay -= OnReplay;
        RacingController.delegateOnGo -= OnGo;
        RacingController.delegateOnEnd -= OnEnd;
        RacingController.delegateOnQuickEnd -= OnEnd;
    }

    #region 对外接口
    /// <summary>
    /// 赛车的基础参数
    /// </summary>
    public CarProfile carProfile
    {
        get { return _carProfile; }
    }

    /// <summary>
    /// 是否到达终点
    /// </summary>
    public bool isArrived
    {
        get { return _isArrived; }
    }

    /// <summary>
    /// 赛车的初始化 
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void Init(CarProfile profile, CarAssemblyControl ctrl, ToolsInfo toolInfo)
    {
        _carProfile = profile;
        _assemblyCtrl = ctrl;
        speedHelper = new SpeedHelper(_carProfile, toolInfo);
        speedHelper.Init();
        // The list is cleared first so a second Init does not keep wheels from an earlier
        // assembly. Each Wheel is added to the child named Wheel and initialised with
        // SpeedHelper's tire radius.
        _wheelList.Clear();
        foreach (var t in _assemblyCtrl.wheels)
        {
            var w = t.transform.Find("Wheel").gameObject.AddComponent<Wheel>();
            w.Init(speedHelper.tireRadius);
            _wheelList.Add(w);
        }

        // Kept for isWriteReplayEnable, which passes it to SetDataFromProfile when recording
        // starts.
        _toolsInfo = toolInfo;
    }

    private void PlaySmoke()
    {
        // Smoke is emitted only at the assembly wheel at index 3, so the wheels array needs at
        // least four entries. Its height is fixed at 0.2 and the effect is parented to that wheel.
        const int i = 3;
        {
            var wheel = _assemblyCtrl.wheels[i];
            var position = wheel.transform.position;
            position.y = 0.2f;
            EffectManager.PlayEffectAndAutoDestroy(EffectManager.EffectType.Racing_Smoke_Back, position, wheel.transform);
        }
    }

    /// <summary>
    /// 比赛发动
    /// </summary>
    void OnGo()
    {
        // During playback the recorded starting rpm is restored before the pre-boot listeners run,
        // so the launch begins from the recorded value.
        if (!_isWriteReplayEnable && enableReplayMode)
        {
            speedHelper.engineSpeed = _replayData.StartR;
        }
        if (delegateOnPreBoot != null)
        {
            delegateOnPreBoot(speedHelper);
        }

        // BootStrap runs after the pre-boot listeners have set engineSpeed; its outcome decides
        // isPerfectStart, which is copied into the performance data.
        speedHelper.BootStrap();
        _isRunning = true;

        performance.isPerfectStart = speedHelper.isPerfectStart;

        PlaySmoke();

        // 记录replay
        if (_isWriteReplayEnable)
        {
            // The rpm is captured after BootStrap; this is the value playback later restores into
            // engineSpeed.
            _replayData.StartR = speedHelper.engineSpeed;
        }

        // 发动前一刻调用
        if (delegateOnBoot != null)
        {
            delegateOnBoot(speedHelper);
        }
    }

    /// <summary>
    /// 比赛结束
    /// </summary>
    void OnEnd(RacingResult result)
    {
        StartCoroutine(_OnEnd());
    }

    IEnumerator _OnEnd()
    {
        // Both normal and quick ends wait two seconds, then hide the car and stop its engine
        // sound.
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
        if (_assemblyCtrl.soundPlayer != null)
        {
            _assemblyCtrl.soundPlayer.Stop();
        }
    }

    void OnReplay()
    {
        // Recording is turned off before playback is turned on. The enableReplayMode setter calls
        // _replayData.Reset, so replay data must already exist.
        isWriteReplayEnable = false;
        enableReplayMode = true;
    }

    public void Run(float dis)
    {
        // Moves along the car's local z axis, and each wheel receives the same distance.
        // CarActionBeforeRace also uses this to roll the cars to the start line.
        transform.Translate(new Vector3(0, 0, dis));
        for (var i = 0; i < _wheelList.Count; i++)
        {
            _wheelList[i].Rotate(dis);
        }
    }

    /// <summary>
    /// 重置赛车到起点
    /// </summary>
    public void ResetCar()
    {
        // Reactivates a car hidden by _OnEnd and clears the input, arrival, replay and
        // pending-shift flags. It returns z to 0 while keeping lane x and y, and drops leftover
        // step time so the next race begins on a fresh 0.01 s step.
        gameObject.SetActive(true);
        _isRease = false;
        _isAccing = false;
        _isArrived = false;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        _isReplayMode = false;
        _isWriteReplayEnable = false;
        _preGearUp = false;
        _isRunning = false;
        _performanceData.Reset();
        _timeLack = 0f;
    }

    /// <summary>
    /// 尝试使用尼秃秃集
    /// </summary>
    public void UseNitro()
    {
        // Does nothing when SpeedHelper reports nitro unusable, so repeated calls from the AI or
        // from replay only act when nitro is available.
        if (!speedHelper.isNitroUseble) return;

        speedHelper.UseNitro();

        if (delegateOnNitroUsed != null) delegateOnNitroUsed();

        _assemblyCtrl.nitroController.StartAnimination(speedHelper.nitroTimeLeft);

        if (isWriteReplayEnable && _replayData != null)
        {
            // Recorded at the current race time. During playback, Update's step callback calls
            // UseNitro again when CheckOperator returns 1 for that time.
            _replayData.AddNitroOperator(RacingObserver.timeSinceRacingStart);
        }
    }
    #endregion

    #region Replay相关

    /// <summary>
    /// 是否需要录焦点跟你的赛车Replay
    /// </summary>
    public bool isWriteReplayEnable
    {
        get { return _isWriteReplayEnable; }
        set
        {
            _isWriteReplayEnable = value;
            // Switching recording on reuses or creates the CarReplay, drops earlier operations and
            // snapshots the profile and tool data. Switching it off keeps the data.
            if (value)
            {
                if (_replayData == null) _replayData = new CarReplay();
                _replayData.ClearOperator();
                _replayData.SetDataFromProfile(carProfile, _toolsInfo);
            }
        }
    }

    /// <summary>
    /// Replay数据
    /// </summary>
    public CarReplay replayData
    {
        get { return _replayData; }
        set { _replayData = value; }
    }

    /// <summary>
    /// 重置该车的状态，并开启模拟模式
    /// </summary>
    public bool enableReplayMode
    {
        get { return _isReplayMode; }
        set
        {
            _isReplayMode = value;
            if (value)
            {
                // Only turning playback on rewinds the replay data through Reset.
                _replayData.Reset();
            }
        }
    }
    #endregion
   
    /// <summary>
    /// 外界接口支持
    /// </summary>
    public RacingPerformanceData performance
    {
        get { return _performanceData; }
    }
    #region 内部实现接口
    /// <summary>
    /// 到达终点
    /// </summary>
    void Arrived(float finalTime) 
    {
        finalTime = finalTime * 1000f / 1000f;
        performance.costTime = finalTime;
        // Speed is converted with GameConstant.MeterPerSeconds2MPH and truncated to an int.
        performance.finishedSpeed = (int)(speedHelper.GetSpeed() * GameConstant.MeterPerSeconds2MPH);

        if (_isWriteReplayEnable)
        {
            // Whole time is stored as integer milliseconds, for example 9.8765 s becomes 9876.
            // Shift counts are cast to byte, so values above 255 wrap.
            _replayData.data.WholeTime = (int)(performance.costTime * 1000);
            _replayData.data.PerfectShiftCount = (byte) performance.perfectShiftCount;
            _replayData.data.GreatShiftCount = (byte) performance.greatShiftCount;
            _replayData.data.GoodShiftCount = (byte) performance.goodShiftCount;
            _replayData.data.BadShiftCount = (byte) performance.badShiftCount;
            _replayData.data.FinishedSpeed = performance.finishedSpeed;
            _replayData.data.TimeTo60 = performance.timeTo60;
            _replayData.data.TimeTo100 = performance.timeTo100;
            _replayData.data.IsPerfectStart = performance.isPerfectStart;
        }

        // Listeners run before _isArrived is set, so isArrived still reads false inside the
        // callback. Afterwards CheckIsArrived returns early and GearUp is ignored.
        if (delegateArrived != null) delegateArrived(performance.costTime);
        _isArrived = true;

        if (_assemblyCtrl.soundPlayer!=null)
        {
            _assemblyCtrl.soundPlayer.RemoveDelegate();
        }
    }

    /// <summary>
    /// 暴露EngineSoundPlayer给外界程序
    /// </summary>
    public EngineSoundPlayer engineSoundPlayer
    {
        get { return _assemblyCtrl.soundPlayer; }
    }

    /// <summary>
    /// Advances the simulation in fixed 0.01 s steps, carrying any partly used step into the next
    /// frame through _timeLack; that leftover time is driven at the speed already computed for it.
    /// Example: with _timeLack 0.004 and deltaTime 0.016, the car moves 0.004 s at the old speed.
    /// One full step then leaves t at 0.002, so a new step's speed is computed but applied for only
    /// 0.002 s, and _timeLack becomes 0.008. A following 0.005 s frame then only moves, leaving
    /// 0.003.
    /// </summary>
    void Calulate(float deltaTime, Action<float> onKeyFrame = null)
    {
        if (deltaTime == 0) return;

        const float clulateStep = 0.01f;

        if (deltaTime < _timeLack)
        {
            Run(speedHelper.GetSpeed() * deltaTime);
            _timeLack -= deltaTime;
            CheckIsArrived(deltaTime);
            return;
        }
        if (_timeLack>0)
        {
            Run(speedHelper.GetSpeed() * _timeLack);
            CheckIsArrived(_timeLack);
        }

        float t = deltaTime - _timeLack;
        while (t > clulateStep)
        {
            // onKeyFrame gets the race time at the start of this step, letting replay playback
            // match operations to sub-steps rather than whole frames.
            if (onKeyFrame != null) onKeyFrame(RacingObserver.timeSinceRacingStart + deltaTime - t);
            speedHelper.CalculateNextSpeed(clulateStep);
            Run(speedHelper.GetSpeed() * clulateStep);
            t -= clulateStep;
            // Milestone times are the race time at the end of this step. Because of the else, a
            // step that records 60 MPH cannot also record 100 MPH; that is picked up on a later
            // step. Each milestone is set only while its stored value is still zero or below.
            if (performance.timeTo60 <= 0 && speedHelper.GetSpeed() > GameConstant.MetersPerSecondsOf60MPH)
            {
                performance.timeTo60 = RacingObserver.timeSinceRacingStart + deltaTime - t;
                if (onGetMile60 != null) onGetMile60(performance.timeTo60);
            }
            else if (performance.timeTo100 <= 0 && speedHelper.GetSpeed() > GameConstant.MetersPerSecondsOf100MPH)
            {
                performance.timeTo100 = RacingObserver.timeSinceRacingStart + deltaTime - t;
                if (onGetMile100 != null) onGetMile100(performance.timeTo100);
            }

            // Passes the frame time elapsed up to the end of this step, which CheckIsArrived adds
            // to the race time.
            CheckIsArrived(deltaTime - t);
        }
        if (t > 0)
        {
            if (onKeyFrame != null) onKeyFrame(RacingObserver.timeSinceRacingStart + deltaTime - t);
            // A full step of speed is computed, but only t of it is driven now. The remaining
            // clulateStep - t is driven next frame without recomputing speed.
            speedHelper.CalculateNextSpeed(clulateStep);
            Run(speedHelper.GetSpeed() * t);
            _timeLack = clulateStep - t;
            CheckIsArrived(deltaTime);
        }
    }

    bool CheckIsArrived(float passedTime)
    {
        // Once the car has arrived, later calls report false, so Arrived runs only once.
        if (isArrived) return false;

        var pos = transform.position;
        if (pos.z >= RacingController.racingLengthNumber)
        {
            // hackForArriveTime是近似数，实际上是车身内较小值
            var hackForArriveTime = (transform.position.z - RacingController.racingLengthNumber)/speedHelper.GetSpeed();
            // Overshoot past the line is turned back into time at the current speed and
            // subtracted; for example, 0.25 m beyond the line at 50 m/s removes 0.005 s from the
            // stamped finish.
            Arrived(RacingObserver.timeSinceRacingStart + passedTime - hackForArriveTime);
            return true;
        }
        return false;
    }

    private void UpdateTipLight()
    {
        if (delegateTipLightUpdated==null)
        {
            return;
        }
        // Before the start, the light follows engine rpm against the launch point tMaxPoint and
        // the perfect-start window. Afterwards it follows clutch rpm against the best shift point
        // for the current gear.
        if (RacingObserver.INSTANCE.status == RacingProgress.Ready)
        {
            int current_rpm = speedHelper.engineSpeed;
            int start_rpm = speedHelper.tMaxPoint;
            int ret = CarCalculateUtil.CalculateStartTipLight(current_rpm, start_rpm, _carProfile.Constant.PerfectStartRegion);

            if (_currentTipLight != ret)
            {
                _currentTipLight = ret;
                delegateTipLightUpdated(ret);
            }
        }
        else
        {
            int current_rpm = speedHelper.clutchSpeed;
            int target_rpm = _carProfile.GetBestShiftPointByGear(speedHelper.GetCurrentGear());
            int next_start_rpm = speedHelper.gearedPoint;
            int ret = CarCalculateUtil.CalculateTipLight(current_rpm, next_start_rpm, target_rpm, speedHelper.GetPart(speedHelper.partLength - 2), speedHelper.tipLightIntervalPercent);
            if (_currentTipLight != ret)
            {
                _currentTipLight = ret;
                delegateTipLightUpdated(ret);
            }
        }
    }

    void Update()
    {
        // The shader matrices turn with distance at 4.5 degrees per unit of z (45 degrees at z
        // 10): about X in matrix A and about negative Y in matrix B, for both body and window
        // materials.
        float t = transform.position.z * 1.5f * 3;
        var matA = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(t, 0, 0), Vector3.one);
        var matB = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, -t, 0), Vector3.one);
        _assemblyCtrl.matBody.SetMatrix("_matrixA", matA);
        _assemblyCtrl.matBody.SetMatrix("_matrixB", matB);
        _assemblyCtrl.matWindow.SetMatrix("_matrixA", matA);
        _assemblyCtrl.matWindow.SetMatrix("_matrixB", matB);

        if (_isRunning)
        {
            if (enableReplayMode)
            {
                var replay = _replayData;
                Calulate(Time.deltaTime, delegate(float timePassed)
                    {
                        // In playback, each 0.01 s step asks the replay for an operation at that
                        // time. A result of 0 shifts immediately, 1 uses nitro, and any other
                        // result does nothing.
                        var op = replay.CheckOperator(timePassed);
                        if (op == 0)
                        {
                            GearUpImmediate();
                        }
                        else if (op == 1)
                        {
                            UseNitro();
                        }
                    });
            }
            else
            {
                Calulate(Time.deltaTime);
            }
            if (delegatePositionUpdated != null) delegatePositionUpdated(transform.position.z);
        }

        // Raised every frame after motion, including before the race starts; CarCPU makes its
        // shift decision here.
        if (delegateBeforeSpeedCaculate != null)
        {
            delegateBeforeSpeedCaculate();
        }

        // The accelerator flags only update rpm per frame while the race is in the Wait or Ready
        // state.
        if (RacingObserver.INSTANCE.status == RacingProgress.Ready || RacingObserver.INSTANCE.status == RacingProgress.Wait)
        {
            if (_isAccing)
            {
                speedHelper.PressAcceleratorUpdate();
            }
            if (_isRease)
            {
                speedHelper.ReleaseAcceleratorUpdate();
            }
        }

        UpdateTipLight();
        if (delegateEngineSpeedUpdated != null)
        {
            delegateEngineSpeedUpdated(speedHelper);
        }
        
        // A pending GearUp is applied here, after the tip light and rpm listeners have seen the
        // pre-shift state. A request made before the race runs is kept until it does, unless
        // ResetCar clears it.
        if (_isRunning && _preGearUp)
        {
            GearUpImmediate();  
            _preGearUp = false;
        }
    }

    /// <summary>
    /// 外部对Gearup的调用
    /// </summary>
    public void GearUp()
    {
        // Only sets a flag; the shift happens at the end of the next running Update. It is ignored
        // once the car has arrived.
        if (_isArrived) return;
        _preGearUp = true;
    }

    /// <summary>
    /// 这是内部调用的换档，把外部的Gearup改变延时话
    /// </summary>
    void GearUpImmediate()
    {
        // At top gear nothing is recorded, raised or counted.
        if (speedHelper.GetCurrentGear() >= speedHelper.maxGear)
        {
            return;
        }

        //换档时间操作
        if (isWriteReplayEnable && _replayData != null)
        {
            // Timestamped as the race time plus this frame's deltaTime.
            _replayData.AddShiftOperator(RacingObserver.timeSinceRacingStart + Time.deltaTime);
        }

        speedHelper.GearUp();

        if (delegateOnGearUp != null)
        {
            delegateOnGearUp(speedHelper);
        }

        // Early and Late shifts both count as bad; any other value leaves the counts unchanged.
        switch (speedHelper.lastGearPerformance)
        {
            case GearPerformance.Perfect:
                performance.perfectShiftCount += 1;
                break;
            case GearPerformance.Great:
                performance.greatShiftCount += 1;
                break;
            case GearPerformance.Good:
                performance.goodShiftCount += 1;
                break;
            case GearPerformance.Early:
                performance.badShiftCount += 1;
                break;
            case GearPerformance.Late:
                performance.badShiftCount += 1;
                break;
        }
    }


    private Boolean _isAccing = false;
    private Boolean _isRease = false;
    // 加速

    public void PressAcc()
    {
        // The two flags are kept mutually exclusive, so Update runs only one of the pressed or
        // released rpm updates.
        _isAccing = true;
        _isRease = false;
        speedHelper.PressAccelerator();
    }
    // 减速
    public void ReleaseAcc()
    {
        _isAccing = false;
        _isRease = true;
        speedHelper.ReleaseAcclerator();
    }
    // 加档
    private Boolean _preGearUp = false;

    /// <summary>
    /// 把这个车注册成我的车
    /// </summary>
    public void RegisteAsMine()
    {
        // Places the car in its lane at z 0, registers it with the observer and makes the camera
        // follow it.
        transform.position = new Vector3(minePos, 0, 0);
        RacingObserver.INSTANCE.ObserveMyCar(this);
        ObserverCamera.instance.BindTarget(transform);
    }

    /// <summary>
    /// 把这个车注册成对手的车
    /// </summary>
    public void RegisteAsOpp()
    {
        transform.position = new Vector3(oppPos, 0, 0);
        RacingObserver.INSTANCE.ObserveOppCar(this);
        ObserverCamera.instance.BindOpponent(transform);
    }

    #endregion
}
