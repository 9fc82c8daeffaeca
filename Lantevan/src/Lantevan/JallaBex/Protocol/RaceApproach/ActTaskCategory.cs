/*
 * Gives two task categories integer codes; no member equals zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceApproach
{
  public enum ActTaskCategory
  {
    Logon = 1,
    ChargeAll = 2,
  }
}
