/*
 * Ranks numbered by list position, 0 to 10; None is the default.
 */
namespace MeldaRa
{
	public enum GuildRank
	{
		None,
		Member,
		Officer,
		Master,
		SecondInCommand,
		Leader,
		TrialMember,
		GuildRankUnknown,
		Reserved,
		Veteran,
		ViceCommander
	}
}
