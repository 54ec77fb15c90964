/*
 * Request kinds carried in PlayerDataResponse as protobuf member 1, numbered 0 (GetPlayerData) to
 * 17 (RestoreUser) in declaration order.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PlayerDataRequestType {
		GetPlayerData,
		GetFriends,
		GetMessages,
        GetGuildMessages,
		PlayerSearch,
        GameSearch,
		GetPlayerQuests,
		SetPortrait,
        GetPersistentBuffs,
        /// <summary>
        /// Invalid is 9, so a default-initialized field holds GetPlayerData (0), not Invalid.
        /// </summary>
        Invalid,
        BeginSession,
        GoogleMerge,
        BuyCard,
        BuyDeck,
        BuyProduct,
        Championship,
        SelectCard,
        RestoreUser
	}
}
