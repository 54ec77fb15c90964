using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// The outcome of one hit or heal on a target, with the target's health afterwards.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class DamageResult
    {
        [ProtoMember(1)]
        public DamageType DamageType;

        [ProtoMember(2)]
        public float totalDamage;

        [ProtoMember(3)]
        public float totalHeal;

        [ProtoMember(8)]
        public DamageTargetType targetType;

        [ProtoMember(9)]
        public int targetId;

        [ProtoMember(10)]
        public float targetHp;

        [ProtoMember(11)]
        public int ActionContextId;

        [ProtoMember(12)]
        public BmType BmType;

        [ProtoMember(13)]
        public DamageContext DamageContext;

        [ProtoMember(14)]
        public int SourceId;
    }
}
