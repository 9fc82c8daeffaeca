/*
 * Four distinct values, 0 to 3; Dollar, Dollor and Cash all share 0 and so compare equal.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum IAPType
  {
    Dollar = 0,
    Dollor = 0,
    Cash = 0,
    Gold = 1,
    ShadowCoin = 2,
    IapOffer = 3,
  }
}
