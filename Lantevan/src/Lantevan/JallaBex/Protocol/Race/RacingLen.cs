/*
 * Race length values; RacingInfoHeader reads and writes them as 32-bit integers.
 */
namespace Lantevan.Jallabex.Protocol.Race
{
  public enum RacingLen
  {
    ForthMile = 0,
    HalfMile = 1,
  }
}
