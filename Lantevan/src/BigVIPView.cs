/*
 * Shows a large VIP badge with a level-number image; when the player is not VIP the badge is
 * greyed out and set to level 1.
 */
using UnityEngine;

public class BigVIPView : BaseMonoBehaviour
{
    public TextureRegion[] imagesLevelNumber;

    [SerializeField]
    private Sprite _level;

    public int level
    {
        set
        {
            // Levels start at 1, so level n uses imagesLevelNumber[n - 1]; 0, or a level past the
            // array length, is out of range.
            _level.SetImageRegion(imagesLevelNumber[value - 1]);
        }
    }

    public bool isVip
    {
        set
        {
            if (value)
            {
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _level.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
            else
            {
                sprite.ChangeShaderTo("DragRacing/GreyScale");
                _level.ChangeShaderTo("DragRacing/GreyScale");
                level = 1;
            }
        }
    }
}
