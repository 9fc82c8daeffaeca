using UnityEngine;

/// <summary>
/// Has no members; it only marks the panel object in the scene.
/// </summary>
public class RequestPanelView : MonoBehaviour
{
	
}
