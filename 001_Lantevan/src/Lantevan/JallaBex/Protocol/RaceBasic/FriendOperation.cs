namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum FriendOperation
  {
    AddFriend = 0,
  }
}
