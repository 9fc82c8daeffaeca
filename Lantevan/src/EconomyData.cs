using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Prices and one-off rewards the server sends in the init data.
/// </summary>
public class EconomyData
{
	private static ServerGameData _data = new ServerGameData();
	private static int _updateNameGoldCost;

	public static void Init(ResponseInit init)
	{
		_data = init.ServerGameData;
		_updateNameGoldCost = init.ChangeNameGold;
	}

	public static int buyFuelCost { get { return _data.BuyPowerCost; } }

	/// <summary>
	/// Fuel a watched video gives.
	/// </summary>
	public static int videlFuelAdd { get { return _data.VideoPowerCnt; } }

	public static int createClubCost { get { return _data.CreateGuildCost; } }

	public static int customAvatarCost { get { return _data.CustomAvatarCost; } }

	public static int CUSTOM_AVATAR_UPLOAD_COST_GOLD { get { return _data.CustomAvatarCost; } }

	public static int designPlateCost { get { return _data.PlateCost; } }

	/// <summary>
	/// Each rename may cost more; the rename response brings the next price.
	/// </summary>
	public static int updateNameGoldCost
	{
		get { return _updateNameGoldCost; }
		set { _updateNameGoldCost = value; }
	}

	public static int rateGaneGoldAward { get { return _data.MarkGold; } }

	public static int facebookLoginGoldAward { get { return spread.FacebookLoginGold; } }
	public static int facebookLikeGoldAward { get { return spread.FacebookLikeGold; } }
	public static int gameCenterLoginGoldAward { get { return spread.GameCenterLoginGold; } }
	public static int googlePlusLoginGoldAward { get { return spread.GooglePlusLoginGold; } }

	private static SpreadData spread
	{
		get { return _data.SpreadData ?? new SpreadData(); }
	}

	/// <summary>
	/// The reward of the day-th day (0-based) in a row of logins; null past the configured days.
	/// </summary>
	public static Award GetKeepLoginAward(int day)
	{
		List<Award> awards = _data.DailyAward;
		if (awards == null || day < 0 || day >= awards.Count)
		{
			return null;
		}
		return awards[day];
	}

	/// <summary>
	/// The reward of a tutorial course, by its 1-based number; null when none is configured.
	/// </summary>
	public static LeagueAward GetTutorialRewards(int course)
	{
		CourseAward award;
		if (_data.TutorialRewards == null || !_data.TutorialRewards.TryGetValue((byte)course, out award))
		{
			return null;
		}
		return award.Award;
	}
}
