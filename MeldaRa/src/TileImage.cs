/*
 * Tile images are assigned explicitly from 2 to 12; no member is 0 or 1, so default(TileImage) has
 * no name.
 */
using UnityEngine;

namespace MeldaRa {
	public enum TileImage {
		Attack3 = 2, Attack4 = 3, Attack5 = 4, Support3 = 5, Support4 = 6, Support5 = 7,
		Monster = 8,
        Monsterdangerous = 9,
		Pvpkey = 10,
		CRYSTAL_FEARED = 11,
		SuperDice = 12,
	}
}
