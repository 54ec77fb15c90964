/*
 * Serialized end-of-game reply carrying the end status, loot and total player experience.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class GameEndResponse {
        [ProtoMember( 1 )]
        public GameEndStatus GameEndStatus;

        [ProtoMember( 2 )]
        public ClientLoot ClientLoot = new ClientLoot();

        [ProtoMember( 3 )]
        public float TotalPlayerExperience;
    }
}
