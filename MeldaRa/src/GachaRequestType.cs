/*
 * Serializable request kinds with implicit values 0 to 2; Purchase is the default.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum GachaRequestType
    {
        Purchase,
        BasicPurchase,
        GachaPull
    }
}
