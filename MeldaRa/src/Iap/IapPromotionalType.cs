/*
 * Serializable promotion kinds; Standard is 0, so an unset value reads as Standard.
 */
using System;
using MeldaRa;

namespace MeldaRa.Iap {
    [Serializable]
    public enum IapPromotionalType {
        Standard,
        Promotional,
        DiscountPromo,
        NonePromo,
        OneTimePromo
    }
}
