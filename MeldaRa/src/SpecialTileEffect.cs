/*
 * Effect data holding a tile match spec, a special count and a countdown.
 */
using System;

namespace MeldaRa {
    [Serializable]
    public class SpecialTileEffect : BaseEffect
    {
        public TileMatchSpec SpecialFromSpec;
        public int specialCount;
        public int countDown;
    }
}
