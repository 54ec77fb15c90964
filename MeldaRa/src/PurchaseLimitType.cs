/*
 * Serializable purchase limit periods: None (0, the default), Daily (1) and Weekly (2).
 */
using System;

namespace MeldaRa {
	[Serializable]
	public enum PurchaseLimitType {
		None,
		Daily,
		Weekly
	}
}
