/*
 * Serializable purchase kinds; the six gem entries take ordinals 0 to 5, and Growthpack1 is 6.
 */
using System;
using MeldaRa;

namespace MeldaRa.Iap {
    [Serializable]
    public enum IapPurchaseType {
        Gems15, Gems50, Gems180, Gems500, Gems1250, Gems2250,
        Growthpack1,
        Growthpack2,
        Recruitingspreepack,
        Promotionpack
    }
}
