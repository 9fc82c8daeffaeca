/*
 * Runs the player's own car list in the 3v3 mode. Each Race3v3Director page change rebuilds the
 * shared car detail view from replay or live car profiles, then turns sorting and item clicks on
 * or off for the target page. Awake subscribes to page changes and wires two buttons. The sort
 * button shows each item's up/down bar. The confirm button sends the car UUIDs, in their current
 * item order, to Race3v3Util.SortCar. OnDestroy removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// 3v3我方车辆信息界面
/// </summary>
public class Race3v3MyCarDetailPanelControl : MonoBehaviour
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

    private void Awake()
    {
        // A static event keeps this handler reachable after the panel is gone, so it is removed
        // again in OnDestroy.
        Race3v3Director.onPageChanged += OnRace3v3PageChanged;

        // The same view class also serves the opponent panel with isOpp set to true; this side is
        // the player's.
        view.isOpp = false;

        // Entering sort mode shows the up/down bar on every item currently under the view.
        view.SetSortEvent(() =>
        {
            for (int i = 0; i < view.childCount; i++)
            {
                var carItem = view.GetCarDetailItem(i);
                carItem.showCarSortBar = true;
            }

            view.isSorting = true;

            Race3v3Event.NotifySortCar();
        });

        view.SetConfirmEvent(() =>
        {
            // UUIDs are read in child index order, so the list reflects any up/down moves made
            // through view.SortCar since sort mode began.
            List<string> uuids = new List<string>();
            for (int i = 0; i < view.childCount; i++)
            {
                var carItem = view.GetCarDetailItem(i);
                uuids.Add(carItem.carUUID);
            }

            // isSorting is cleared right away, before Race3v3Util.SortCar invokes its callback.
            view.isSorting = false;

            Race3v3Util.SortCar(uuids, () =>
            {
                
            });
        });
    }

    private void OnDestroy()
    {
        Race3v3Director.onPageChanged -= OnRace3v3PageChanged;        
    }

    #endregion    

    #region private callbacks

    private void OnRace3v3PageChanged(Race3v3Director.PageType from, Race3v3Director.PageType to)
    {
        // 1. 回合内容进入进入等待对手界面时，可点击，重置排序状态
        // 2. 回放等界面中，不可点击

        view.isSorting = false;

        // The Replay page shows the cars from my replay info; every other page shows the live car
        // profiles from base info.
        if (to == Race3v3Director.PageType.Replay)
            Refresh(Race3v3Data.myReplayInfo.carProfiles);
        else
            Refresh(Race3v3Data.baseInfo.myInfo.carProfiles);

        // Result and Replay are view-only, so the sort button is disabled and items ignore
        // touches; any other page re-enables both.
        if (to == Race3v3Director.PageType.Result || to == Race3v3Director.PageType.Replay)
        {
            view.isSortBtnEnable = false;
            SetItemsTouchable(false);
        }
        else
        {
            view.isSortBtnEnable = true;
            SetItemsTouchable(true);
        }
    }

    private void SetItemsTouchable(bool isItemTouchable)
    {
        for (int i = 0; i < view.childCount; i++)
        {
            var carItem = view.GetCarDetailItem(i);
            carItem.isItemTouchable = isItemTouchable;
        }
    }

    /// <summary>
    /// Binds profile i to item i and sums the raw float scores into the panel power. Example:
    /// scores 1200.6, 1300.5 and 1100.2 sum to 3601.3, shown as 3601, while the items show 1200,
    /// 1300 and 1100 after each is truncated.
    /// </summary>
    private void Refresh(List<CarProfile> carProfiles)
    {
        var power = 0f;

        for (int i = 0; i < carProfiles.Count; i++)
        {
            // A fresh local on each iteration, so each click lambda opens refit for its own car
            // type.
            var carProfile = carProfiles[i];
            power += carProfile.score;

            var carItem = view.GetCarDetailItem(i);

            carItem.SetClickEvent(() =>
            {
                Race3v3Util.ToRefit(carProfile.typeID);   
            });

            carItem.SetCarInfo(carProfile.Constant.logoName, carProfile.name);
            carItem.showMask = false;
            // The tier is shown one higher than stored: T 0 appears as 1.
            carItem.SetCarTierAndScore(carProfile.T + 1, (int)(carProfile.score));
            carItem.carUUID = carProfile.uuid;
            carItem.carID = carProfile.typeID;
            carItem.showCarSortBar = false;
            // The up/down lambdas capture this item, so view.SortCar moves the clicked item itself
            // wherever it currently sits.
            carItem.SetCarSortUpEvent(() =>
            {
                view.SortCar(carItem, true);
            });

            carItem.SetCarSortDownEvent(() =>
            {
                view.SortCar(carItem, false);
            });

            // A car type not owned in the garage is flagged as a system car.
            carItem.isSystemCar = !GarageProfile.IsOwned(carProfile.typeID);
        }

        // 总战力
        view.power = (int)power;
    }    

    #endregion
}
