/*
 * Names three revenge states by the integer codes 0, 1 and 2.
 */
namespace Lantevan.Jallabex.Protocol.RaceGloryChallenge
{
  public enum RevengeStatus
  {
    NotRevenge = 0,
    HasRevenge = 1,
    CanNotRevenge = 2,
  }
}
