/// <summary>
/// Kinds of car grid; Common is the only value.
/// </summary>
public enum CarGridType
{
    Common
}
