/*
 * Displays one material slot in the upgrade panel. The status setter swaps the icon and indicator
 * between a normal and a greyscale shader, picks which frame is shown, and stores the value for
 * callers such as CheckAllMaterialAvailable. The level setter tints both frames from a five-entry
 * palette. Clicks reach the action given to SetTouchEvent, and the selection frame is hidden on
 * Awake.
 */
using UnityEngine;

public class MaterialUpgradeMaterialItemView : MonoBehaviour
{
    public enum Status
    {
        Equiped = 0,
        CanBeEquiped = 1,
        CanNotBeEquiped = 2
    }

    [SerializeField]
    private Sprite _bg;

    [SerializeField]
    private Sprite _frameUnEquiped;

    [SerializeField]
    private Sprite _frameEquiped;

    [SerializeField]
    private Sprite _icon;

    [SerializeField]
    private TouchableObject _touch;

    [SerializeField]
    private Sprite _frameSelected;

    [SerializeField]
    private Sprite _canBeEquipedIcon;

    private Status _status;

    /// <summary>
    /// Frame tints, indexed by the clamped level 0 to 4.
    /// </summary>
    private Color[] _colors = new Color[]
    {
        new Color(0xe4 / 255f, 0xe4 / 255f, 0xe4 / 255f, 1f),
        new Color(0x73 / 255f, 0xee / 255f, 0xa7 / 255f, 1f),
        new Color(0x52 / 255f, 0xc3 / 255f, 0xf8 / 255f, 1f),
        new Color(0xd0 / 255f, 0x70 / 255f, 0xd9 / 255f, 1f),
        new Color(0xe1 / 255f, 0xa3 / 255f, 0x6c / 255f, 1f)
    };

    void Awake()
    {
        _touch.SetDownEvent( () =>
        {
            return true;
        });
        // Slots start unselected.
        isSelected = false;
    }

    public int level
    {
        set
        {
            // Clamped to 0..4 so the palette index stays in range. The panel may pass level 5 or
            // more, which takes colour 4, while negative values take colour 0.
            if ( value < 0 )
            {
                value = 0;
            }else if ( value > 4 )
            {
                value = 4;
            }
            _frameUnEquiped.meshWrapper.Color = _colors[value];
            _frameEquiped.meshWrapper.Color = _colors[value];
        }
    }

    public TextureRegion icon
    {
        set
        {
            _icon.SetImageRegion(value);
        }
    }

    public void SetTouchEvent(System.Action action)
    {
        _touch.SetClickEvent( () =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    public Status status
    {
        get
        {
            return _status;
        }
        set
        {
            // Equiped shows the icon in full colour with the equipped frame and no indicator. Both
            // other states grey out the icon at half alpha over the unequipped frame; they differ
            // only in whether the indicator uses the normal shader or the greyscale one.
            switch ( value )
            {
                case Status.Equiped:
                    _icon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    _icon.meshWrapper.Color = Color.white;
                    _frameUnEquiped.gameObject.SetActive(false);
                    _frameEquiped.gameObject.SetActive(true);
                    _canBeEquipedIcon.gameObject.SetActive(false);
                    break;
                case Status.CanBeEquiped:
                    _icon.ChangeShaderTo("DragRacing/GreyScale");
                    _icon.meshWrapper.Color = new Color(0x42 / 255f, 0x42 / 255f, 0x42 / 255f, 0.5f);
                    _frameUnEquiped.gameObject.SetActive(true);
                    _frameEquiped.gameObject.SetActive(false);
                    _canBeEquipedIcon.gameObject.SetActive(true);
                    _canBeEquipedIcon.meshWrapper.Color = Color.white;
                    _canBeEquipedIcon.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    break;
                case Status.CanNotBeEquiped:
                    _icon.ChangeShaderTo("DragRacing/GreyScale");
                    _icon.meshWrapper.Color = new Color(0x42 / 255f, 0x42 / 255f, 0x42 / 255f, 0.5f);
                    _frameUnEquiped.gameObject.SetActive(true);
                    _frameEquiped.gameObject.SetActive(false);
                    _canBeEquipedIcon.gameObject.SetActive(true);
                    _canBeEquipedIcon.ChangeShaderTo("DragRacing/GreyScale");
                    _canBeEquipedIcon.meshWrapper.Color = Color.white;
                    break;
                // An unlisted value leaves the visuals as they were, but it is still stored below.
                default:
                    break;
            }
            _status = value;
        }
    }

    /// <summary>
    /// Puts both frames back on the normal unlit shader.
    /// </summary>
    public void ResetShader()
    {
        _frameEquiped.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
        _frameUnEquiped.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
    }

    public bool isSelected
    {
        set
        {
            _frameSelected.gameObject.SetActive(value);
        }
    }
}
