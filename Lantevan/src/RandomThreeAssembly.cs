using UnityEngine;

public class RandomThreeAssembly : ThreeItemAssembly<RandomItemView>
{
    /// <summary>
    /// A row of random players is 800 by 150.
    /// </summary>
    public override Vector2 size
    {
        get
        {
            return new Vector2(800, 150);
        }
    }
}
