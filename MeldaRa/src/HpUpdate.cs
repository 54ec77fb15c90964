using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// New health of a player or other game entity (type says which).
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class HpUpdate
    {
        /// <summary>
        /// Wire numbers 0 and 1, in this order.
        /// </summary>
        public enum Type
        {
            Player,
            GameEntity,
            Team,
        }

        [ProtoMember(1)]
        public Type type;

        [ProtoMember(2)]
        public int GameEntityId;

        [ProtoMember(3)]
        public float Hp;

        [ProtoMember(4)]
        public float StartHp;

        [ProtoMember(5)]
        public int TeamId;
    }
}
