/*
 * Named integer result codes, from UNKNOWN at 0 through DISCONNECT at 5.
 */
namespace Lantevan.Jallabex.Protocol.Race
{
  public enum MathResult
  {
    UNKNOWN = 0,
    SUBMITTED = 1,
    WIN = 2,
    LOST = 3,
    GIVEUP = 4,
    DISCONNECT = 5,
  }
}
