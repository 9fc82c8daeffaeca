/*
 * Drives a sale badge that shows either a discount group (sale text, percent, "off" sprite) or a
 * "new" tag, and repositions the percent depending on whether the sale text is visible. Awake sets
 * a default state of sale mode with the sale text on and the GUI font material. isNewLabelClip
 * picks a font material by name from the FontMaterialManager.
 */
using UnityEngine;

public class SaleLabelView : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private TextSprite _percent;

    [SerializeField]
    private Sprite _saleText;

    [SerializeField]
    private Sprite _off;

    [SerializeField]
    private NativeTextSprite _new;

	[SerializeField]
	private FontMaterialManager _fontManager;
	#endregion

	#region MonoBehaviour
	/// <summary>
	/// Sets isNew before isSaleTextActive, because isNew false also turns the sale text on and
	/// isSaleTextActive then places the percent for that layout.
	/// </summary>
	private void Awake()
    {
        isNewLabelClip = false;
        isNew = false;
        isSaleTextActive = true;
	}
	#endregion

	#region Public Methods
	#endregion

	#region Properties
	public double percent
    {
        set
        {
            // Takes a fraction, so 0.3 becomes 30 and shows as "30%" with no decimals.
            var percentage = value * 100;
            _percent.text = percentage.ToString("F0") + "%";
        }
    }

    public bool isSaleTextActive
    {
        set
        {
            _saleText.gameObject.SetActive(value);
            // With the sale text shown the percent sits low at half scale (y 2, 0.5); alone it
            // moves up to y 14 at 0.7 scale to fill the space.
            if (value)
            {
                _percent.transform.localPosition = new Vector3(0f, 2f, -1f);
                _percent.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            }
            else
            {
                _percent.transform.localPosition = new Vector3(0f, 14f, -1f);
                _percent.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            }
        }
    }

    /// <summary>
    /// Write-only and all-or-nothing: true hides the sale text, percent and "off" sprite and shows
    /// the "new" tag; false does the reverse.
    /// </summary>
    public bool isNew
    {
        set
        {
            _saleText.gameObject.SetActive(!value);
            _percent.gameObject.SetActive(!value);
            _off.gameObject.SetActive(!value);
            _new.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Looks up the materials built for the tag's font and uses the first one with the matching
    /// name; if none matches, the material stays as it was.
    /// </summary>
    public bool isNewLabelClip
    {
        set
        {
            if (value)
            {
                var map = _fontManager.FindAvaliableMaterialsByFont(_new.font);
                for (int i = 0; i < map.Length; i++)
                {
                    if (map[i].name == "AdobeHeitiStd-Regular_ZGreater")
                    {
                        _new.material = map[i];
                        break;
                    }
                }
            }
            else
            {
                var map = _fontManager.FindAvaliableMaterialsByFont(_new.font);
                for (int i = 0; i < map.Length; i++)
                {
                    if (map[i].name == "AdobeHeitiStd-Regular_GUI")
                    {
                        _new.material = map[i];
                        break;
                    }
                }
            }
        }
    }
    #endregion
}
