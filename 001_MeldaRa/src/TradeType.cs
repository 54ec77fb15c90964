using MeldaRa;

namespace MeldaRa {
	/// <summary>
	/// Values follow declaration order, with GoldShop at 0 and BuyPlayerItem at 14; append new
	/// trade types after BuyPlayerItem.
	/// </summary>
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
        BuyPlayerItem
	}
}
