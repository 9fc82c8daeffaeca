using System;

public class MessageDialogSetting
{
	public Action onOK;
	public Action onNo;
	public string message;
	public bool isOnlyOk;
	/// <summary>
	/// A string key for SetTitle, not display text.
	/// </summary>
	public string title = "DialogTitleInfo";
}
