/*
 * Names guild request kinds, numbered implicitly from SetGuildInfo at 0 up to FindByName at 34.
 */
namespace MeldaRa
{
	/// <summary>
	/// Guild request kinds. Values follow declaration order.
	/// </summary>
	public enum GuildRequestType
	{
		/// <summary>
		/// Because it is 0, SetGuildInfo is what an unset GuildRequestType reads as.
		/// </summary>
		SetGuildInfo,
		GetActiveGuilds,
		GuildInfo,
		JoinRequest,
		Leave,
		AcceptJoinRequest,
		RemoveMember,
		SetRank,
		Create,
        Donation,
        GuildHq,
        GetRivals,
        GetHelpers,
        GetMembers,
        GetGuildHqData,
        FindGuild,
		GetTopRankedGuilds,
		RequestJoin,
		RequestAccept,
		RequestDecline,
		RequestDemote,
		RequestPromote,
		RequestKickoff,
		AllianceRequest,
		AllianceAccept,
		AllianceDecline,
		AllianceKickOff,
		AllianceLeave,
		AllianceConfirmClash,
		AllianceChampionChosen,
		RequestTransferLeadership,
		RequestClaimSeasonReward,
		RequestAssignAllianceChampion,
		AllianceConfirmClashProposal,
		/// <summary>
		/// Add new kinds after FindByName, since inserting one earlier shifts every later number.
		/// </summary>
		FindByName
	}
}
