/// <summary>
/// One engine sound of the FMOD engine bank, driven by rpm. The machine has no FMOD runtime, so
/// the player keeps the parameters it would hand to the sound event.
/// </summary>
public class FmodEnginePlayer
{
    private float _volume = 1f;

    public FmodEnginePlayer(int engineIndex)
    {
        this.engineIndex = engineIndex;
    }

    public int engineIndex { get; private set; }

    public bool isPlaying { get; private set; }

    public bool isDestroyed { get; private set; }

    public float engineSpeed { get; private set; }

    /// <summary>
    /// Scales every volume set afterwards.
    /// </summary>
    public float volumeFactor = 1f;

    public void Start()
    {
        if (!isDestroyed) isPlaying = true;
    }

    public void Stop()
    {
        isPlaying = false;
    }

    public void Destroy()
    {
        isPlaying = false;
        isDestroyed = true;
    }

    public void SetEngineSpeed(float rpm)
    {
        engineSpeed = rpm;
    }

    public void SetVolume(float value)
    {
        _volume = value;
    }
}
