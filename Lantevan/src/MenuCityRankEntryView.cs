/*
 * Shows the city rank button, with a highlight while pressed and a Spine animation switched on or
 * off by isJieSuan.
 */
using UnityEngine;
using Spine;

public class MenuCityRankEntryView : MonoBehaviour
{
    [SerializeField]
    TouchableObject _touch;
    [SerializeField]
    SkeletonAnimation _spineCityRank;
    [SerializeField]
    GameObject _highLight;

    void Awake()
    {
        _touch.SetDownEvent(() =>
            {
                _highLight.SetActive(true);
                return true;
            });
        _touch.SetUpEvent(() =>
            {
                _highLight.SetActive(false);
            });
        // Starts unhighlighted and with the animation stopped, whatever the prefab had set.
        _highLight.SetActive(false);
        isJieSuan = false;
    }

    public void SetEntryEvent(System.Action action)
    {
        _touch.SetClickEvent(() =>
            {
                AudioController.PlayButtonClick();
                if (action != null)
                    action();
            });
    }

    public bool isJieSuan
    {
        set
        {
            // True plays the "animation" clip; false resets the skeleton and clears the animation
            // name, which stops it in its base pose.
            if (value)
                _spineCityRank.AnimationName = "animation";
            else
            {
                _spineCityRank.Reset();
                _spineCityRank.AnimationName = null;
            }
        }
    }

}
