namespace Lantevan.Jallabex.Protocol.RaceCareer
{
  public enum CareerOperator
  {
  }
}
