using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class UpgradeDoneDialogSetting
{
	public Action onOK;
	public Action onNo;
	public string carUUID;
	public CarAssembly assembly;
}
