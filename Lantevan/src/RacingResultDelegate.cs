using System;

/// <summary>
/// Passed with a race result to the processing handlers; onNext runs when the player leaves the
/// result screen.
/// </summary>
public class RacingResultDelegate
{
    public Action onNext;
}
