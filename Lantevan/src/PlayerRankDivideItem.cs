/*
 * A container item with a fixed 768 by 62 size that can destroy its own GameObject at once.
 */
using UnityEngine;

public class PlayerRankDivideItem : UIContainerItem
{
    public override Vector2 size
    {
        get { return new Vector2(768, 62); }
    }

    public void DestroySelf()
    {
        DestroyImmediate(gameObject);
    }
}
