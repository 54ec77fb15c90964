/*
 * Message outcomes where Success is 0 and the default, while None is 2.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PlayerMessageResult {
		Success,
		Error,
		None,
		Accept
	}
}
