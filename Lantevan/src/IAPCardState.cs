/// <summary>
/// State of the month card: not bought, bought with today's reward open, or today's reward taken.
/// </summary>
public enum IAPCardState
{
	NotBuy,
	HasBuyAndNotGet,
	HasGotToday,
}
