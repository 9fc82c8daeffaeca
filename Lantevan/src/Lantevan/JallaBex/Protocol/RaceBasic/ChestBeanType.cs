/*
 * Names chest content kinds, numbered from one; ChestBean reads and writes them as I32.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum ChestBeanType
  {
    Gold = 1,
    Component = 2,
    PartPack = 3,
    RandomPack = 4,
  }
}
