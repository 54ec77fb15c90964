/*
 * Store kinds are numbered by position from Android at 0, so new members go at the end to keep
 * stored numbers.
 */
using System;
using MeldaRa;

namespace MeldaRa.Iap {
	[Serializable]
	public enum IapPurchaseStoreType {
		Android,
		iOs,
        ForceIapValidation,
        AppleAppStore,
        GooglePlay,
        SteamStore,
        Google,
        Apple,
        Facebook,
        Debug,
        OtherAndroidPurchaseMethod,
        OtherApplePurchaseMethod
	}
}
