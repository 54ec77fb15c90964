/*
 * Trade outcomes where Success is 0, so an unset value reads as Success, while Default is 2.
 */
using MeldaRa;

namespace MeldaRa {
	public enum TradeResult {
		Success,
		Fail,
		Default
	}
}
