using UnityEngine;

/// <summary>
/// A car's engine sound: follows the rpm of the Car on the same object until stopped.
/// </summary>
public class EngineSoundPlayer : MonoBehaviour
{
    public int engineIndex;
    public float volumeFactor = 1f;
    public float volume = 1f;

    private FmodEnginePlayer _player;
    private Car _car;

    void Start()
    {
        _player = new FmodEnginePlayer(engineIndex);
        _player.Start();
        _car = GetComponent<Car>();
        if (_car != null) _car.delegateEngineSpeedUpdated += OnEngineSpeedUpdated;
    }

    void Update()
    {
        _player.volumeFactor = volumeFactor;
        _player.SetVolume(volume);
    }

    void OnDestroy()
    {
        RemoveDelegate();
        if (_player != null) _player.Destroy();
    }

    private void OnEngineSpeedUpdated(SpeedHelper speedHelper)
    {
        _player.SetEngineSpeed(speedHelper.engineSpeed);
    }

    /// <summary>
    /// Stops following the car; the sound keeps its last rpm.
    /// </summary>
    public void RemoveDelegate()
    {
        if (_car != null) _car.delegateEngineSpeedUpdated -= OnEngineSpeedUpdated;
    }

    public void Stop()
    {
        if (_player != null) _player.Stop();
    }
}
