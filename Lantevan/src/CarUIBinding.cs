using UnityEngine;

/// <summary>
/// Put on the player's car: forwards the car's events to the race UI and the race-wide records.
/// </summary>
public class CarUIBinding : MonoBehaviour
{
    void Awake()
    {
        Car car = GetComponent<Car>();
        car.delegateOnBoot += RacingUIController.Boot;
        car.delegateOnGearUp += RacingUIController.GearUp;
        car.delegateEngineSpeedUpdated += RacingUIController.UpdateSpeed;
        car.delegateTipLightUpdated += RacingUIController.UpdateTipLight;
        car.delegatePositionUpdated += RacingUIController.UpdateMineRunMeters;
        car.delegateOnNitroUsed += RacingUIController.UseNitro;
        car.onGetMile60 += RacingController.NotifyNewTimeTo60;
        car.onGetMile100 += RacingController.NotifyNewTimeTo100;
        car.delegateArrived += time =>
        {
            RacingUIController.StopUpdateTime(time);
            RacingController.NotifyNewFinishSpeed(car.performance.finishedSpeed);
        };
    }
}
