using UnityEngine;

/// <summary>
/// Fixed numbers and colours the whole client shares: text limits, fuel slots, unit conversions,
/// start marks, and the two-colour gradients (top, bottom) of each currency.
/// </summary>
public class GameConstant
{
	#region text limits
	public const int MaxNameLength = 16;
	public const int HEAD_NAME_LENGTH_MAX = 16;
	public const int clubNameMaxLength = 16;
	public const int InputMaxCharacters = 120;
	public const int UserIDLength = 9;
	public const int ClubIDLength = 9;
	#endregion

	/// <summary>
	/// Sender id of system messages in chats.
	/// </summary>
	public const int SYSTEM_ID = 0;

	public const int MaxVIPLevel = 10;

	/// <summary>
	/// Fuel slots every player has; VIP adds slots above these.
	/// </summary>
	public const int DefaultOilPoints = 10;

	#region units
	public const float MeterPerSeconds2MPH = 2.2369363f;
	public const float MeterPerSeconds2KMH = 3.6f;
	public const float MPH2KMH = 1.609344f;
	public const float MetersPerSecondsOf60MPH = 60f / MeterPerSeconds2MPH;
	public const float MetersPerSecondsOf100MPH = 100f / MeterPerSeconds2MPH;
	#endregion

	/// <summary>
	/// Start marks of the two lanes (see Car.minePos / Car.oppPos); the track runs along z.
	/// </summary>
	public static readonly Vector3 StartPositionOfMyCar = new Vector3(Car.minePos, 0, 0);
	public static readonly Vector3 StartPositionOfOppCar = new Vector3(Car.oppPos, 0, 0);

	public static string playerName
	{
		get { return UserProfile.displayName; }
	}

	#region colours
	/// <summary>
	/// One colour per tier, T1 to T6.
	/// </summary>
	public static readonly Color[] ColorsForT = new Color[]
	{
		new Color(0.55f, 0.78f, 0.25f),
		new Color(0.20f, 0.62f, 0.89f),
		new Color(0.62f, 0.36f, 0.85f),
		new Color(0.95f, 0.60f, 0.15f),
		new Color(0.91f, 0.25f, 0.22f),
		new Color(0.85f, 0.72f, 0.25f),
	};

	public static readonly Color[] ColorsForCareerT = new Color[]
	{
		new Color(0.55f, 0.78f, 0.25f, 0.6f),
		new Color(0.20f, 0.62f, 0.89f, 0.6f),
		new Color(0.62f, 0.36f, 0.85f, 0.6f),
		new Color(0.95f, 0.60f, 0.15f, 0.6f),
		new Color(0.91f, 0.25f, 0.22f, 0.6f),
		new Color(0.85f, 0.72f, 0.25f, 0.6f),
	};

	/// <summary>
	/// Gold, silver and bronze for ranks 1 to 3, then the colour of every lower rank.
	/// </summary>
	public static readonly Color[] ColorsForRankNumber = new Color[]
	{
		new Color(1f, 0.84f, 0.2f),
		new Color(0.82f, 0.85f, 0.9f),
		new Color(0.85f, 0.55f, 0.3f),
		Color.white,
	};

	public static readonly Color[] GoldColorGraduation = { new Color(1f, 0.93f, 0.45f), new Color(1f, 0.66f, 0.1f) };
	public static readonly Color[] DollorColorGraduation = { new Color(0.75f, 1f, 0.45f), new Color(0.25f, 0.75f, 0.15f) };
	public static readonly Color[] IllegalCoinColorGraduation = { new Color(0.85f, 0.6f, 1f), new Color(0.55f, 0.2f, 0.85f) };
	public static readonly Color[] PointColorGraduation = { new Color(0.6f, 0.9f, 1f), new Color(0.2f, 0.55f, 0.95f) };
	public static readonly Color[] GloryColorGraduation = { new Color(1f, 0.8f, 0.5f), new Color(0.95f, 0.45f, 0.15f) };
	public static readonly Color[] ReputationColorGraduation = { new Color(1f, 0.7f, 0.6f), new Color(0.9f, 0.3f, 0.25f) };

	public static readonly Color[] GoldRGBA = GoldColorGraduation;
	public static readonly Color[] DollarRGBA = DollorColorGraduation;
	public static readonly Color[] UIGoldTextGradients = GoldColorGraduation;
	public static readonly Color[] UIDollorTextGradients = DollorColorGraduation;
	public static readonly Color[] UIClubScoreTextGradients = { new Color(0.6f, 1f, 0.95f), new Color(0.1f, 0.7f, 0.7f) };

	public static readonly Color[] AWARD_BUTTON_COLOR_GOLD = GoldColorGraduation;
	public static readonly Color[] AWARD_BUTTON_COLOR_CASH = DollorColorGraduation;
	public static readonly Color[] AWARD_BUTTON_COLOR_GLORY = GloryColorGraduation;
	#endregion
}
