/*
 * Player message kinds are implicit ordinals from FriendRequest (0) to Player (26); adding a
 * member at the end keeps existing numbers, while inserting one shifts all later ones.
 */
using MeldaRa;
using NodaTime;

namespace MeldaRa {
	public enum PlayerMessageType {
		FriendRequest,
		AcceptFriendRequest,
		RemoveFriend,
		Notice,
		Chat,
		Private,
		GuildJoinRequest,
        GameInvite,
		GameMeta,
        SubscribeChannel,
        UnsubscribeChannel,
        UnclaimedItem,
        /// <summary>
        /// Any is the plain ordinal 12 and not a combination of other members, because this enum
        /// assigns no bit values.
        /// </summary>
        Any,
        JoinGame,
        ClaimGuildChampion,
        ShareGuildQuest,
        RequestLegendary,
        InviteRequest,
        PartyInvite,
        AllianceRequest,
        GuildRequest,
        AllianceMail,
        GuildMail,
        Mail,
        Claim,
        ClientNotification,
        Player
	}
}
