/*
 * Kind of an AppMsg, sent as a 32-bit integer in field 2.
 */
namespace com.ft.protocol.transport
{
  public enum AppType
  {
    Info = 0,
    Request = 1,
    Response = 2,
  }
}
