using System;
using UnityEngine;

/// <summary>
/// The radar sweep of the PVP search: once scanning, it reports the sweep's progress across the
/// panel (0 to 1) each frame, taking sweepTime seconds a pass; at the far edge it starts over and
/// reports a reset.
/// </summary>
public class PVPScan : MonoBehaviour
{
    public float sweepTime = 2f;

    public event Action<float> delegateOnOffsetChange;
    public event Action delegateOnOffsetReset;

    private bool _isScanning;
    private float _progress;

    public void Scan()
    {
        _isScanning = true;
    }

    public void Reset()
    {
        _isScanning = false;
        _progress = 0;
    }

    void Update()
    {
        if (!_isScanning) return;
        _progress += Time.deltaTime / sweepTime;
        if (_progress >= 1)
        {
            _progress -= 1;
            if (delegateOnOffsetReset != null) delegateOnOffsetReset();
        }
        if (delegateOnOffsetChange != null) delegateOnOffsetChange(_progress);
    }
}
