/*
 * Reward kinds; Card is 0, so an unset reward reads as Card.
 */
using System;

namespace MeldaRa {
	[Serializable]
	public enum PurchaseRewardType {
		Card,
        Item,
        CurrencyItem
	}
}
