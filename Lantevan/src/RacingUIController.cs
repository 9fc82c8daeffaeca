/*
 * Static event hub between race logic and the HUD views. Logic calls methods such as GearUp, Boot,
 * UpdateSpeed, UpdateTipLight and the run-meter updates, and each raises the matching event for
 * every subscribed view. PressBootView, ReleaseBootView, ClickGearView and ClickNitroView raise
 * events that let code drive the HUD controls as if they were touched. Because these are static
 * events, only this class can raise them and subscribers stay registered until they remove
 * themselves, as the views do in OnDestroy.
 */
using UnityEngine;
using System;

public class RacingUIController {

    /// <summary>
    /// A static constructor runs on first use of the class, so this hookup that turns the UI on
    /// after the start action exists only once something has touched RacingUIController.
    /// </summary>
    static RacingUIController() {
        RacingController.delegateOnStartActionDone += () => {
            enableUI();
        };
    }
    public static event Action<SpeedHelper> delegateOnGearUp;
    public static event Action<SpeedHelper> delegateOnSpeedUpdate;
    public static event Action<SpeedHelper> delegateOnBoot;
    public static event Action<int> delegateOnTipLightUpdate;
    public static event Action<float> delegateOnMineRunMetersUpdate;
    public static event Action<float> delegateOnOppRunMetersUpdate;
    public static event Action<float> delegateOnStopTime;
    public static event Action<bool> delegateOnUIAble;
    public static event Action<bool> delegateOnUIVisiable;
    public static event Action delegateOnNitroUsed;
    public static event Action delegateOnUIEnableWithoutGear;
    public static event Action delegateOnUIEnableWithoutNitro;
    public static event Action onGearViewClick;
    public static event Action onBootPressed;
    public static event Action onBootReleased;
    public static event Action onNitroViewClick;



    public static void PressBootView()
    {
        if(onBootPressed != null)
            onBootPressed();
    }

    public static void ReleaseBootView()
    {
       if(onBootReleased != null)
        onBootReleased();
    }


    public static void ClickGearView() {
        if (onGearViewClick != null)
            onGearViewClick();
    }

    public static void ClickNitroView()
    {
        if (onNitroViewClick != null)
            onNitroViewClick();
    }

    public static void GearUp(SpeedHelper speedHelper) {
        if (delegateOnGearUp != null) {
            delegateOnGearUp(speedHelper);
        }
    }

    public static void Boot(SpeedHelper speedHelper)
    {
        if (delegateOnBoot != null)
        {
            delegateOnBoot(speedHelper);
        }
    }

    public static void UpdateSpeed(SpeedHelper speedHelper) {
        if (delegateOnSpeedUpdate != null) {
            delegateOnSpeedUpdate(speedHelper);
        }
    }

    /// <summary>
    /// Tip levels are plain ints whose meaning lives in the views; RacingTipBarView acts on levels
    /// 2 to 5.
    /// </summary>
    public static void UpdateTipLight(int tipLevel) {
        if (delegateOnTipLightUpdate == null) {
            return;
        }
        delegateOnTipLightUpdate(tipLevel);
    }

    public static void UpdateMineRunMeters(float meters) {
        delegateOnMineRunMetersUpdate(meters);
    }

    public static void UpdateOppRunMeters(float meters) {
        if (delegateOnOppRunMetersUpdate != null) {
            delegateOnOppRunMetersUpdate(meters);
        }
    }

    public static void StopUpdateTime(float finalTime) {
        delegateOnStopTime(finalTime);
    }

    /// <summary>
    /// enableUI and disableUI share one event and tell subscribers true or false.
    /// </summary>
    public static void enableUI() {
        if (delegateOnUIAble != null) {
            delegateOnUIAble(true);
        }
    }
	
    public static void SetUIVisiable(bool isVisiable)
    {
        if (delegateOnUIVisiable != null) {
            delegateOnUIVisiable(isVisiable);
        }
    }

    /// <summary>
    /// Subscribers turn on everything except the gear control; enableUIWithoutNitro does the same
    /// except for nitro.
    /// </summary>
    public static void enableUIWithoutGear() {
        if (delegateOnUIEnableWithoutGear != null) {
            delegateOnUIEnableWithoutGear();
        }
    }
    public static void enableUIWithoutNitro() {
        if (delegateOnUIEnableWithoutNitro != null) {
            delegateOnUIEnableWithoutNitro();
        }
    }

    public static void disableUI() {
        if (delegateOnUIAble != null) {
            delegateOnUIAble(false);
        }
    }

    public static void UseNitro() {
        // The tutorial trigger is completed before any view hears of the nitro use.
        if (TutorialData.IsTutorialOver) {
            TutorialData.CompleteTrigger(TutorialTriggerStep.UseNitrous);
        }
        if (delegateOnNitroUsed != null) {
            delegateOnNitroUsed();
        }
    }
} 
