/*
 * Drives how much of a map image is revealed through its material's _CutOff value. Awake starts
 * the value at 0 and hooks both directors; OnDestroy unhooks them. Reaching the main career page
 * animates the value from 0 to the tier's unlocked fraction over one second, and leaving the
 * career menu page snaps it back to 0.
 */
using UnityEngine;

/// <summary>
///     this image control scene on map
/// </summary>
public class CityMapControl : MonoBehaviour
{
    private void Awake()
    {
        CareerDirector.onPageChange += OnCareerPageChanged;
        MenuDirector.onPageChanged += OnMenuPageChanged;
        progress = 0;
    }

    private void OnDestroy()
    {
        CareerDirector.onPageChange -= OnCareerPageChanged;
        MenuDirector.onPageChanged -= OnMenuPageChanged;
    }

    private void OnCareerPageChanged(CareerDirector.Page from, CareerDirector.Page to)
    {
        if (to == CareerDirector.Page.Main)
        {
            CareerTierWrapper careerTier = CareerData.GetCareerInTier(UserProfile.currentTier);
            // The float cast avoids integer division: an index of 3 out of 12 levels gives 0.25.
            var unlockedFraction = (float) careerTier.unlockNpcIndex/careerTier.levelCount;
            AnimProgress(unlockedFraction);
        }
    }

    private void OnMenuPageChanged(MenuDirector.PageType from, MenuDirector.PageType to, object attached)
    {
        if (from == MenuDirector.PageType.Career)
        {
            progress = 0;
        }
    }

    private void AnimProgress(float value)
    {
        OnProgressUpdate(0);
        // iTween calls OnProgressUpdate by its name with each interpolated value, so renaming that
        // method breaks the animation.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", value, "time", 1, "onupdate", "OnProgressUpdate"));
    }

    private void OnProgressUpdate(float value)
    {
        progress = value;
    }

    public float progress
    {
        set
        {
            // Maps 0–1 onto about 0.039–0.980 before inverting it, so 0 gives a cutoff of about
            // 0.961 and 1 gives about 0.020. Every renderer that shares this material is affected.
            value = 0.0392156877f + value*240.0f/255.0f;
            renderer.sharedMaterial.SetFloat("_CutOff", 1 - value);
        }
    }
}
