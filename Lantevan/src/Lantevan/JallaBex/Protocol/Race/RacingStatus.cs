/*
 * Integer status codes, from Unknown at 0 through Exit at 8, in declared order.
 */
namespace Lantevan.Jallabex.Protocol.Race
{
  public enum RacingStatus
  {
    Unknown = 0,
    NotStart = 1,
    Joining = 2,
    Enter = 3,
    Racing = 4,
    Awarding = 5,
    ToAward = 6,
    Frozen = 7,
    Exit = 8,
  }
}
