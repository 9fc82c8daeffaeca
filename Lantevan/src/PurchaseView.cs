/*
 * Shows a price as a currency icon next to a number, drawn by one of two text components chosen by
 * isTextSprite: a NativeTextSprite coloured with a two-colour gradient, or a TextSprite whose font
 * changes with the currency. Setting purchaseType picks the icon, the gradient colours and the
 * font. Setting purchaseValue writes the number into whichever text component isTextSprite
 * selects. Both setters read isTextSprite at the moment they run, so it should be set before
 * either of them.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class PurchaseView : BaseMonoBehaviour
{
    #region Variables
    [SerializeField]
    private Sprite _icon;

    [SerializeField]
    private NativeTextSprite _value;

    /// <summary>
    /// Selects the text back end: true writes to _valueTextSprite and swaps its font, false writes
    /// to _value and applies the gradient.
    /// </summary>
    public bool isTextSprite;

    [SerializeField]
    private TextSprite _valueTextSprite;

    [SerializeField]
    private TextureRegion _imageDollor;

    [SerializeField]
    private TextureRegion _imageGold;

    [SerializeField]
    private TextureRegion _imageGlory;

    [SerializeField]
    private TextureRegion _imageIllegalCoin;

    [SerializeField]
    private TextFont _dollarFont;

    [SerializeField]
    private TextFont _goldFont;

    [SerializeField]
    private TextFont _blackCoinFont;
    #endregion

    #region MonoBehaviour

    #endregion

    #region Properties
    /// <summary>
    /// Write-only. A currency with no matching case leaves image null and both colours white before
    /// they are applied below.
    /// </summary>
    public PurchaseType purchaseType
    {
        set
        {
            TextureRegion image = null;
            Color start = Color.white, end = Color.white;
            switch (value)
            {
                case PurchaseType.Dollar:
                    // An empty inspector slot falls back to the shared common icon, so the view
                    // still shows a dollar image without per-prefab setup.
                    if (_imageDollor == null)
                    {
                        image = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_dollor);
                    }
                    else
                    {
                        image = _imageDollor;
                    }

                    // Index 0 is the gradient start colour and index 1 the end colour, the same
                    // for every currency.
                    start = GameConstant.DollorColorGraduation[0];
                    end = GameConstant.DollorColorGraduation[1];

                    // The font is swapped only in TextSprite mode and only when a font is
                    // assigned; otherwise the current font stays.
                    if (isTextSprite && _dollarFont != null)
                        _valueTextSprite.font = _dollarFont;

                    break;
                case PurchaseType.Gold:
                    if (_imageGold == null)
                    {
                        image = CommonAssetManager.LoadImage(R.UICommons_Regions.icon_gold);
                    }
                    else
                    {
                        image = _imageGold;
                    }

                    start = GameConstant.GoldColorGraduation[0];
                    end = GameConstant.GoldColorGraduation[1];

                    if (isTextSprite && _goldFont != null)
                        _valueTextSprite.font = _goldFont;

                    break;
                // Club score sets an icon and colours but never changes the TextSprite font.
                case PurchaseType.ClubScore:
                    if (_imageGlory == null)
                    {
                        image = CommonAssetManager.LoadImage(R.UICommons_Regions.glory0);
                    }
                    else
                    {
                        image = _imageGlory;
                    }

                    start = GameConstant.GloryColorGraduation[0];
                    end = GameConstant.GloryColorGraduation[1];
                    break;
                case PurchaseType.IllegalCoin:
                    // No fallback load here, so an unassigned slot passes a null region to the
                    // icon.
                    image = _imageIllegalCoin; //BlackCoins

                    start = GameConstant.IllegalCoinColorGraduation[0];
                    end = GameConstant.IllegalCoinColorGraduation[1];
                    if (isTextSprite && _blackCoinFont != null)
                        _valueTextSprite.font = _blackCoinFont;
                    break;
            }
            _icon.SetImageRegion(image);
            // The gradient only exists on the NativeTextSprite path; in TextSprite mode the
            // colours are worked out and then dropped.
            if (!isTextSprite)
            {
                _value.textMesh.isColorGradual = true;
                _value.textMesh.gradientColorStart = start;
                _value.textMesh.gradientColorEnd = end;
                _value.textMesh.ApplyGradient();
            }
        }
    }

    /// <summary>
    /// Write-only; the number is shown as plain ToString, so 1500 shows as "1500" with no
    /// separators.
    /// </summary>
    public int purchaseValue
    {
        set
        {
            if (!isTextSprite)
            {
                _value.text = value.ToString();
            }
            else
            {
                _valueTextSprite.text = value.ToString();
            }
        }
    }

    public NativeTextSprite textValue { get { return _value; }} 
    public Sprite icon { get { return _icon; } }
    public TextSprite textValueTextSprite { get { return _valueTextSprite; } }
    #endregion
}
