/*
 * Names thirteen award kinds as integer codes 0 to 12, from Dollor through All.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum AwardType
  {
    Dollor = 0,
    Gold = 1,
    IllegalCoin = 2,
    Point = 3,
    Chest = 4,
    CarComponent = 5,
    PartPack = 6,
    RandPack = 7,
    Glory = 8,
    Reputation = 9,
    Coin = 10,
    CarDiscount = 11,
    All = 12,
  }
}
