/*
 * Drives one row of the garage order list: an item icon, a price shown as a current value and
 * optionally a struck original value, and a badge for equipped, owned or free. Set discount before
 * costValue, because costValue reads the stored discount at the moment it writes the current-price
 * text. The status setter first hides every badge and both prices and shows the close button, then
 * turns on only what the chosen state needs. ShowCurrency also swaps the row background and moves
 * the current-price widgets, so the two-line sale layout fits.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class DesignOrderItem : BaseMonoBehaviour
{
    /// <summary>
    /// Each value maps to one visible layout in the status setter: a badge, a single price, or a
    /// price pair.
    /// </summary>
    public enum Status
    {
        Equiped,
        Owned,
        Free,
        NotFree,
        Sale,
    }

    /// <summary>
    /// True only while the original-price line is visible; ShowCurrency writes it, so it is true
    /// only in the Sale status.
    /// </summary>
    private bool _isSale = false;
    public bool isSale
    {
        get
        {
            return _isSale;
        }
    }

    private Status _status;

    /// <summary>
    /// Background for rows showing a single price line; designItemBG_2x is the taller one used when
    /// both price lines show.
    /// </summary>
    public TextureRegion designItemBG;
    public TextureRegion designItemBG_2x;

    [SerializeField]
    private CurrencyIconView _currencyIcon_Origin;
    [SerializeField]
    private CurrencyIconView _currencyIcon_Now;
    [SerializeField]
    private NativeTextSprite _costValue_Origin;
    [SerializeField]
    private NativeTextSprite _costValue_Now;

    [SerializeField]
    private Sprite _typeIcon;
    [SerializeField]
    private Sprite _closeBtn;
    [SerializeField]
    private Sprite _isOwnedCheck;
    [SerializeField]
    private Sprite _free;
    [SerializeField]
    private GameObject _equiped;

    public TextureRegion imageIcon
    {
        set
        {
            this._typeIcon.SetImageRegion(value);
        }
    }

    public Color color
    {
        set
        {
            this._typeIcon.meshWrapper.Color = value;
        }
    }

    /// <summary>
    /// Gives both currency icons the same type and paints both cost texts with one two-colour
    /// gradient. Dollar and Gold take their start and end colours from GameConstant tables; any
    /// other type leaves both colours white, so the text ends up plain white.
    /// </summary>
    public PurchaseType purchaseType
    {
        set
        {
            _currencyIcon_Now.purchaseType = value;
            _currencyIcon_Origin.purchaseType = value;

            Color startColor = Color.white;
            Color endColor = Color.white;

            switch (value)
            {
                case PurchaseType.Dollar:
                    {
                        startColor = GameConstant.DollorColorGraduation[0];
                        endColor = GameConstant.DollorColorGraduation[1];
                        break;
                    }
                case PurchaseType.Gold:
                    {
                        startColor = GameConstant.GoldColorGraduation[0];
                        endColor = GameConstant.GoldColorGraduation[1];
                        break;
                    }
            }

            _costValue_Origin.textMesh.isColorGradual = true;
            _costValue_Origin.textMesh.gradientColorStart = startColor;
            _costValue_Origin.textMesh.gradientColorEnd = endColor;
            _costValue_Origin.textMesh.ApplyGradient();

            _costValue_Now.textMesh.isColorGradual = true;
            _costValue_Now.textMesh.gradientColorStart = startColor;
            _costValue_Now.textMesh.gradientColorEnd = endColor;
            _costValue_Now.textMesh.ApplyGradient();
        }
    }

    /// <summary>
    /// Multiplier for the current price; the default of 1 leaves the current price equal to the
    /// original.
    /// </summary>
    private double _discount = 1;
    public double discount
    {
        set
        {
            _discount = value;
        }
    }

    public int costValue
    {
        set
        {

            // The int cast truncates toward zero: value 150 with discount 0.85 gives 127.5, shown
            // as 127, while the original line shows 150.
            _costValue_Now.text = ((int)(value * _discount)).ToString();
            _costValue_Origin.text = value.ToString();
        }
    }
    
    /// <summary>
    /// The down handler only plays the click sound; closeEvent itself runs on click.
    /// </summary>
    public void SetCloseEvent(Action closeEvent)
    {
        _closeBtn.touchableObject.SetDownEvent(() =>
        {
            AudioController.PlayButtonClick();
        });

        _closeBtn.touchableObject.SetClickEvent(closeEvent);
    }

    private void ShowCurrency(bool isNowVisiable, bool isOriginVisiable)
    {
        _costValue_Now.gameObject.SetActive(isNowVisiable);
        _currencyIcon_Now.gameObject.SetActive(isNowVisiable);

        _costValue_Origin.gameObject.SetActive(isOriginVisiable);
        _currencyIcon_Origin.gameObject.SetActive(isOriginVisiable);

        // With both lines visible the current-price icon and text sit 10 units lower (icon y -10
        // instead of 0, text y -1 instead of 9), leaving room for the original price.
        if(isOriginVisiable)
        {
            base.sprite.SetImageRegion(this.designItemBG_2x);
            _currencyIcon_Now.transform.localPosition = new Vector3(-20, -10, -1);
            _costValue_Now.transform.localPosition = new Vector3(-5, -1, -1);
        }
        else
        {
            base.sprite.SetImageRegion(this.designItemBG);
            _currencyIcon_Now.transform.localPosition = new Vector3(-20, 0, -1);
            _costValue_Now.transform.localPosition = new Vector3(-5, 9, -1);          
        }
        _isSale = isOriginVisiable;
    }

    public Status status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;

            // Every state starts from a clean reset, so moving from Sale to Owned leaves no price
            // visible.
            _equiped.SetActive(false);
            _isOwnedCheck.gameObject.SetActive(false);
            _free.gameObject.SetActive(false);
            ShowCurrency(false, false);
            _closeBtn.gameObject.SetActive(true);

            switch (value)
            {
                // An equipped item hides its close button, so it cannot be removed from the row.
                case Status.Equiped:
                    {
                        _equiped.SetActive(true);
                        _closeBtn.gameObject.SetActive(false);
                        break;
                    }
                case Status.Owned:
                    {
                        _isOwnedCheck.gameObject.SetActive(true);
                        break;
                    }
                case Status.Free:
                    {
                        _free.gameObject.SetActive(true);
                        break;
                    }
                case Status.NotFree:
                    {
                        ShowCurrency(true, false);
                        break;
                    }
                case Status.Sale:
                    {
                        ShowCurrency(true, true);
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Region shown by SetIconToNoDecal in place of the type icon.
    /// </summary>
    [SerializeField]
    private TextureRegion TextureNoDecal;
    public void SetIconToNoDecal()
    {
        this._typeIcon.SetImageRegion(TextureNoDecal);
    }

}
