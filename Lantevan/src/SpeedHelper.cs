using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// A car's drivetrain in a drag race, stepped by Car.Calulate in 0.01 s steps.
/// Units: speed in m/s, engine speed in rpm, torque in N·m (CarDataObject's curve plus what the
/// engine, turbo and intake levels and tuning add), mass in kg (displayWeight), grip as the
/// largest wheel force before the tyres spin, in N (displayGrip), shift time in ms (displayGear).
/// transmission holds each gear's overall ratio; wheel force = torque × ratio / tyre radius. There
/// is no drag, so top speed is the rev limit in top gear. A launch holds the engine at the launch
/// rpm while the clutch slips, until the wheels catch up. Nitro pushes with the nitro level's and
/// tuning's add, in g.
/// </summary>
public class SpeedHelper
{
    private const float MinShiftTime = 0.05f;
    private const float SpinGrip = 0.8f;
    private const float Gravity = 9.8f;
    private const float NitroTime = 3f;
    private const float EcuTorque = 1.1f;
    private const float WheelGrip = 1.2f;
    private const float CapacityTime = 1.5f;

    private CarProfile _profile;
    private ToolsInfo _tools;
    private CarDataObject _data;

    private float _torqueAdd;
    private float _torqueScale;
    private float _mass;
    private float _grip;
    private float _shiftTime;
    private int _nitroLevel;
    private float _nitroAcc;
    private float _nitroDuration;
    private int _nitroCapacityCount;
    private int _tMaxPoint;

    private float _speed;
    private float _accleration;
    private float _rpm;
    private int _gear;
    private bool _isClutchBind;
    private bool _isSpinLaunch;
    private bool _isThrottle;
    private float _shiftTimeLeft;
    private float _nitroTimeLeft;
    private int _nitroCount;

    public SpeedHelper(CarProfile profile, ToolsInfo tools)
    {
        _profile = profile;
        _tools = tools;
    }

    /// <summary>
    /// Reads the car's figures once; the engine idles until the launch.
    /// </summary>
    public void Init()
    {
        _data = _profile.Constant;
        _data.CalculateBaseT(out _tMaxPoint);
        _torqueAdd = AttributeAdd(CarAssembly.Engine) + AttributeAdd(CarAssembly.Turbo) + AttributeAdd(CarAssembly.Intake);
        bool hasTools = _tools != null;
        _torqueScale = hasTools && _tools.hasECU ? EcuTorque : 1f;
        _mass = _profile.displayWeight;
        _grip = _profile.displayGrip * (hasTools && _tools.hasWheel ? WheelGrip : 1f);
        _shiftTime = Mathf.Max(MinShiftTime, _profile.displayGear / 1000f);
        _nitroLevel = _profile.GetLevel(CarAssembly.Nitro);
        _nitroAcc = Gravity * AttributeAdd(CarAssembly.Nitro);
        _nitroDuration = NitroTime * (hasTools && _tools.hasNitroCapacity ? CapacityTime : 1f);
        _nitroCapacityCount = hasTools && _tools.hasMultiNitro ? 2 : 1;
        _nitroCount = _nitroCapacityCount;
        _rpm = CarCalculateUtil.IdleRpm;
    }

    private float AttributeAdd(CarAssembly assembly)
    {
        return _profile.GetBasicValueAdd(assembly) + _profile.GetAssemblyOptimizeAdd(assembly);
    }

    #region figures
    public float tireRadius { get { return _data.tireRadius; } }

    /// <summary>
    /// Rpm of the torque peak: the ideal launch rpm.
    /// </summary>
    public int tMaxPoint { get { return _tMaxPoint; } }

    public int engineSpeedMax { get { return _data.maxEngineSpeed + _profile.GetTopSpeedAdd(); } }

    public int maxGear { get { return _data.transmission.Length - 1; } }

    /// <summary>
    /// Shifts available after the launch gear, so GetCurrentGear() reaches it in top gear.
    /// </summary>
    public int gearCount { get { return maxGear; } }

    public int partLength { get { return _data.part.Length; } }

    public int GetPart(int index)
    {
        return _data.part[index];
    }

    public float tipLightIntervalPercent { get { return _data._tipLightIntervalPercent; } }

    /// <summary>
    /// Top of the green launch zone.
    /// </summary>
    public int greenEndSpeed { get { return _tMaxPoint + _data.PerfectStartRegion; } }

    /// <summary>
    /// Clutch rpm at which a perfect launch lets the clutch bite: the torque peak.
    /// </summary>
    public int endGearStarted { get { return _tMaxPoint; } }
    #endregion

    #region state
    public float speed { get { return _speed; } }

    public float GetSpeed()
    {
        return _speed;
    }

    public float accleration { get { return _accleration; } }

    public int engineSpeed
    {
        get { return (int)_rpm; }
        set { _rpm = value; }
    }

    /// <summary>
    /// The rpm the wheels turn the engine at through the current gear, capped at the rev limit.
    /// </summary>
    public int clutchSpeed { get { return Mathf.Min((int)WheelRpm(_gear), engineSpeedMax); } }

    /// <summary>
    /// The rpm the engine would drop to if it shifted up now.
    /// </summary>
    public int gearedPoint { get { return _gear < maxGear ? (int)WheelRpm(_gear + 1) : clutchSpeed; } }

    public bool isClutchBindToEngine { get { return _isClutchBind; } }

    public bool isSlip { get; private set; }

    public bool isPerfectStart { get; private set; }

    public GearPerformance lastGearPerformance { get; private set; }

    public int GetCurrentGear()
    {
        return _gear;
    }

    /// <summary>
    /// Engine rpm held while the launch clutch slips; BootStrap sets it to the launch rpm.
    /// </summary>
    public int endSpeed { get; set; }

    /// <summary>
    /// Clutch rpm at which the slipping launch clutch bites; BootStrap sets it to the launch rpm.
    /// </summary>
    public int autoAccelerateThreshold { get; set; }

    public int nitroCount { get { return _nitroCount; } }

    public float nitroTimeLeft { get { return Mathf.Max(0f, _nitroTimeLeft); } }

    public bool isNitroUseble { get { return _nitroLevel > 0 && _nitroCount > 0 && _nitroTimeLeft <= 0; } }
    #endregion

    #region before the start: revving
    public void PressAccelerator()
    {
        _isThrottle = true;
    }

    public void ReleaseAcclerator()
    {
        _isThrottle = false;
    }

    public void PressAcceleratorUpdate()
    {
        if (_isThrottle) _rpm = Mathf.Min(_rpm + _data.RPMUpSpeed * Time.deltaTime, engineSpeedMax);
    }

    public void ReleaseAcceleratorUpdate()
    {
        if (!_isThrottle) _rpm = Mathf.Max(_rpm - _data.RPMDownSpeed * Time.deltaTime, CarCalculateUtil.IdleRpm);
    }
    #endregion

    #region race
    /// <summary>
    /// Launches from standstill in first gear at the current engine speed, which is rated on the
    /// start light: the torque peak ± PerfectStartRegion is a perfect start, above it the tyres spin.
    /// </summary>
    public void BootStrap()
    {
        _speed = 0;
        _accleration = 0;
        _gear = 0;
        _shiftTimeLeft = 0;
        _nitroTimeLeft = 0;
        _nitroCount = _nitroCapacityCount;
        _isClutchBind = false;
        isSlip = false;
        int light = CarCalculateUtil.CalculateStartTipLight(engineSpeed, _tMaxPoint, _data.PerfectStartRegion);
        isPerfectStart = light == 4;
        _isSpinLaunch = light == 5;
        lastGearPerformance = CarCalculateUtil.GetPerformance(light);
        endSpeed = engineSpeed;
        autoAccelerateThreshold = engineSpeed;
    }

    public void CalculateNextSpeed(float deltaTime)
    {
        float force = 0;
        isSlip = false;
        if (_shiftTimeLeft > 0)
        {
            // The clutch is out while the gears change.
            _shiftTimeLeft -= deltaTime;
        }
        else
        {
            if (!_isClutchBind && WheelRpm(_gear) >= autoAccelerateThreshold) _isClutchBind = true;
            float rpm = _isClutchBind ? WheelRpm(_gear) : endSpeed;
            float torque = _isClutchBind && rpm >= engineSpeedMax ? 0 : Torque(rpm);
            force = torque * Ratio(_gear) / _data.tireRadius;
            // Dropping the clutch above the green zone spins the tyres until it bites.
            if (force > _grip || (_isSpinLaunch && !_isClutchBind))
            {
                force = Mathf.Min(force, _grip);
                isSlip = true;
                force *= SpinGrip;
            }
        }
        if (_nitroTimeLeft > 0)
        {
            force += _mass * _nitroAcc;
            _nitroTimeLeft -= deltaTime;
        }
        _accleration = force / _mass;
        _speed += _accleration * deltaTime;
        _rpm = _isClutchBind ? clutchSpeed : endSpeed;
    }

    /// <summary>
    /// Shifts up, rated on the tip light at that moment. A perfect shift is quick, an early or
    /// late one slow.
    /// </summary>
    public void GearUp()
    {
        int light = CarCalculateUtil.CalculateTipLight(clutchSpeed, gearedPoint, _profile.GetBestShiftPointByGear(_gear),
            GetPart(partLength - 2), tipLightIntervalPercent);
        lastGearPerformance = CarCalculateUtil.GetPerformance(light);
        _gear++;
        _isClutchBind = true;
        _shiftTimeLeft = _shiftTime;
        if (lastGearPerformance == GearPerformance.Perfect) _shiftTimeLeft *= 0.5f;
        else if (lastGearPerformance == GearPerformance.Early || lastGearPerformance == GearPerformance.Late) _shiftTimeLeft *= 1.5f;
        _rpm = clutchSpeed;
    }

    public void UseNitro()
    {
        _nitroTimeLeft = _nitroDuration;
        _nitroCount--;
    }
    #endregion

    private float Ratio(int gear)
    {
        return _data.transmission[gear];
    }

    private float WheelRpm(int gear)
    {
        return _speed / _data.tireRadius * Ratio(gear) * 60f / (2 * Mathf.PI);
    }

    /// <summary>
    /// Torque at rpm; the curve is read between idle and its last rpm and held there above it.
    /// </summary>
    private float Torque(float rpm)
    {
        rpm = Mathf.Min(Mathf.Max(rpm, CarCalculateUtil.IdleRpm), _data.maxEngineSpeed);
        return (_data.CalculateT(rpm) + _torqueAdd) * _torqueScale;
    }
}
