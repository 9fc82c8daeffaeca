/*
 * Three-item row holding any MonoBehaviour, reporting a size of 800 by 150.
 */
using UnityEngine;

public class FriendThreeAssembly : ThreeItemAssembly<MonoBehaviour>
{
    public override Vector2 size
    {
        get
        {
            return new Vector2(800, 150);
        }
    }
}
