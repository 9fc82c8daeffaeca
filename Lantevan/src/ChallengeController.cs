using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceChallenge;

/// <summary>
/// Challenges between players, by friends and by strangers: the server's lists of who can be
/// challenged, who challenged the player and whom the player is waiting on, the finished
/// challenges, and the pushes that add to them. A challenge is a race against the other player's
/// equipped car; its result goes to the server afterwards.
/// </summary>
public class ChallengeController
{
	private static List<SimpleChallegeBean> _friendDefense = new List<SimpleChallegeBean>();
	private static List<SimpleChallegeBean> _friendFight = new List<SimpleChallegeBean>();
	private static List<SimpleChallegeBean> _friendIdle = new List<SimpleChallegeBean>();
	private static List<SimpleChallegeBean> _randomDefense = new List<SimpleChallegeBean>();
	private static List<SimpleChallegeBean> _randomIdle = new List<SimpleChallegeBean>();
	private static List<ChallengeDetail> _friendHistory = new List<ChallengeDetail>();
	private static List<ChallengeDetail> _randomHistory = new List<ChallengeDetail>();
	private static Dictionary<string, DateTime> _endTimes = new Dictionary<string, DateTime>();
	private static bool _isChallengeMode;

	/// <summary>
	/// Challenges the player may still send today, to strangers and to friends.
	/// </summary>
	public static int opponentLeft { get; private set; }
	public static int friendOpponentLeft { get; private set; }
	/// <summary>
	/// Points a won challenge brings, against strangers and against friends.
	/// </summary>
	public static int playerPointAward { get; private set; }
	public static int friendPointAward { get; private set; }

	/// <summary>
	/// True while the player races to send a challenge; false while answering one.
	/// </summary>
	public static bool isChallengeMode
	{
		get { return _isChallengeMode; }
	}

	public static IEnumerable<SimpleChallegeBean> GetFriendDefenseIterator() { return _friendDefense; }
	public static IEnumerable<SimpleChallegeBean> GetFriendFightIterator() { return _friendFight; }
	public static IEnumerable<SimpleChallegeBean> GetFriendIdleIterator() { return _friendIdle; }
	public static IEnumerable<SimpleChallegeBean> GetRandomDefenseIterator() { return _randomDefense; }
	public static IEnumerable<SimpleChallegeBean> GetRandomIdleIterator() { return _randomIdle; }
	public static IEnumerable<ChallengeDetail> GetFriendHistroy() { return _friendHistory; }
	public static IEnumerable<ChallengeDetail> GetRandomHistory() { return _randomHistory; }

	public static void RequestList(Action onDone)
	{
		DRNetwork.RequestChallengeList((RspChallengeList rsp) =>
		{
			_friendDefense = rsp.FriendDefense ?? new List<SimpleChallegeBean>();
			_friendFight = rsp.FriendFight ?? new List<SimpleChallegeBean>();
			_friendIdle = rsp.FriendIdle ?? new List<SimpleChallegeBean>();
			_randomDefense = rsp.RandomDefense ?? new List<SimpleChallegeBean>();
			_randomIdle = rsp.RandomIdle ?? new List<SimpleChallegeBean>();
			_friendHistory = rsp.FriendHistory ?? new List<ChallengeDetail>();
			_randomHistory = rsp.RandomHistory ?? new List<ChallengeDetail>();
			opponentLeft = rsp.OpponentLeft;
			friendOpponentLeft = rsp.FriendOpponentLeft;
			playerPointAward = rsp.PlayerPointAward;
			friendPointAward = rsp.FriendPointAward;
			_endTimes.Clear();
			if (rsp.RestTimes != null)
			{
				foreach (KeyValuePair<string, int> pair in rsp.RestTimes)
				{
					_endTimes[pair.Key] = DateTime.Now.AddSeconds(pair.Value);
				}
			}
			if (onDone != null) onDone();
		});
	}

	/// <summary>
	/// Time left to answer a challenge; zero when it is unknown or over.
	/// </summary>
	public static TimeSpan GetRestTime(string challengeID)
	{
		DateTime end;
		if (!_endTimes.TryGetValue(challengeID, out end) || end < DateTime.Now)
		{
			return TimeSpan.Zero;
		}
		return end - DateTime.Now;
	}

	private static bool IsFriend(int userID)
	{
		return SocialController.FindFriendByUserID(userID) != null;
	}

	#region pushes

	public static void PublishNewChallenge(SimpleChallegeBean bean)
	{
		(IsFriend(bean.userId) ? _friendDefense : _randomDefense).Add(bean);
	}

	/// <summary>
	/// A challenge the player sent has been answered.
	/// </summary>
	public static void PublishChallengeResult(ChallengeDetail detail)
	{
		int oppID = detail.targetAvatar != null ? detail.targetAvatar.playerId : 0;
		_friendFight.RemoveAll(bean => bean.userId == oppID);
		(IsFriend(oppID) ? _friendHistory : _randomHistory).Insert(0, detail);
	}

	#endregion

	#region races

	public static void FightTo(int userID, int carID, bool isFriend)
	{
		_isChallengeMode = true;
		RaceAgainst(userID);
	}

	public static void DefendTo(SimpleChallegeBean challenger)
	{
		_isChallengeMode = false;
		RaceAgainst(challenger.userId);
	}

	/// <summary>
	/// Races the player's equipped car against the other player's, driven by the computer.
	/// </summary>
	private static void RaceAgainst(int userID)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestOtherGarage(userID, rsp =>
		{
			DialogManager.HideNetworking();
			RacingLoadSetting setting = new RacingLoadSetting(RacingType.General, false, RacingLen.ForthMile, new AISetting());
			setting.myCarProfile = UserProfile.equipedCar;
			setting.oppCarProfile = new CarProfile(rsp.EquipedCar, true);
			setting.myInfo = PlayerInfo.FromCurrentUserProfile();
			SceneController.ToScene(SceneController.Type.RaceNight, setting);
		});
	}

	/// <summary>
	/// After the race: the challenge goes out and waits for the other player's answer.
	/// </summary>
	public static void SendChallenge(int userID, int revengeCount)
	{
		DRNetwork.RequestNewChallenge(userID, revengeCount, (RspNewChallenge rsp) =>
		{
			SimpleChallegeBean bean = _friendIdle.Find(b => b.userId == userID) ?? _randomIdle.Find(b => b.userId == userID);
			_friendIdle.RemoveAll(b => b.userId == userID);
			_randomIdle.RemoveAll(b => b.userId == userID);
			if (IsFriend(userID))
			{
				if (bean != null) _friendFight.Add(bean);
				friendOpponentLeft--;
			}
			else
			{
				opponentLeft--;
			}
		});
	}

	/// <summary>
	/// After the race: answers the challenge; onDone gets the settled challenge.
	/// </summary>
	public static void ReplyChallenge(int userID, int revengeCount, Action<ChallengeDetail> onDone)
	{
		DRNetwork.RequestNewChallenge(userID, revengeCount, (RspNewChallenge rsp) =>
		{
			bool friend = IsFriend(userID);
			(friend ? _friendDefense : _randomDefense).RemoveAll(b => b.userId == userID);
			(friend ? _friendHistory : _randomHistory).Insert(0, rsp.Detail);
			onDone(rsp.Detail);
		});
	}

	/// <summary>
	/// Plays a finished challenge again from its recording.
	/// </summary>
	public static void ToReplay(ChallengeDetail detail)
	{
		RacingLoadSetting setting = new RacingLoadSetting(RacingType.General, true, RacingLen.ForthMile);
		setting.oppReplay = CarReplay.From(StorageManager.binaryToTBase<CarReplayData>(detail.animationData));
		setting.myCarProfile = UserProfile.equipedCar;
		setting.myInfo = PlayerInfo.FromCurrentUserProfile();
		SceneController.ToScene(SceneController.Type.RaceNight, setting);
	}

	/// <summary>
	/// Shows how a finished challenge went.
	/// </summary>
	public static void OpenHistory(ChallengeDetail detail)
	{
		ChallengeResultDialog dialog = DialogManager.LoadDialog<ChallengeResultDialog>();
		dialog.isMeWin = detail.myResult == MathResult.WIN;
		dialog.dollar = detail.myReward != null ? detail.myReward.cash : 0;
		dialog.glory = detail.myReward != null ? detail.myReward.glory : 0;
		dialog.isReplayBtnTouchable = detail.animationData != null;
		dialog.SetReplayEvent(() =>
		{
			dialog.Hide();
			ToReplay(detail);
		});
		dialog.SetCloseEvent(dialog.Hide);
		dialog.Show();
	}

	#endregion
}
