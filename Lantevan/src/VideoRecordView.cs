using UnityEngine;

/// <summary>
/// The race screen's video-record panel (a prefab part; its own controls do the work).
/// </summary>
public class VideoRecordView : MonoBehaviour
{
}
