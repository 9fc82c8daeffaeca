/*
 * Sets a per-icon decoration image chosen by IconType and hides it for the free-gold icon.
 */
using UnityEngine;

public class MenuBottomIconSnowView : BaseMonoBehaviour
{
    [SerializeField]
    TextureRegion[] _snowIcons;
    [SerializeField]
    Sprite _snowIcon;

    public void SetType(MenuBottomPanelItemView.IconType type)
    {
        _snowIcon.gameObject.SetActive(type != MenuBottomPanelItemView.IconType.FreeGoldIcon);
        // The IconType's integer value indexes _snowIcons, so the array needs an entry at each
        // value passed in.
        _snowIcon.SetImageRegion(_snowIcons[(int)type]);
    }
}
