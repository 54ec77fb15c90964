/*
 * Trade kinds and currency names share one ordinal sequence from GoldShop (0) to GoldBought (31).
 */
using MeldaRa;

namespace MeldaRa {
	public enum TradeType {
		GoldShop,
		Sell,
		Trade,
		Gacha,
		EvolveCard,
		SellCard,
		GuildMemberShop,
		BuyGuildCard,
		GuildDonation,
		Uncategorized,
		IapInvoice,
        CollectUnclaimedItem,
        ConsumeItem,
        IsIapTransactionIdAlreadyProcessed,
        BuyPlayerItem,
        Gold,
        Gems,
        EventCoins,
        Matter,
        /// <summary>
        /// Element1 through Element11 are ordinals 19 to 29, so ElementN equals 18 + N while the
        /// block stays contiguous.
        /// </summary>
        Element1,
        Element2,
        Element3,
        Element4,
        Element5,
        Element6,
        Element7,
        Element8,
        Element9,
        Element10,
        Element11,
        ClaimItem,
        GoldBought
	}
}
