/*
 * Drives one car row in a 3v3 car list. The row shows the car's logo, name, tier badge, score,
 * screenshot and system-car tag. A touch handler lights a highlight while pressed, and an optional
 * sort bar with up and down arrows replaces row selection. Callers attach callbacks for row clicks
 * and sort clicks, and switch parts on or off through write-only properties.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex;

public class Race3v3CarDetailItemView : MonoBehaviour
{
    [SerializeField] TouchableObject _touch;
    [SerializeField] Sprite9 _highLight;

    [SerializeField] BrandLogoView _carLogo;

    [SerializeField] NativeTextSprite _carName;

    [SerializeField] Sprite9 _carScoreBG;

    [SerializeField] Sprite9 _carTierBG;

    [SerializeField] NativeTextSprite _carScore;

    [SerializeField] NativeTextSprite _carTier;

    [SerializeField] Sprite _carImage;

    [SerializeField] GameObject _carSortBar;

    [SerializeField] TouchableObject _carSortUpBtn;

    [SerializeField] TouchableObject _carSortDownBtn;

    [SerializeField] GameObject _sysTabBar;

    [SerializeField] Sprite9 _mask;

    private string _carUUID = string.Empty;
    /// <summary>
    /// -1 means no car is assigned yet. Setting carID triggers a screenshot load.
    /// </summary>
    private int _carID = -1;

    private void Awake()
    {
        _highLight.gameObject.SetActive(false);
        _touch.SetDownEvent(() =>
        {  
            _highLight.gameObject.SetActive(true);
            // Returning true accepts the press, and the highlight stays on until the up event.
            return true; 
        });
        _touch.SetUpEvent(() =>
        { 
            _highLight.gameObject.SetActive(false); 
        });

        // The sort bar starts hidden, which also leaves the row touchable.
        showCarSortBar = false; 
        _carSortUpBtn.SetDownEvent(() =>
        {
            _carSortUpBtn.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            return true;
        });
        _carSortUpBtn.SetUpEvent(() =>
        {
            _carSortUpBtn.transform.localScale = new Vector3(1, 1, 1);
        });

        _carSortDownBtn.SetDownEvent(() =>
        {
            // The down arrow is the up arrow flipped by a negative y scale, so the press and
            // release scales keep y negative.
            _carSortDownBtn.transform.localScale = new Vector3(1.2f, -1.2f, 1);
            return true;
        });

        _carSortDownBtn.SetUpEvent(() =>
        {
            _carSortDownBtn.transform.localScale = new Vector3(1, -1, 1);
        });
    }

    public void SetClickEvent(Action action)
    {
        _touch.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public void SetCarInfo(string carLogoName, string carName)
    {
        _carLogo.logoName = carLogoName;
        _carName.SetClipTextWithLimitWidth(carName, 240);
    }

    public bool showMask
    {
        set
        {
            _mask.gameObject.SetActive(value);
        }
    }

    public void SetCarTierAndScore(int tier, int score)
    {
        // Tier 3 shows as "T3" and uses ColorsForT[2], so tier must be at least 1 and within that
        // array.
        _carTier.text = "T" + tier;
        _carTier.GetComponent<TextScaleFit>().Fit();
        _carScore.text = "" + score;
        _carScore.GetComponent<TextScaleFit>().Fit();

        _carTierBG.meshWrapper.Color = GameConstant.ColorsForT[tier - 1];
    }

    public string carUUID
    {
        get{ return _carUUID;}
        set{ _carUUID = value; }
    }

    public int carID
    {
        get { return _carID; }
        set
        {
            _carID = value ;
            // Clears the previous car's picture right away, so it does not show while the new
            // screenshot loads.
            _carImage.SetImageRegionToNull();
            CarShotManager.LoadShotByCarID(_carID, (tex) =>
            {
                if (tex != null)
                {
                    // The loaded screenshot is scaled and offset to fit the row's picture slot.
                    _carImage.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                    _carImage.transform.localPosition = new Vector3(-5.4f, -13.1f, -0.5f);
                    _carImage.SetImageRegion(tex);
                    _carImage.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                }
                else
                {
                    _carImage.SetImageRegionToNull();
                }
            });
        }
    }

    public bool showCarSortBar
    {
        set
        {
            _carSortBar.SetActive(value);
            // While the sort bar is shown, row clicks are off so taps reach only the arrows.
            // Setting isItemTouchable later overrides this.
            _touch.isTouchAble = !value;
        }
    }

    public void SetCarSortUpEvent(Action action)
    {
        _carSortUpBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public void SetCarSortDownEvent(Action action)
    {
        _carSortDownBtn.touchableObject.SetClickEvent(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public bool isSystemCar
    {
        set
        {
            _sysTabBar.SetActive(value);
        }
    }

    public bool isItemTouchable
    {
        set
        {
            _touch.isTouchAble = value;
        }
    }

    public bool showCarScore
    {
        set
        {
            _carScore.gameObject.SetActive(value);
            _carScoreBG.gameObject.SetActive(value);
        }
    }
}
