/*
 * Values that PushGiftDialog.Setup copies into its views; carType starts empty and title has a
 * preset default.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushGiftDialogSetting
{
	public Action	onClose;
	public Action	onShop;
	public string	carLogoName;
	public string	carType = string.Empty;
	public string	imageURL;
	public AwardType	awardType;
	public int award;
	public ShopPackageItemView.CustomizeStatus customizeStatus;
	public string title = "DialogTitleLuckyDay";
}
