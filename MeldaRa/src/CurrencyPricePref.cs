/*
 * Price preferences numbered from 0; Default is 0, so unset values read as Default.
 */
namespace MeldaRa
{
	public enum CurrencyPricePref
	{
		Default,
		Alt,
		Hard,
		Soft,
		Gems,
		Free,
		UsePremium,
		UseTickets
	}
}
