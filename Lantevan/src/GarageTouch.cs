/*
 * Turns touches on this object into garage actions. Each down, move and up is first broadcast
 * through GarageController; then GaragePageController's current page decides the rest: drags move
 * the view through _looker, taps switch between Entry and TakePhoto, and touching on the main page
 * restarts the camera-travel timer. _moved is cleared on down, set on move and read on up, so one
 * gesture must run in that order.
 */
using UnityEngine;

/// <summary>
/// 对碰撞体的触屏事件处理
/// </summary>
[RequireComponent(typeof(TouchableObject))]
public class GarageTouch : BaseMonoBehaviour
{
	public GarageLooker _looker;
	/// <summary>
	/// True once the current touch has gone past the drag threshold; OnUp treats only
	/// untouched-threshold gestures as taps.
	/// </summary>
	bool _moved;

	void Awake()
	{
		touchableObject.SetDownEvent(delegate(TouchWrapper w) { OnDown(w); });
		touchableObject.SetMoveEvent(delegate(TouchWrapper w) { OnMove(w); });
		touchableObject.SetUpEvent(delegate(TouchWrapper w) { OnUp(w); });

		// The event is static, so OnDestroy must unsubscribe or the handler stays registered after
		// this object is gone.
		GaragePageController.delegateOnPageChange += OnPageChanged;
	}

	void OnDestroy()
	{
		GaragePageController.delegateOnPageChange -= OnPageChanged;
	}

    void OnPageChanged(GaragePageController.PageType from, GaragePageController.PageType to)
    {
        if (to == GaragePageController.PageType.Upgrade
            || to == GaragePageController.PageType.Material)
        {
            touchableObject.isTouchAble = false;
        }

        // Touch comes back on only when the new page is neither Upgrade nor Material.
        else if (from == GaragePageController.PageType.Upgrade
            || from == GaragePageController.PageType.Material)
        {
            touchableObject.isTouchAble = true;
        }
    }

	void OnDown(TouchWrapper w)
	{
		_moved = false;
		GarageController.BroadcastTouchDown(w);
		//切换视角
		if (GaragePageController.currentPage == GaragePageController.PageType.CameraTravel)
		{
			GaragePageController.Back();
		}

		if (GaragePageController.isOnMainPage)
		{
			GaragePageController.ResetTimerCountToCameraTravel();
		}
	}

	void OnMove(TouchWrapper w)
	{
		if (!_moved)
		{
			// Squared distance against 20: a move of (3,3) gives 18 and stays a tap, (4,3) gives
			// 25 and becomes a drag.
			if ((w.position - w.downPosition).sqrMagnitude > 20)
			{
				_moved = true;
			}
		}

		GarageController.BroadcastTouchMove(w);

		// On Entry, moves are only broadcast; the camera stays put and the timer is not reset.
		if (GaragePageController.currentPage == GaragePageController.PageType.Entry)
		{
			return;
		}
		else 
		{
			if (GaragePageController.currentPage != GaragePageController.PageType.CameraTravel)
			{
				// Several fingers adjust field of view; a single finger moves the view by this
				// frame's delta.
				if (TouchWrapper.touchCount > 1)
				{
					_looker.UpdateCameraFov();
				}
				else
				{
					_looker.TransformByScreenMove(w.deltaPosition);
				}
			}
		}

		if (GaragePageController.isOnMainPage)
		{
			GaragePageController.ResetTimerCountToCameraTravel();
		}
	}

	void OnUp(TouchWrapper w)
	{
		GarageController.BroadcastTouchUp(w);

		// Only a touch that never became a drag changes page.
		if (! _moved)
		{
			if (GaragePageController.currentPage == GaragePageController.PageType.Entry)
			{
				GaragePageController.ToPage(GaragePageController.PageType.TakePhoto);
			}
			else if (GaragePageController.currentPage == GaragePageController.PageType.TakePhoto)
			{
				GaragePageController.Back();
			}
		}
	}


}
