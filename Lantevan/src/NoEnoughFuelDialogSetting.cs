/*
 * Holds a dialog's callbacks, purchase type, cost and display options, with no logic.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;

public class NoEnoughFuelDialogSetting
{
	public Action onOK;
	public Action onWatch;
	public Action onVideoEnd;
	public PurchaseType purchaseType;
	public int cost;
	public int freeOilGetValue;
	/// <summary>
	/// Title and watch visibility have defaults; the other fields start at zero or null.
	/// </summary>
	public string title = "DialogTitleGetMoreGas";
	public bool isWatchVisible = true;
}
