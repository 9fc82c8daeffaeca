/// <summary>
/// The outcome of one 3v3 round, Unkown until it is decided.
/// </summary>
public enum Race3v3RoundResult
{
    Unkown,
    Win,
    Lose
}
