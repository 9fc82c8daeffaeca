using UnityEngine;

/// <summary>
/// The black shop's message box on the panel. Nothing drives it from code yet, so it has no
/// members; it only marks the object on the prefab.
/// </summary>
public class BlackShopMsgView : MonoBehaviour
{
}
