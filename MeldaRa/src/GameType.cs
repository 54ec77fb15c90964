/*
 * Names game types, numbered by declaration order from None at 0 up to Unreal at 19.
 */
using System;

namespace MeldaRa
{
	/// <summary>
	/// None is 0, the default.
	/// </summary>
	[Serializable]
	public enum GameType
	{
		None,
		Pvp,
		Pve,
		ManyVsMany,
		Agent,
		WithEncounters,
		NoGame,
		CoOp,
		Boss,
		GuildBattle,
		PVP_DEATHMATCH,
		Path,
		PveCoop,
		PveSingle,
		Pvp2,
		QuestMode,
		RaidMode,
		SinglePlayer,
		Solo,
		/// <summary>
		/// Append new types after Unreal to keep existing numbers.
		/// </summary>
		Unreal
	}
}
