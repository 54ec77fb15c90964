/*
 * Unclaimed is implicitly 1 and Error is set explicitly to 2, so each value from 0 to 12 is used
 * exactly once.
 */
namespace MeldaRa
{
	public enum ItemAvailability
	{
		Available,
		Unclaimed,
        EventUnClaimed = 3,
        IapUnclaimed = 4,
        Error = 2,
        Limited = 5,
        BestMarket = 6,
        DemiMarket = 7,
        Rare = 8,
        Best = 9,
        Common = 10,
        Buyable = 11,
        Tutorial = 12
    }
}
