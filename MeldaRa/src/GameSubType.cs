/*
 * Game subtypes numbered from 0; None is 8, so the default is Public.
 */
namespace MeldaRa
{
	public enum GameSubType
	{
		Public,
		Invite,
		Guild,
		GuildScheduled,
		Regular,
		DeckTesting,
		Championship,
		Team,
		None,
		Achievement,
		Normal,
		Special,
		KIM_GUILD_WAR,
		PVP_STREET_FIGHT
	}
}
