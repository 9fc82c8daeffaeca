/*
 * Report categories, sent by ReqImpeach as its i32 field 1; Unknown is 0.
 */
namespace Lantevan.Jallabex.Protocol.Manage
{
  public enum ImpeachType
  {
    Unknown = 0,
    UserName = 1,
    Avatar = 2,
    GuildTalk = 3,
  }
}
