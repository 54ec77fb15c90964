/*
 * Holds a ClientCard and an Item together as one result value.
 */
using MeldaRa;

namespace GalnoVex
{
	public class GachaResultContainer
	{
		public ClientCard ClientCard;
		public Item Item;
	}
}
