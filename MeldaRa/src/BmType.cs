/*
 * Bit-flag enum: each member is one bit, 1 through 512, so members combine with bitwise OR.
 */
using System;

namespace MeldaRa
{
    
    [Flags]
	public enum BmType
	{
		Red = 1 << 0,
		Blue = 1 << 1,
		Dark = 1 << 2,
		Green = 1 << 3,
		Light = 1 << 4,
		Heart = 1 << 5,
		/// <summary>
		/// None is bit 64, not 0.
		/// </summary>
		None = 1 << 6,
		Any = 1 << 7,
		Executive = 1 << 8,
		Invulnerable = 1 << 9
	}
}
