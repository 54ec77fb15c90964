/*
 * Serialized context that pairs a game entity id with the kind of game action.
 */
using System;
using ProtoBuf;

namespace MeldaRa {

    [Serializable]
    [ProtoContract]
    public class GameActionContext {
        public enum Type {
            Start,
            End,
            Battlegrounds,
            CoopSingleTarget
        }

        [ProtoMember( 1 )]
        public int GameEntityId;

        [ProtoMember( 2 )]
        public Type type;
    }
}
