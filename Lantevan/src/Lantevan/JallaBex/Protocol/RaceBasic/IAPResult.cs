/*
 * Lists the purchase result states; Invalid is 0, the enum's default value.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum IAPResult
  {
    Invalid = 0,
    PurchasedNotConsumed = 1,
    PurchasedAndConsumed = 2,
  }
}
