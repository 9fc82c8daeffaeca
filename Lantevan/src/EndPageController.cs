/*
 * Static relay between game flow and the result page: Show and HighLightNext forward their
 * argument to events that views subscribe to, and do nothing when no handler is attached. Back and
 * ToNext navigate away from the page.
 */
using UnityEngine;
using System;

public class EndPageController
{
    public static void Show(RacingResult result)
    {
        if (delegateOnShow != null)
        {
            delegateOnShow(result);
        }
    }

    public static void HighLightNext(bool isForce)
    {
        if (delegateOnHighLightNext != null)
        {
            delegateOnHighLightNext(isForce);
        }
    }

    public static void Back()
    {
        SceneController.Back(null);
    }

    public static event Action<RacingResult> delegateOnShow;
    public static event Action<bool> delegateOnHighLightNext;
    public static event Action<bool> delegateOnHighLightBack;

    public static void ToNext()
    {
        // Restarts career racing with the equipped car at the level selected in the player's
        // current tier.
        CareerTierWrapper tierData = CareerData.GetCareerInTier(UserProfile.currentTier);
        CareerUtil.ToCareer(UserProfile.equipedCar, tierData.selectedLevel);
    }
}
