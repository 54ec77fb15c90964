/*
 * Item update kinds numbered 0 to 5, with Add as the default.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PlayerItemUpdateType {
		Add,
		Remove,
		Update,
		NoChange,
		Create,
		Delete
    }
}
