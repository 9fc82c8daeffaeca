using UnityEngine;

/// <summary>
/// Shakes the camera slightly around where it stood when the jitter started, like an idling
/// engine at the start line.
/// </summary>
public class CameraJitter : MonoBehaviour
{
    public float amplitude = 0.02f;

    private bool _isJittering;
    private Vector3 _origin;

    public void StartJitter()
    {
        if (_isJittering) return;
        _origin = transform.localPosition;
        _isJittering = true;
    }

    public void StopJitter()
    {
        if (!_isJittering) return;
        _isJittering = false;
        transform.localPosition = _origin;
    }

    /// <summary>
    /// Forgets the jitter without moving the camera back, for when the camera is placed anew.
    /// </summary>
    public void Reset()
    {
        _isJittering = false;
    }

    void LateUpdate()
    {
        if (!_isJittering) return;
        transform.localPosition = _origin + new Vector3(Random.Range(-amplitude, amplitude), Random.Range(-amplitude, amplitude), 0);
    }
}
