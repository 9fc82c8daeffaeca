/*
 * Maps seven proclaim kinds to fixed integer codes, zero through six.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum ProclaimType
  {
    Text = 0,
    CarDiscount = 1,
    Gift = 2,
    NewCar = 3,
    NewDecal = 4,
    Pay = 5,
    FirstPay = 6,
  }
}
