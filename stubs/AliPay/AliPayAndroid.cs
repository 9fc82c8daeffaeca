// Stand-in for the Alipay Android payment bridge: there is no payment service on this machine, so nothing is paid and nothing calls back.
public static class AliPayAndroid
{
	public static void Pay(string url, string subject, string body, string price, string outTradeNo) { }
}
