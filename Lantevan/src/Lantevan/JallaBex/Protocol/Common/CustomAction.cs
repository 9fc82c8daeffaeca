/*
 * Names two actions, GET as 0 and PUT as 1.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum CustomAction
  {
    GET = 0,
    PUT = 1,
  }
}
