/// <summary>
/// Which loading screen covers a scene change.
/// </summary>
public enum SceneLoadType
{
    Scene,
    Boot,
    Story,
    Black
}
