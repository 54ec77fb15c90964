/*
 * Serializable banner tags for purchase items; None is zero and therefore the default.
 */
using System;
using MeldaRa;

namespace MeldaRa.Iap {
	[Serializable]
	public enum IapBannerItemType {
		None,
		Hot,
		New
	}
}
