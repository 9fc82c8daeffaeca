using System;
using UnityEngine;

/// <summary>
/// The tool shop before a rank or PVP race: the props picker for the car's tier (nitro tools only
/// for a car with nitro), the fuel the race costs and the Go button.
/// </summary>
public class DailyRankPropsPanelView : MonoBehaviour
{
    [SerializeField]
    private EliminationPropsPanelView _props;
    [SerializeField]
    private NativeTextSprite _oilCost;
    [SerializeField]
    private CommonButtonWithMask _goBtn;

    private bool _isPVP;

    /// <summary>
    /// PVP pages have their own way back, so the picker's exit button is hidden there.
    /// </summary>
    public bool isPVP
    {
        set
        {
            _isPVP = value;
            _props.showExitBtn = !value;
        }
    }

    public void SetGoEvent(Action action)
    {
        _goBtn.touchableObject.SetClickEvent(action);
    }

    public void Show(CarProfile car, int oilCost)
    {
        gameObject.SetActive(true);
        _props.Setup(car.T, car.nitroLevel > 0);
        _props.Show();
        _oilCost.text = oilCost.ToString();
    }

    public void Hide()
    {
        _props.Hide();
    }

    /// <summary>
    /// Leaving PVP closes the panel at once, without the slide.
    /// </summary>
    public void QuickHideForPVP()
    {
        if (_isPVP) gameObject.SetActive(false);
    }
}
