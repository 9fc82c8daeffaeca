/*
 * Picks one of three fixed tint colors for the icon's mesh from a performance fraction, and builds
 * the icon by instantiating a UI prefab.
 */
using UnityEngine;

/// <summary>
///     this control car lib icon car component .
///     R G W
///     249, 83, 83
///     255, 122, 33
///     21, 236, 77
/// </summary>
public class CarRepairIconView : BaseMonoBehaviour
{
    /// <summary>
    /// Channels are 0–255 values divided by 255 to fit Unity's 0–1 Color range.
    /// </summary>
    private Color[] _colors = new[]
    {
        new Color(249.0f/255.0f, 83.0f/255.0f, 83.0f/255.0f),
        new Color(255.0f/255.0f, 122.0f/255.0f, 33.0f/255.0f),
        new Color(21.0f/255.0f, 236.0f/255.0f, 77.0f/255.0f)
    };

    /// <summary>
    /// Write-only. Bands are checked from low to high: 0.3 uses index 0, 0.45 uses index 1 and 0.9
    /// uses index 2, while 1.0 or above keeps the current color.
    /// </summary>
    public float performancePercent
    {
        set
        {
            if (value <= 0.3f)
            {
                sprite.meshWrapper.Color = _colors[0];
            }
            else if (value < 0.6f)
            {
                sprite.meshWrapper.Color = _colors[1];
            }
            else if (value < 1.0f)
            {
                sprite.meshWrapper.Color = _colors[2];
            }
        }
    }

    public static CarRepairIconView Load()
    {
        // The prefab root must be a GameObject that carries this component, or the method returns
        // null.
        var loaded = Instantiate(UIPrefabManager.Load("Commons/CarRepairingIcon")) as GameObject;
        return loaded.GetComponent<CarRepairIconView>();
    }
}
