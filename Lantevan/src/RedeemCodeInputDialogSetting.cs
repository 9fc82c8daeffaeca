using System;

public class RedeemCodeInputDialogSetting
{
	/// <summary>
	/// Runs on Get; the dialog stays open, so the handler closes it or flags the code invalid.
	/// </summary>
	public Action onGet;
	public string title = "DialogTitleInfo";
}
