/*
 * Shows a tip suggesting a car purchase, with go and later buttons that each run an optional
 * action and then hide. The description is a formatted string whose placeholder gets a tier number
 * counted from 1.
 */
using UnityEngine;
using System;

public class BuyCarTipsDialog : IDialog
{
    [SerializeField] private RGBARectangle _mask;
    [SerializeField] private Sprite _dialog;
    [SerializeField] private CommonButtonWithMask _goButton;
    [SerializeField] private NativeTextSprite _description;

    [SerializeField] private CommonButton _laterButton;

    private void Awake()
    {
        _mask.touchableObject.SetDownEvent(()=>
        {
            return true;
        });
        // Sets a default text with "1" so the description is filled even if tier is never set.
        _description.SetTextWithLimitWidth(String.Format((StringConfig.GetString("BuyCarTipsTitleDes")), "1"), 320);
    }

    public void SetGoEvent(Action onOk)
    {
        _goButton.touchableObject.SetClickEvent(() =>
        {
            if (onOk != null)
            {
                onOk();
            }
            Hide();
        });
    }

    public void SetLaterEvent(Action onLater)
    {
        _laterButton.touchableObject.SetClickEvent(() =>
        {
            if (onLater != null)
            {
                onLater();
            }
            Hide();
        });
    }

    public int tier
    {
        set
        {
            // Tier is zero-based: tier 0 shows "1" and tier 2 shows "3", laid out within a width
            // of 320.
            _description.SetTextWithLimitWidth(String.Format((StringConfig.GetString("BuyCarTipsTitleDes")) , (value + 1).ToString() ), 320);
        }
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        // _dialog is a Sprite, so iTween is given its GameObject.
        iTween.Stop(_dialog.gameObject);
        _dialog.transform.localScale = new Vector3(0, 0, 1);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0);
        iTween.ScaleTo(_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float alpha)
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
        return gameObject.activeInHierarchy;
    }

}
