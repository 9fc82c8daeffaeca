/*
 * A soft key that shows an icon and a label, both found among its child objects when it wakes.
 */
using UnityEngine;

public class SoftKeyView : BaseMonoBehaviour
{
    #region Variables
    private Sprite _icon;
    private NativeTextSprite _label;
    private TextureRegion _normal;
    private TextureRegion _selected;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        // Needs children named "Icon" and "Label"; Initialize fails if called before Awake has
        // run.
        _icon = transform.Find("Icon").GetComponent<Sprite>();
        _label = transform.Find("Label").GetComponent<NativeTextSprite>();
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Returns this so creation and setup can be chained.
    /// </summary>
    public SoftKeyView Initialize(TextureRegion icon, string labelText)
    {
        _icon.SetImageRegion(icon);
        _label.text = labelText.ToString();
        return this;
    }
    #endregion
}
