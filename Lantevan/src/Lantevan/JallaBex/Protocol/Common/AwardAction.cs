/*
 * Lists five actions as named integer codes, numbered 0 to 4.
 */
namespace Lantevan.JallaBex.Protocol.Common
{
  public enum AwardAction
  {
    BindFacebook = 0,
    BindGameCenter = 1,
    BindGooglePlus = 2,
    RateGame = 3,
    FollowFacebook = 4,
  }
}
