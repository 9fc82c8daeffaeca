/*
 * Sets an avatar slot's icon, clipped name, fuel pips and greyed state through write-only
 * properties.
 */
using UnityEngine;

public class TrainingAvatarView : MonoBehaviour
{
    public TextureRegion fuelBlueImage;
    public TextureRegion fuelEmptyImage;
    [SerializeField]
    private Sprite iconSprite;
    [SerializeField]
    private NativeTextSprite nameLabel;
    [SerializeField]
    private Sprite[] fuelSprites;

    public int FuelCount
    {
        set
        {
            // Pips below value turn blue and the rest empty: with four pips and value 2, pips 0
            // and 1 are blue; 0 or less empties all, and any value at or above the pip count fills
            // all.
            for (int i = 0; i < fuelSprites.Length; i++)
            {
                Sprite fuel = fuelSprites[i];
                fuel.SetImageRegion(i < value ? fuelBlueImage : fuelEmptyImage);
            }
        }
    }

    public string Nickeyname
    {
        set
        {
            // Text beyond 125 units of width is clipped.
            nameLabel.SetClipTextWithLimitWidth(value, 125f);
        }
    }

    public TextureRegion Icon
    {
        set
        {
            iconSprite.SetImageRegion(value);
        }
    }

    public bool ShowNickName
    {
        set
        {
            nameLabel.gameObject.SetActive(value);
        }
    }

    public bool IsGray
    {
        set
        {
            // Greying swaps the icon's shader, and false restores the regular transparent one.
            if (value)
            {
                iconSprite.ChangeShaderTo("DragRacing/GreyScale");
            }
            else
            {
                iconSprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            }
        }
    }
}
