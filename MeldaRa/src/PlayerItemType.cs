/*
 * Player item classifications; Currency is zero and so is the default value.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PlayerItemType {
		Currency,
		Card,
		Item,
		Catalysts,
		NotOwned,
		Owned
	}
}
