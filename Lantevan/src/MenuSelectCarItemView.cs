/*
 * Shows one car in a selection list. SetCarInfo fills the id, tier label and bar colour, score,
 * name and brand logo from a CarProfile. The touch object's down and up events track whether a
 * press is in progress, so NotifyTouchUp can forward a release.
 */
using System;
using UnityEngine;

public class MenuSelectCarItemView : BaseMonoBehaviour
{
    [SerializeField]
    private NativeTextSprite _tier;
    [SerializeField]
    private RectMesh _tierBar;
    [SerializeField]
    private NativeTextSprite _score;
    [SerializeField]
    private BrandLogoView _brand;
    [SerializeField]
    private NativeTextSprite _carName;

    [SerializeField]
    private TouchableObject _touchObject;

    private bool _isDown;

    public int id
    {
        get; set;
    }

    public string carName
    {
        set
        {
            // The name is clipped to a 110-unit width.
            _carName.SetClipTextWithLimitWidth(value, 110f);
        }
    }

    public int score
    {
        set
        {
            _score.text = value.ToString();
        }
    }

    public int tier
    {
        set
        {
            _tier.text = "T" + value.ToString();
        }
    }

    public string logoName
    {
        set
        {
            _brand.logoName = value;
        }
    }

    public bool isTouchable
    {
        set
        {
            _touchObject.isTouchAble = value;
        }
    }

    private void Awake()
    {
        // The down handler only records the press and returns false.
        _touchObject.SetDownEvent(() =>
        {
            _isDown = true;
            return false;
        });

        _touchObject.SetUpEvent(() =>
        {
            _isDown = false;
        });
    }

    /// <summary>
    /// Forwards a release only while a press on this item is active.
    /// </summary>
    private void NotifyTouchUp(TouchWrapper w)
    {
        if (_isDown)
        {
            _touchObject.NotifyUp(w);
        }
    }

    /// <summary>
    /// profile.T is zero-based: it indexes GameConstant.ColorsForT directly while the label shows T
    /// + 1, so T 0 reads "T1" with the first colour. The score is truncated to an int.
    /// </summary>
    public void SetCarInfo(CarProfile profile)
    {
        id = profile.typeID;
        tier = profile.T + 1;
        _tierBar.Color = GameConstant.ColorsForT[profile.T];
        score = (int)profile.score;
        carName = profile.name;
        logoName = profile.Constant.logoName;
    }

    /// <summary>
    /// A null callback leaves the click doing nothing.
    /// </summary>
    public void SetClickEvent(Action clickEvent)
    {
        _touchObject.SetClickEvent(() =>
        {
            if (clickEvent != null)
            {
                clickEvent();
            }
        });
    }
}
