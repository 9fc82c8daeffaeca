/*
 * Names the kinds of bag item by integer value, starting at zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum BagItemType
  {
    Component = 0,
    Chest = 1,
    PartPack = 2,
    RandomPack = 3,
  }
}
