/*
 * Holds the VIP favour for a level-up dialog, with its OK and More callbacks.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class VIPLevelUpDialogSetting
{
	public VIPFavour vipFavour;
	public Action onOK;
	public Action onMore;
}
