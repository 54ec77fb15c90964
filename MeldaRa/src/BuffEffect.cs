using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A buff of BuffType at Strength for Duration, applying to tiles that match FromBmTypeSpec.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class BuffEffect : BaseEffect
    {
        [ProtoMember(1)]
        public BuffType BuffType;

        [ProtoMember(2)]
        public double Duration;

        [ProtoMember(3)]
        public TileMatchSpec FromBmTypeSpec;

        [ProtoMember(4)]
        public int Strength;
    }
}
