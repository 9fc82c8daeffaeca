/*
 * Registers a down-event handler on the required TouchableObject that always returns true.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class TouchIntercepter : BaseMonoBehaviour
{
    void Awake()
    {
        touchableObject.SetDownEvent(() => true);
    }
}
