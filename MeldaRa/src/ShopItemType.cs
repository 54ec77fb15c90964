/*
 * Serializable shop kinds: GoldShop 0 and GuildMemberShop 1, which is 6 in TradeType.
 */
using System;
using MeldaRa;

namespace MeldaRa {
    [Serializable]
    public enum ShopItemType {
        GoldShop,
        GuildMemberShop
    }
}
