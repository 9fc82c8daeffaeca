/*
 * Names two car components by integer value, with Fender at zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum CarComponent
  {
    Fender = 0,
    NitrousCore = 1,
  }
}
