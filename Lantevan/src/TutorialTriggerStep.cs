/// <summary>
/// One-off hints. TutorialData saves the completed ones to the server as these int values, so
/// members keep their values once released.
/// </summary>
public enum TutorialTriggerStep
{
    UpgradeCarFirst,
    UpgradeCarSecond,
    UpgradeCar,
    UpgradeT2Car,
    UseNitrous,
    AjustCar,
    MaterialGet,
    MainTask,
    DailyTask,
    TrainningRaceEntry,
    RandomRace,
    TasteRace,
    ChangeCity,
    PersonalRankEnter,
    ReputationEnter,
    DollarRankRace,
    GoldRankRace,
    MaterialRankRace,
    EliminationRace,
    PVP,
    BlackShop,
    ClubOpen,
    ClubHelp,
    ClubRank,
    Race3v3,
    Race3v3UpgradeCar,
    Race3v3OrderCar,
    Race3v3BuyTool,
    Race3v3Rank
}
