/*
 * Connects the career race entry to the player's current tier: a click checks the car and loads
 * that tier's career, and tier updates swap the background image and lock state.
 */
using UnityEngine;

public class MenuCareerEntryControl : MonoBehaviour
{
    public MenuCareerRaceEntryView view
    {
        get
        {
            return GetComponent<MenuCareerRaceEntryView>();
        }
    }
    void Awake()
    {
        view.SetRaceEvent(() =>
            {
                // The tier is read at click time, so it follows any tier change since Awake.
                CareerDirector.CheckCarAndLoad(UserProfile.currentTier);
                AudioController.PlayButtonClick();
            });
        // Applied once before subscribing so the entry is correct before the first tier update.
        OnTierUpdate(UserProfile.currentTier);
        UserProfile.onTierUpdate += OnTierUpdate;
    }
    void OnDestroy()
    {
        UserProfile.onTierUpdate -= OnTierUpdate;
    }
    void OnTierUpdate(int tier)
    {
        var info = CareerData.GetCareerInTier(tier);
        // The image key is built from the tier, so tier 3 loads "careerImage_3". It is set before
        // isLocked, because the bgImage setter resets the shader that isLocked may change to
        // greyscale.
        view.bgImage = LeagueImageAssetManager.LoadImage("careerImage_" + tier);
        view.isLocked = !info.isUnlocked;
    }
}
