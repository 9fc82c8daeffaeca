/// <summary>
/// Tutorial avatar kinds, numbered implicitly from 0 in the order declared.
/// </summary>
public enum TutorialAvatarType
{
    Girl,
    Me,
    Uncle,
    NPC
}
