/// <summary>
/// The new player's forced tutorial, in play order: TutorialData.NextStep moves to the next value.
/// </summary>
public enum TutorialForceStep
{
    Null,
    Story,
    FirstRace,
    SelectCar,
    CareerEntry,
    Career,
    Over
}
