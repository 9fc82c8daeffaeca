/*
 * Names two values, WIN as 0 and LOSE as 1.
 */
namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  public enum CareerOperator
  {
    WIN = 0,
    LOSE = 1,
  }
}
