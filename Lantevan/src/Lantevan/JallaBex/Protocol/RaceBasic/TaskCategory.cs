/*
 * Lists task categories as integer codes, with Main fixed at 1.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum TaskCategory
  {
    Main = 1,
  }
}
