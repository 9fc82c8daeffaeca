/*
 * Kinds of IM message, sent as an I32 in IMMessage field 1.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum IMMessageType
  {
    CommonMessage = 0,
    TopicMesage = 1,
    RaceMessage = 2,
    GlobalMessage = 3,
  }
}
