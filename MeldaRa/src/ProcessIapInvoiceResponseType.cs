/*
 * Invoice outcomes; Error is 0, so unset values read as Error.
 */
using System;

namespace MeldaRa {
	[Serializable]
	public enum ProcessIapInvoiceResponseType {
		Error,
		Success,
		OverPurchaseLimit,
		ReceiptAlreadyProcessed,
		ReceiptValidationFailed,
		FailedLocalValidation,
		OuterCrateSell
	}
}
