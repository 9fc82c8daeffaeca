/// <summary>
/// Three states a career NPC can be in: locked, unlocked or completed.
/// </summary>
public enum CareerNPCState
{
    LOCK,
    UNLOCK,
    Compelete
}
