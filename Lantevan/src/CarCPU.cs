/*
 * Drives a Car as a computer opponent according to RacingController.AISetting. Start builds a
 * per-gear table of clutch rpm shift points from the profile's best shift points and the AI mode,
 * and OnPreBoot and OnReady set the launch rpm near tMaxPoint. After the start action, a coroutine
 * taps the accelerator until OnReady stops it. During the race, BeforeUpdate, called from
 * Car.Update, requests a shift when clutch rpm crosses the current gear's point and tries nitro
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[RequireComponent(typeof(Car))]
public class CarCPU : MonoBehaviour
{
    private int _aiLevel = 0;
    private Car _car;
    private EngineSoundPlayer _enginePlayer;
    private AISetting aiSetting;
    private int[] _bestShiftPoint;
    private int _gearCount;
    private AIMode mode;

    void Awake() 
    {
        _car = GetComponent<Car>();
        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
        _car.delegateBeforeSpeedCaculate += BeforeUpdate;
        _car.delegateOnPreBoot += OnPreBoot;
        _enginePlayer = gameObject.AddComponent<EngineSoundPlayer>();
        RacingController.delegateOnStartActionDone += OnStartActionDone;
        RacingController.delegateOnGo += OnGo;
        RacingController.delegateOnReady += OnReady;
    }

    private int _currentGear = 0;
    private int _maxGearCount = 1000;

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
        RacingController.delegateOnStartActionDone -= OnStartActionDone;
        RacingController.delegateOnGo -= OnGo;
        RacingController.delegateOnReady -= OnReady;
    }

    void Start()
    {
        aiSetting = RacingController.AISetting;
        _currentGear = 0;
        _aiLevel = aiSetting.AILevel;
        _maxGearCount = aiSetting.maxGearCount;
        mode = aiSetting.mode;
        // Indexed by the gear number from GetCurrentGear, so the table holds maxGear + 1 entries.
        _bestShiftPoint = new int[_car.speedHelper.maxGear + 1];

        for (var i = 0; i < _bestShiftPoint.Length; i++)
        {
            var point = 1000;
            if (mode == AIMode.FullyRandom)
            {
                // Example: a best point of 6000 at AI level 2 gives 6000 - 50 - 100 = 5850, so
                // higher levels shift earlier.
                point = _car.carProfile.GetBestShiftPointByGear(i) - 50 - _aiLevel * 50;
            }
            else if(mode == AIMode.FullyControl)
            {
                // Each gear takes its own offset from fixedGearSpeed, indexed by gear.
                if (aiSetting.fixedGearSpeed.Count > i)
                {
                    var fixedSpeed = aiSetting.fixedGearSpeed[i];
                    // Gears without an entry keep the default of 1000.
                    point = _car.carProfile.GetBestShiftPointByGear(i) + fixedSpeed;
                }
            }
            else if (mode == AIMode.HalfAuto)
            {
                // The int Random.Range excludes its max, hence the +1. For example, level 3 with a
                // best point of 6000 gives 6000 - 150 - 45 = 5805.
                point = _car.carProfile.GetBestShiftPointByGear(i) - 150 - UnityEngine.Random.Range(aiSetting.gearMinLevel, aiSetting.gearMaxLevel+1) * 15;
            }
            // Every mode, including an unmatched one, ends with at least 1000 rpm.
            if (point < 1000)
            {
                point = 1000;
            }
            _bestShiftPoint[i] = point;
        }
    }

    void OnPreBoot(SpeedHelper speed)
    {
        if (mode == AIMode.FullyRandom)
        {
            // The int Random.Range gives an offset of -60 to 39 at level 2, and 0 at level 0.
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + UnityEngine.Random.Range(-30 * _aiLevel, 20 * _aiLevel);
        }
        else if(mode == AIMode.FullyControl)
        {
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + aiSetting.bootDelta;
        }
        else if (mode == AIMode.HalfAuto)
        {
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + 15 * aiSetting.bootLevel;
        }
    }

    void OnReady()
    {
        // Stops the engine sound and the accelerator-tapping coroutine, then sets the launch rpm
        // by the same rules as OnPreBoot; FullyRandom draws a new offset.
        _enginePlayer.Stop();
        StopAllCoroutines();
        if (mode == AIMode.FullyRandom)
        {
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + UnityEngine.Random.Range(-30 * _aiLevel, 20 * _aiLevel);
        }
        else if(mode == AIMode.FullyControl)
        {
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + aiSetting.bootDelta;
        }
        else if (mode == AIMode.HalfAuto)
        {
            _car.speedHelper.engineSpeed = _car.speedHelper.tMaxPoint + 15 * aiSetting.bootLevel;
        }
    }

    void OnStartActionDone()
    {
        StartCoroutine(RoutinePressAccleartor());
    }

    IEnumerator RoutinePressAccleartor()
    {
        while (true)
        {
            _car.PressAcc();
            // The accelerator is held for 0.2 to 0.5 s, then released for 1 to 4 whole seconds,
            // since the int Random.Range excludes 5. The loop runs until OnReady stops all
            // coroutines.
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.5f));
            _car.ReleaseAcc();
            yield return new WaitForSeconds(UnityEngine.Random.Range(1, 5));
        }
    }

    void OnGo()
    {
    }

    void OnLoadFinished(RacingLoader.Context ctx)
    {
        // Idle rpm once loading ends, before the pre-race routine starts tapping the accelerator.
        _car.speedHelper.engineSpeed = 1000;
    }

    private float _lastClutchSpeed = 0;

    // 模拟shift操作
    private void BeforeUpdate()
    {
        if (_car.enableReplayMode) return;

        // Only acts while racing and outside playback, where recorded shifts are replayed instead.
        if (RacingObserver.INSTANCE.status != RacingProgress.Racing) return;
        
        _currentGear = _car.speedHelper.GetCurrentGear();
        var shiftPoint = _bestShiftPoint[_currentGear];

        //需要shift操作了
        if (_gearCount < _maxGearCount && _car.speedHelper.clutchSpeed >= shiftPoint && _lastClutchSpeed <= shiftPoint 
            || _car.speedHelper.clutchSpeed == _car.speedHelper.engineSpeedMax)
        {
            // A shift fires when clutch rpm has crossed the gear's point upward since the last
            // frame while under _maxGearCount. Because && binds tighter than ||, reaching
            // engineSpeedMax shifts regardless of the cap. Car.GearUp only queues the shift for
            // the end of this Update.
            _gearCount++;
            _car.GearUp();
            // Nitro is attempted 1 s after each shift request; Car.UseNitro ignores it when nitro
            // is unusable.
            StartCoroutine(UseNitroCoroutine());
        }
        _lastClutchSpeed = _car.speedHelper.clutchSpeed;
    }

    IEnumerator UseNitroCoroutine()
    {
        yield return new WaitForSeconds(1f);
        _car.UseNitro();
    }
}
