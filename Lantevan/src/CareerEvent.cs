/*
 * Static relay for career UI events. Each Notify, Select or Click method raises its matching event
 * and does nothing when no handler is attached. Because the events are static, handlers stay
 * attached across scenes unless they unsubscribe, as CareerInfoPanelAssemblyControl does in
 * OnDestroy.
 */
using UnityEngine;
using System;

public static class CareerEvent
{

    #region onNPCSelect

    public static event Action<CareerLevelWrapper> onNPCSelected;
    public static event Action eventAfterNPCSelected;
    /// <summary>
    /// Raises onNPCSelected before eventAfterNPCSelected, so handlers of the second run after the
    /// info panel has been filled for the level.
    /// </summary>
    public static void NotifyNPCSelected(CareerLevelWrapper level)
    {
        if (onNPCSelected != null)
        {
            onNPCSelected(level);
        }
        
        if (eventAfterNPCSelected != null)
        {
            eventAfterNPCSelected();
        }
    }

    #endregion

    #region onRandom
    public static event Action OnRandomRaceSelected;

    public static void SelectRandomRace()
    {
        if (OnRandomRaceSelected != null)
        {
            OnRandomRaceSelected();
        }
    }
    #endregion

    #region onTaste
    public static event Action OnTasteRaceSelected;

    public static void SelectTasteRace()
    {
        if (OnTasteRaceSelected != null)
        {
            OnTasteRaceSelected();
        }
    }
    #endregion

    #region onNPCRace
    public static event Action OnCareerNPCRace;

    public static void NotifyNPCRace()
    {
        if (OnCareerNPCRace != null)
        {
            OnCareerNPCRace();
        }
    }
    #endregion

    #region Go To Gerage

    /// <summary>
    /// Raised by GoToGarage in CareerInfoPanelAssemblyControl, just before it calls
    /// SceneController.ToScene for the garage.
    /// </summary>
    public static event Action onCareerWarningClick;

    public static void ClickCareerWarning()
    {
        if (onCareerWarningClick != null)
        {
            onCareerWarningClick();
        }
    }
    #endregion
    #region openGarage
    
    public static event Action onSetupFinish;
    
    public static void EventAfterSetup()
    {
        if (onSetupFinish != null)
        {
            onSetupFinish();
        }
    }
    #endregion

    
    
}                                                                                                    
