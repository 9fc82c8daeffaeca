using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// The signed-in player: identity, currencies, experience, reputation per tier, fuel, VIP state
/// and one-off flags. Init fills it from the init data; responses then overwrite single values,
/// and each setter tells its listeners.
/// </summary>
public class UserProfile
{
	#region events
	public static event Action<int> delegateGoldUpdated;
	public static event Action<int> delegateDollorUpdated;
	public static event Action<int> delegateOnBlackCoinUpdate;
	public static event Action<int> delegateOnLevelInit;
	public static event Action<int> delegateOnExpInit;
	public static event Action<int> delegateOnExpUpdate;
	public static event Action<ReputationLevel> onReputationLevelUpdate;
	public static event Action<int> delegateOnPhysicalStrengthChanged;
	public static event Action<int> delegateOnFuelCapacityInit;
	public static event Action<int> delegateOnVIPLevelUpdate;
	public static event Action<TimeSpan> delegateOnVIPEndTimeUpdate;
	public static event Action<int> delegateOnAvatarChange;
	public static event Action<string> delegateOnNameChange;
	public static event Action<int> onTierUpdate;
	#endregion

	private static int _userId;
	private static string _displayName = string.Empty;
	private static int _avatarId;
	private static string _avatarURL;
	private static int _customAvatarCount;
	private static string _country = string.Empty;

	private static int _gold;
	private static int _dollor;
	private static int _blackCoin;
	private static int _clubDevoteCoin;
	private static int _exp;
	private static int _glory;
	private static List<int> _reputations = new List<int>();
	private static int _currentTier;

	private static int _fuel;
	private static int _fuelCapacity = GameConstant.DefaultOilPoints;
	private static int _fuelRecoverSeconds;
	private static DateTime _nextFuelTime = DateTime.Now;

	private static int _vipLevel;
	private static int _vipExp;
	private static VIPFavour _vipFavour = new VIPFavour();
	private static DateTime _vipEndTime = DateTime.Now;

	private static Achievement _achievement = new Achievement();
	private static UserLadderUpAward _userLadderAwardData;
	private static HashSet<AwardAction> _awardActions = new HashSet<AwardAction>();

	public static int keepLoginDay;
	public static bool isLoginRewardCollected;
	public static bool isPaidUser;
	public static bool IsAdClosed;
	public static string redeemCode;

	// Training progress, filled by the training screens.
	public static int TrainingLeagueId;
	public static int TrainingGroupId;
	public static int CurrentNpcId;

	// Chat badges and ranks of the world-map chat and the challenge result; no response of this
	// version fills them.
	public static int Badge;
	public static int ToptenBadge;
	public static int Rank;
	public static int finalRank;

	public static void Init(ResponseInit init)
	{
		UserInfo user = init.User;
		_userId = user.UserId;
		_displayName = user.Name;
		_avatarId = user.AvatarId;
		_avatarURL = user.AvatarUrl;
		_customAvatarCount = user.CustomAvatarCount;
		_country = user.Country;

		_gold = user.Gold;
		_dollor = user.Dollar;
		_blackCoin = user.IllegalCoin;
		_clubDevoteCoin = user.ClubScore;
		_exp = user.Exp;
		_glory = user.Glory;
		_reputations = user.Reputation ?? new List<int>();

		_vipLevel = user.VIPLevel;
		_vipExp = user.VipExp;
		_vipFavour = user.VipFavour ?? new VIPFavour();
		_favour = new Favour(_vipFavour);
		_vipEndTime = DateTime.Now + TimeSpan.FromSeconds(user.VipRemainSeconds);
		_fuelCapacity = GameConstant.DefaultOilPoints + _vipFavour.Gas;

		_fuel = user.Power;
		_fuelRecoverSeconds = init.OilRecoverPeriod;
		_nextFuelTime = DateTime.Now + TimeSpan.FromSeconds(init.OilRemainRecoverTime);

		_achievement = user.Achievement ?? new Achievement();
		_awardActions = user.AwardActions != null ? new HashSet<AwardAction>(user.AwardActions) : new HashSet<AwardAction>();
		keepLoginDay = user.KeepLoginDay;
		isLoginRewardCollected = user.LoginRewardCollected;
		isPaidUser = user.PaidUser;
		IsAdClosed = user.AdClosed;
		_userLadderAwardData = init.LadderAward;
		redeemCode = null;

		// The city shown first is the highest tier the player owns a car in.
		_currentTier = 0;
		for (int tier = 5; tier > 0; tier--)
		{
			if (GarageProfile.HasCarInTier(tier))
			{
				_currentTier = tier;
				break;
			}
		}

		if (delegateOnLevelInit != null) delegateOnLevelInit(level);
		if (delegateOnExpInit != null) delegateOnExpInit(_exp);
		if (delegateOnFuelCapacityInit != null) delegateOnFuelCapacityInit(_fuelCapacity);
		if (delegateGoldUpdated != null) delegateGoldUpdated(_gold);
		if (delegateDollorUpdated != null) delegateDollorUpdated(_dollor);
		if (delegateOnBlackCoinUpdate != null) delegateOnBlackCoinUpdate(_blackCoin);
	}

	#region identity
	public static int userId { get { return _userId; } }
	public static int UserId { get { return _userId; } }
	public static int UID { get { return _userId; } }
	public static int ID { get { return _userId; } }
	public static int pid { get { return _userId; } }
	public static int playerId { get { return _userId; } }

	public static string displayName
	{
		get { return _displayName; }
		set
		{
			_displayName = value;
			if (delegateOnNameChange != null) delegateOnNameChange(value);
		}
	}

	public static string playerName
	{
		get { return displayName; }
		set { displayName = value; }
	}

	/// <summary>
	/// A built-in avatar's index, or -1 for the uploaded picture at avatarURL.
	/// </summary>
	public static int avatarId
	{
		get { return _avatarId; }
		set
		{
			_avatarId = value;
			ForceNotifyAvatarChange();
		}
	}

	public static int avater_id
	{
		get { return avatarId; }
		set { avatarId = value; }
	}

	public static void ForceNotifyAvatarChange()
	{
		if (delegateOnAvatarChange != null) delegateOnAvatarChange(_avatarId);
	}

	public static string avatarURL
	{
		get { return _avatarURL; }
		set { _avatarURL = value; }
	}
	public static string avatarUrl { get { return _avatarURL; } }

	/// <summary>
	/// Uploads of a custom picture the player may still make without paying.
	/// </summary>
	public static int customAvatarCount { get { return _customAvatarCount; } }

	public static string country { get { return _country; } }
	#endregion

	#region currencies
	public static int gold
	{
		get { return _gold; }
		set
		{
			_gold = value;
			if (delegateGoldUpdated != null) delegateGoldUpdated(value);
		}
	}

	public static int Gold { get { return gold; } set { gold = value; } }
	public static int TotalGold { set { gold = value; } }
	public static int finalTotalGems { get { return gold; } }

	public static int dollor
	{
		get { return _dollor; }
		set
		{
			_dollor = value;
			if (delegateDollorUpdated != null) delegateDollorUpdated(value);
		}
	}

	public static int cash { get { return dollor; } set { dollor = value; } }
	public static int TotalCash { set { dollor = value; } }

	public static int blackCoin
	{
		get { return _blackCoin; }
		set
		{
			_blackCoin = value;
			if (delegateOnBlackCoinUpdate != null) delegateOnBlackCoinUpdate(value);
		}
	}

	public static int coin { get { return blackCoin; } set { blackCoin = value; } }

	/// <summary>
	/// The player's own club score, spent on VIP packages priced in dollars.
	/// </summary>
	public static int ClubDevoteCoin
	{
		get { return _clubDevoteCoin; }
		set { _clubDevoteCoin = value; }
	}

	/// <summary>
	/// True when gold is short: the shortage dialog is then already shown.
	/// </summary>
	public static bool CheckGoldShortOrPopDialog(int cost)
	{
		if (_gold >= cost)
		{
			return false;
		}
		DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Gold, cost);
		return true;
	}

	public static bool CheckCashShortOrPopDialog(int cost)
	{
		if (_dollor >= cost)
		{
			return false;
		}
		DialogManager.ShowCurrencyNotEnoughDialog(PurchaseType.Dollar, cost);
		return true;
	}
	#endregion

	#region experience
	public static int exp { get { return _exp; } }
	public static int Exp { get { return _exp; } }

	public static int level { get { return LevelAndGloryData.GetLevelByExp(_exp); } }
	public static int Level { get { return level; } }
	public static int mGradeLevel { get { return level; } }

	public static void AddExp(int add)
	{
		_exp += add;
		if (delegateOnExpUpdate != null) delegateOnExpUpdate(_exp);
	}
	#endregion

	#region tier and reputation
	public static int currentTier
	{
		get { return _currentTier; }
		set
		{
			_currentTier = value;
			if (onTierUpdate != null) onTierUpdate(value);
		}
	}

	public static bool IsTierUnlocked(int tier)
	{
		if (tier == 0)
		{
			return true;
		}
		CareerTierWrapper career = CareerData.GetCareerInTier(tier);
		return career != null && career.isUnlocked;
	}

	public static int glory { get { return _glory; } }

	private static int GetReputation(int tier)
	{
		return tier >= 0 && tier < _reputations.Count ? _reputations[tier] : 0;
	}

	public static void SetReputation(int tier, int reputation)
	{
		while (_reputations.Count <= tier)
		{
			_reputations.Add(0);
		}
		int oldLevel = LevelAndGloryData.GetReputationLevel(tier, _reputations[tier]);
		_reputations[tier] = reputation;
		int newLevel = LevelAndGloryData.GetReputationLevel(tier, reputation);
		if (newLevel != oldLevel && onReputationLevelUpdate != null)
		{
			onReputationLevelUpdate(MakeReputationLevel(tier, newLevel));
		}
	}

	public static void AddReputation(int tier, int add)
	{
		SetReputation(tier, GetReputation(tier) + add);
	}

	public static int currentTierReputation { get { return GetReputation(_currentTier); } }

	public static int currentTierReputationLevel
	{
		get { return LevelAndGloryData.GetReputationLevel(_currentTier, currentTierReputation); }
	}

	public static ReputationLevel currentReputationLevel
	{
		get { return MakeReputationLevel(_currentTier, currentTierReputationLevel); }
	}

	/// <summary>
	/// The level of the highest tier the player has reputation in; tier 0 when none.
	/// </summary>
	public static ReputationLevel bestReputationLevel
	{
		get
		{
			for (int tier = _reputations.Count - 1; tier > 0; tier--)
			{
				if (_reputations[tier] > 0)
				{
					return MakeReputationLevel(tier, LevelAndGloryData.GetReputationLevel(tier, _reputations[tier]));
				}
			}
			return MakeReputationLevel(0, LevelAndGloryData.GetReputationLevel(0, GetReputation(0)));
		}
	}

	private static ReputationLevel MakeReputationLevel(int tier, int level)
	{
		ReputationLevel reputationLevel = new ReputationLevel();
		reputationLevel.Tier = (byte)tier;
		reputationLevel.Level = (byte)level;
		return reputationLevel;
	}

	public static UserLadderUpAward userLadderAwardData
	{
		get { return _userLadderAwardData; }
		set { _userLadderAwardData = value; }
	}
	#endregion

	#region fuel
	/// <summary>
	/// Fuel refills one unit per recover period (shorter with VIP) up to the capacity; the units
	/// earned since the last look are added on every read.
	/// </summary>
	public static int fuel
	{
		get
		{
			Recover();
			return _fuel;
		}
		set
		{
			if (_fuel >= _fuelCapacity && value < _fuelCapacity)
			{
				_nextFuelTime = DateTime.Now + TimeSpan.FromSeconds(recoverSeconds);
			}
			_fuel = value;
			if (delegateOnPhysicalStrengthChanged != null) delegateOnPhysicalStrengthChanged(value);
		}
	}

	public static int Energy { set { fuel = value; } }
	public static int physicalStrength { get { return fuel; } }

	public static int fuelCapacity { get { return _fuelCapacity; } }

	public static int MaxEnergy
	{
		set
		{
			_fuelCapacity = value;
			if (delegateOnFuelCapacityInit != null) delegateOnFuelCapacityInit(value);
		}
	}

	/// <summary>
	/// Seconds until the next unit; 0 while the tank is full.
	/// </summary>
	public static double restTimeForNextGas
	{
		get
		{
			Recover();
			if (_fuel >= _fuelCapacity)
			{
				return 0;
			}
			return Math.Max(0, (_nextFuelTime - DateTime.Now).TotalSeconds);
		}
	}

	private static double recoverSeconds
	{
		get
		{
			double discount = _vipFavour.GasRecoverDiscount > 0 ? _vipFavour.GasRecoverDiscount : 1;
			return _fuelRecoverSeconds * discount;
		}
	}

	private static void Recover()
	{
		if (_fuel >= _fuelCapacity || recoverSeconds <= 0 || DateTime.Now < _nextFuelTime)
		{
			return;
		}
		int units = 1 + (int)((DateTime.Now - _nextFuelTime).TotalSeconds / recoverSeconds);
		units = Math.Min(units, _fuelCapacity - _fuel);
		_nextFuelTime += TimeSpan.FromSeconds(units * recoverSeconds);
		fuel = _fuel + units;
	}

	/// <summary>
	/// True when fuel is short: the fuel dialog is then already shown.
	/// </summary>
	public static bool CheckIsFuelShortOrPopDialog(int cost)
	{
		if (fuel >= cost)
		{
			return false;
		}
		DialogManager.LoadGasDialog();
		return true;
	}
	#endregion

	#region vip
	public static int vipLevel { get { return _vipLevel; } }
	public static int VipLevel { get { return _vipLevel; } }

	public static bool isVIP { get { return _vipLevel > 0; } }

	public static int vipExp
	{
		get { return _vipExp; }
		set { _vipExp = value; }
	}

	/// <summary>
	/// Price multipliers of the player's VIP level (1 for none).
	/// </summary>
	public class Favour
	{
		public readonly float CarPurchaseDiscount;
		public readonly float CarDeliverDiscount;
		public readonly float ColorDecalDiscount;

		public Favour(VIPFavour favour)
		{
			CarPurchaseDiscount = Multiplier(favour.CarPurchaseDiscount);
			CarDeliverDiscount = Multiplier(favour.CarDeliverDiscount);
			ColorDecalDiscount = Multiplier(favour.ColorDecalDiscount);
		}

		private static float Multiplier(double discount)
		{
			return discount > 0 ? (float)discount : 1f;
		}
	}

	private static Favour _favour = new Favour(new VIPFavour());

	public static Favour vipFavour { get { return _favour; } }

	public static int friendCapacity { get { return _vipFavour.MaxFriendNum; } }

	public static void UpdateVIPLevel(VIPFavour favour, int level)
	{
		_vipFavour = favour ?? new VIPFavour();
		_favour = new Favour(_vipFavour);
		_vipLevel = level;
		_fuelCapacity = GameConstant.DefaultOilPoints + _vipFavour.Gas;
		if (delegateOnVIPLevelUpdate != null) delegateOnVIPLevelUpdate(level);
		if (delegateOnFuelCapacityInit != null) delegateOnFuelCapacityInit(_fuelCapacity);
	}

	/// <summary>
	/// The bought VIP package: active while time remains.
	/// </summary>
	public static bool HasBought { get { return VIPRemian > TimeSpan.Zero; } }

	public static TimeSpan VIPRemian
	{
		get
		{
			TimeSpan remain = _vipEndTime - DateTime.Now;
			return remain > TimeSpan.Zero ? remain : TimeSpan.Zero;
		}
	}

	public static void UpdateVIPRemain(TimeSpan remain)
	{
		_vipEndTime = DateTime.Now + remain;
		if (delegateOnVIPEndTimeUpdate != null) delegateOnVIPEndTimeUpdate(remain);
	}
	#endregion

	#region record
	public static Achievement achievement { get { return _achievement; } }

	public static float winRation
	{
		get { return _achievement.RaceCnt == 0 ? 0 : (float)_achievement.WinCnt / _achievement.RaceCnt; }
	}

	public static bool isNewUser { get { return TutorialData.isNewUser; } }

	public static CarProfile equipedCar { get { return GarageProfile.GetEquipedCar(_currentTier); } }
	#endregion

	#region one-off rewards
	public static bool isFacebookEverBind
	{
		get { return _awardActions.Contains(AwardAction.BindFacebook); }
		set { SetAwardAction(AwardAction.BindFacebook, value); }
	}

	public static bool isGameCenterEverBind
	{
		get { return _awardActions.Contains(AwardAction.BindGameCenter); }
		set { SetAwardAction(AwardAction.BindGameCenter, value); }
	}

	public static bool isGooglePlusEverBind
	{
		get { return _awardActions.Contains(AwardAction.BindGooglePlus); }
		set { SetAwardAction(AwardAction.BindGooglePlus, value); }
	}

	public static bool isFacebookLiked
	{
		get { return _awardActions.Contains(AwardAction.FollowFacebook); }
		set { SetAwardAction(AwardAction.FollowFacebook, value); }
	}

	public static bool isGameRated
	{
		get { return _awardActions.Contains(AwardAction.RateGame); }
		set { SetAwardAction(AwardAction.RateGame, value); }
	}

	private static void SetAwardAction(AwardAction action, bool done)
	{
		if (done)
		{
			_awardActions.Add(action);
		}
		else
		{
			_awardActions.Remove(action);
		}
	}
	#endregion
}
