/*
 * Flag bits, so Basic | Card is 9; 0 names no member.
 */
using System;

namespace MeldaRa {
	[Flags]
	public enum TileType {
		Basic = 1,
		Special = 2,
		Any = 4,
		Card = 8
	}
}
