/*
 * Serializable list of mana values, each pairing a type with an integer amount. The list starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace MeldaRa {
    [Serializable]
    public class ManaDistribution {
        [Serializable]
        public class ManaValue
        {
            public BmType BmType;
            public int Value;
        }

        public List<ManaValue> ManaValues = new List<ManaValue>();
    }
}
