namespace GalnoVex
{
	/// <summary>
	/// Who may join a battle party; BattlePreparationPartyTypeSelector maps its radio buttons to
	/// these in this order.
	/// </summary>
	public enum BattlePreparationPartyType
	{
		OpenToAll,
		FriendsAndGuild,
		CustomParty
	}
}
