/*
 * Carries a rank with its currency, point, car and chest rewards, plus an onReward callback, with
 * no logic.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;

public class LeagueAwardDialogSetting
{
	public int rank;

	public AwardType currencyAwardType;

	public int currencyAward;

	public int pointAward;

	public string carLogoName;

	public string carType;

	public Action onReward;

	public ChestType chestType;
}
