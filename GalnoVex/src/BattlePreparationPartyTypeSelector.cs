/*
 * Maps the radio selector's selected index to a party type: 0 is open to all, 1 friends and guild,
 * 2 custom party. Any other index throws.
 */
using UnityEngine;

namespace GalnoVex
{
	public class BattlePreparationPartyTypeSelector : RadioButtonSelector
	{
		public BattlePreparationPartyType GetPartyType()
		{
			switch (selectedIndex)
			{
				case 0:
					return BattlePreparationPartyType.OpenToAll;
				case 1:
					return BattlePreparationPartyType.FriendsAndGuild;
				case 2:
					return BattlePreparationPartyType.CustomParty;
				default:
					throw new UnityException("Selection of that index is not defined");
			}
		}
	}
}
