/*
 * Three-item row of MyCarItem entries, reporting a size of 800 by 180.
 */
using UnityEngine;

public class MyCarsThreeAssembly : ThreeItemAssembly<MyCarItem>
{
    public override Vector2 size
    {
        get
        {
            return new Vector2(800, 180);
        }
    }
}
