/*
 * Names race kinds as integer values, from General 0 through Vs3 10.
 */
namespace Lantevan.Jallabex.Protocol.Race
{
  public enum RacingType
  {
    General = 0,
    RankRace = 1,
    Elimination = 2,
    DailyLadder = 3,
    SuperLadder = 4,
    PVP = 5,
    RandomRace = 6,
    Approach = 7,
    Trainning = 8,
    Tutorial = 9,
    Vs3 = 10,
  }
}
