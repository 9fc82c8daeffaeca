/*
 * Names a car's assembly parts by integer value, from Body at zero.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum CarAssembly
  {
    Body = 0,
    Engine = 1,
    Turbo = 2,
    Intake = 3,
    Nitro = 4,
    GearBox = 5,
    Tires = 6,
    HighSpeedTires = 6,
  }
}
