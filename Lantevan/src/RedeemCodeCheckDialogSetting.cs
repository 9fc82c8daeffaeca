using System;

public class RedeemCodeCheckDialogSetting
{
	public Action onOK;
	/// <summary>
	/// Null until the server's code arrives; the dialog's code setter fills it in later.
	/// </summary>
	public string redeemCode;
	public string title = "DialogTitleInfo";
}
