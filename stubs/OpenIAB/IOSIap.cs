// Stand-in for the OpenIAB iOS store events: there is no store on this machine, so no event is ever raised.
using System;

namespace OnePF
{
	public static class IOSIap
	{
		public static event Action<string> onPurchasing, onPurchaseFailed, onPurchased, onError;
	}
}
