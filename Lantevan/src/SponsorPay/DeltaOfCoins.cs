/*
 * A plain data class pairing a ltid string with a double deltaOfCoins value.
 */
namespace SponsorPay
{
    public class DeltaOfCoins
    {
        public string ltid { get; set; }
        public double deltaOfCoins { get; set; }
    }
}
