/*
 * Lists the tool kinds, which go on the wire as their 32-bit integer values.
 */
namespace Lantevan.Jallabex.Protocol.RaceVs3
{
  public enum Vs3ToolType
  {
    ECU = 0,
    NitroCapacity = 1,
    NitroCount = 2,
    Wheel = 3,
    Fuel = 4,
    DoublePoint = 5,
    Sheild = 6,
  }
}
