/*
 * Effect data with a blind count and a creation time, and no behavior.
 */
using System;

namespace MeldaRa {
    [Serializable]
    public class BlindEffect : BaseEffect {
        public int BlindCount;
        public double CreatedAt;
    }
}
