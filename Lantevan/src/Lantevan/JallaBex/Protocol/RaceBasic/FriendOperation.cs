/*
 * Four friend-list operation codes, numbered 0 through 3.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  public enum FriendOperation
  {
    AddFriend = 0,
    DeleteFriend = 1,
    ListFriends = 2,
    ListPending = 3,
  }
}
