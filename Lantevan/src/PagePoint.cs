/*
 * A page indicator dot whose isSelected setter shows imageGreen when true and imageGrey when
 * false.
 */
using UnityEngine;

public class PagePoint : BaseMonoBehaviour
{
    public TextureRegion imageGrey;
    public TextureRegion imageGreen;

    public bool isSelected
    {
        set
        {
            sprite.SetImageRegion(value ? imageGreen : imageGrey);
        }
    }
}
