/*
 * Runs the opponent's car list, sharing the car detail view class with isOpp set to true. On each
 * Race3v3Director page change, Result and Replay reveal the opponent's cars: items are refreshed
 * from the opponent replay info when it exists and masks are removed. Every other page masks all
 * items. Replay shows every score, and Result shows scores only up to the current round.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 3v3对方车辆信息界面
/// </summary>
public class Race3v3OppCarDetailPanelControl : MonoBehaviour
{
    #region private fields

    /// <summary>
    /// Cached view component, filled lazily by the view property.
    /// </summary>
    private Race3v3CarDetailPanelView _view;

    #endregion

    #region public properties

    public Race3v3CarDetailPanelView view
    {
        get 
        {
            // Looks the component up on first access and reuses the cached reference after that.
            if (_view == null)
            {
                _view = GetComponent<Race3v3CarDetailPanelView>();
            }
            return _view;
        }
    }

    #endregion

    #region events

    void Awake()
    {
        // Subscribes to a static event; OnDestroy removes the handler so it is not called after
        // the panel is gone.
        Race3v3Director.onPageChanged += OnRace3v3PageChanged;

        view.isOpp = true;
    }

    void OnDestroy()
    {
        Race3v3Director.onPageChanged -= OnRace3v3PageChanged;
    }

    #endregion

    #region private callbacks

    private void OnRace3v3PageChanged(Race3v3Director.PageType from, Race3v3Director.PageType to)
    {
        if (to == Race3v3Director.PageType.Result || to == Race3v3Director.PageType.Replay)
        {
            // With no opponent replay info, items keep whatever data they held before, yet the
            // masks below are still removed.
            if (Race3v3Data.oppReplayInfo != null)
            {
                Refresh(Race3v3Data.oppReplayInfo.carProfiles);
            }

            showMasks = false;
        }
        else 
        {
            showMasks = true;
        }

        // Pages other than Replay and Result leave score visibility as it was.
        if (to == Race3v3Director.PageType.Replay)
        {
            showCarScore = true;
        }
        else if (to == Race3v3Director.PageType.Result)
        {

            for (int i = 0; i < view.childCount; i++)
            {
                // Scores show for rounds reached so far. With currentRoundIndex 1, items 0 and 1
                // show their scores and item 2 keeps its score hidden.
                SetShowCarScoreAt(i, i <= Race3v3Data.currentRoundIndex);
            }
        }
    }

    /// <summary>
    /// Fills only the car info, tier, score and ids; the mask, click and sort settings are left
    /// alone.
    /// </summary>
    private void Refresh(List<CarProfile> carProfiles)
    {
        for (int i = 0; i < carProfiles.Count; i++)
        {
            var carProfile = carProfiles[i];

            var carItem = view.GetCarDetailItem(i);

            carItem.SetCarInfo(carProfile.Constant.logoName, carProfile.name);
            // The tier is shown one higher than stored: T 0 appears as 1.
            carItem.SetCarTierAndScore(carProfile.T + 1, (int)(carProfile.score));
            carItem.carUUID = carProfile.uuid;
            carItem.carID = carProfile.typeID;
            carItem.isSystemCar = false;
        }
    }

    /// <summary>
    /// Write-only property that applies one mask state to every item under the view.
    /// </summary>
    private bool showMasks
    {
        set
        {
            for (int i = 0; i < view.childCount; i++)
            {
                var carItem = view.GetCarDetailItem(i);
                carItem.showMask = value;
            }
        }
    }

    /// <summary>
    /// Write-only property that applies one score visibility to every item through
    /// SetShowCarScoreAt.
    /// </summary>
    private bool showCarScore
    {
        set
        {
            for (int i = 0; i < view.childCount; i++)
            {
                SetShowCarScoreAt(i, value);
            }
        }
    }

    private void SetShowCarScoreAt(int index, bool showCarScore)
    {
        var carItem = view.GetCarDetailItem(index);

        carItem.showCarScore = showCarScore;
    }

    #endregion
}
