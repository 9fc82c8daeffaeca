/*
 * A modal dialog that offers a car, either as a normal dealership purchase or as an event car. The
 * caller fills in the name and logo, tier, score and event flag, and registers the two button
 * callbacks. OnShow pops the panel up from zero scale while the mask fades in. OnHide stops that
 * tween and deactivates the object. Each button runs its callback first and then hides the dialog.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;
using UnityEngine;

public class GarageBuyCarDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _dialog;
    [SerializeField]
    private NativeTextSprite _title;
    [SerializeField]
    private NativeTextSprite _carName;
    [SerializeField]
    private BrandLogoView _brandImage;
    [SerializeField]
    private NativeTextSprite _score;
    [SerializeField]
    private NativeTextSprite _tier;
    [SerializeField]
    private NativeTextSprite _tagText;
    [SerializeField]
    private GameObject _tagWrapper;
    [SerializeField]
    private CommonButtonWithMask _okButton;
    [SerializeField]
    private CommonButtonWithMask _laterButton;
    [SerializeField]
    private NativeTextSprite _okLabel;
    [SerializeField]
    private NativeRichText _description;

    private void Awake()
    {
        // The mask's touch-down handler returns true for every press.
        _mask.touchableObject.SetDownEvent(delegate() { return true; });
    }

    public void SetGoEvent(Action onRate)
    {
        // Each call replaces the previous click handler. A null action still hides the dialog.
        _okButton.touchableObject.SetClickEvent(delegate()
        {
            if (onRate != null)
                onRate();
            Hide();
        });
    } 

    public CarProfile carProfile
    {
        set
        {
        }
    }

    public void SetLaterEvent(Action onLater)
    {
        _laterButton.touchableObject.SetClickEvent(delegate()
        {
            if (onLater != null)
                onLater();
            Hide();
        });
    }

    public void SetCarNameAndLogo(string carName, string logo)
    {
        _brandImage.logoName = logo;
        _carName.text = carName;
        // Places the logo 55 units left of the name's left edge, assuming the name is centred. For
        // example, a local width of 200 at scale 0.5 gives 200*0.5/-2 - 55 = -105.
        float brand_x = _carName.textMesh.LocalSize.x * _carName.transform.localScale.x / -2 - 55;
        _brandImage.transform.localPosition = new Vector3(brand_x, 0, -1);
    }

    public int tier
    {
        set
        {
            // Tier is zero-based, so 0 shows as "T1".
            _tier.text = "T"+(value + 1);
        }
    }

    public bool isEventCar
    {
        set
        {
            // The tag is shown only for event cars, but its text is set and fitted either way.
            _tagWrapper.SetActive(value);
            _tagText.gameObject.SetActive(value);
            _tagText.text = StringConfig.GetString("EventCarTag");
            _tagText.GetComponent<TextScaleFit>().Fit();
            string content = string.Empty;
            if (value)
            {
                _title.text = StringConfig.GetString("EventCarTitle");
                // The Event1 string, coloured yellow, is substituted into the {0} placeholder of
                // the EventCarDes format inside the blue colour tag.
                content = string.Format("<color=#7aa1bc>" + StringConfig.GetString("EventCarDes") + "</color>", "<color=#fff666>" + StringConfig.GetString("Event1") + "</color>");
                _okLabel.text = StringConfig.GetString("TaskGo");
            }
            else
            {
                content = "<color=#fff666>" + StringConfig.GetString("BuyNewCarDes") + "</color>";
                _title.text = StringConfig.GetString("BuyNewCarTitle");
                _okLabel.text = StringConfig.GetString("LabelDealership");
            }
            // Fitting runs after both branches have set the text, so the scale matches the final
            // string.
            _okLabel.GetComponent<TextScaleFit>().Fit();
            _title.GetComponent<TextScaleFit>().Fit();
            _description.SetRichTextWidthLimitWidth(content, 250);
        }
    }

    public int score
    {
        set
        {
            // Shown as a denominator, so 350 becomes "/350".
            _score.text = "/"+value.ToString();
        }
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        // Stopping a running tween first means a show during a previous pop-up restarts cleanly
        // from zero scale.
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by name with alpha going from 0 to 0.7 over 0.2 s. Renaming
        // that method breaks the fade.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        iTween.Stop(_dialog.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        // This is false whenever any parent is inactive, not just this object.
        return gameObject.activeInHierarchy;
    }
}
