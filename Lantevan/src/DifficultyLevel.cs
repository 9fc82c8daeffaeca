/// <summary>
/// Career difficulty, 0 to 3; the info panels index their labels and bars by the value.
/// </summary>
public enum DifficultyLevel
{
    NORMAL = 0,
    CHALLENGE = 1,
    HARD = 2,
    EXTREME = 3
}
