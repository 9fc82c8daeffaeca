/*
 * Type values for bind and unbind requests, sent as integers 0 to 2.
 */
namespace Lantevan.jallabex.protocol.Logon
{
  public enum BindType
  {
    Facebook = 0,
    GooglePlus = 1,
    GameCenter = 2,
  }
}
