/*
 * Names five tool kinds, each with a fixed integer value from 0 to 4.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum ToolType
  {
    ECU = 0,
    NitroCapacity = 1,
    NitroCount = 2,
    Wheel = 3,
    Fuel = 4,
  }
}
