/*
 * Lets the opponent panel set a prop item's icon region and show or hide it. isEnable toggles the
 * whole GameObject, so a disabled item is not drawn at all.
 */
using UnityEngine;

public class PVPOpponentInfoPropItemView : MonoBehaviour {
    [SerializeField]
    private TextureRegion TextureBGEnable;
    [SerializeField]
    private TextureRegion TextureBGUnable;
    [SerializeField]
    private Sprite _bg;
    [SerializeField]
    private Sprite _icon;

    public TextureRegion icon
    {
        set
        {
			_icon.SetImageRegion(value);
        }
    }
    public bool isEnable
    {
        set
        {
            this.gameObject.SetActive(value);
        }
    }
}
