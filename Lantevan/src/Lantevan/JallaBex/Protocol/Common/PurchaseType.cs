/*
 * Currency codes sent as integers; Dollar and Dollor share 0.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum PurchaseType
  {
    Dollar = 0,
    Dollor = 0,
    Gold = 1,
    IllegalCoin = 2,
    ClubScore = 3,
    Money = 4,
  }
}
