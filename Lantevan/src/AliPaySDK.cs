/*
 * Starts a purchase: logs it, builds a URL with the user and product IDs, formats the price and
 * description text, then passes them with a time-based trade number to AliPayAndroid.Pay.
 */
using System.Globalization;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class AliPaySDK
{
	public static void Pay(IAPItem item)
	{
		DataAnalysis.LogStartIAP(item);
		string url = string.Concat(new object[]
		{
			"http://pay.example:7878/com.lantevan.jallabex.global?ft_ls_uid=",
			UserProfile.UserId,
			"&ft_ls_iapitem_id=",
			item.ProductID
		});
		// "F2" always gives two decimals, so a PriceShow of 6 becomes "6.00".
		string price = ((float)item.PriceShow).ToString("F2");
		string subject;
		string body;
		if (item.IAPType == 0)
		{
			subject = "极速光影_充值游戏货币_" + price + "元";
			body = "极速光影_游戏货币_加" + (int)(item.Diamond * item.Discount);
		}
		else
		{
			subject = "极速光影_充值游戏金币_" + price + "元";
			body = "极速光影_游戏金币_加" + (int)(item.Diamond * item.Discount);
		}
		AliPayAndroid.Pay(url, subject, body, price, GetOutTradeNo());
	}

	private static string GetOutTradeNo()
	{
		string text = "FT_LS_";
		DateTime now = DateTime.Now;
		text += "Android_";
		// The invariant culture keeps the 18 timestamp digits the same on every device locale.
		return text + now.ToString("yyyyMMddHHmmssffff", DateTimeFormatInfo.InvariantInfo);
	}
}
