/*
 * Error code values that ServerError carries as 32-bit wire integers.
 */
namespace Lantevan.Jallabex.Protocol.Error
{
  public enum ErrorCodes
  {
    None = 0,
    InternalError = 1,
    Killed = 2,
  }
}
