/*
 * Names car statuses by integer value; Delivered is zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum CarStatus
  {
    Delivered = 0,
  }
}
